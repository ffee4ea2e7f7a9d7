/*
 * Shows one idol's detail panel: its name, a page chosen by star count, and a list of the idol's
 * values that have an effect in their config. reload stores the parent node and the idol, then
 * rebuilds _propertyList from the idol's values and sets the list's item count. FairyGUI then
 * calls itemRenderer for each index, which reads the matching entry from that same list.
 * ConstructFromXML binds the controllers and children by position. awake runs after base
 * construction, so the renderer is hooked up before any reload.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class IdolDetailNode : GComponent
    {
        public const string URL = "ui://i5c3g3lsfg78tadjhw";
        /*======[ctrl  Define Start]======*/
        public Controller page;
        public Controller status;

        public GGraph bg;
        public GTextField nameLabel;
        public GTextField starLabel;
        public GTextField addLabel;
        public GList propertyList;

        /*======[ctrl  Define End]======*/
        
        private List<RequireConfig> _propertyList;
    
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return this.mainNode.mainData; } }
        public IdolData idolData { get; private set; }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.awake();
        }
        public override void Dispose()
        {
            this.onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {
            this._propertyList = new List<RequireConfig>();
            // itemRenderer reads _propertyList by index, so numItems must not exceed that list's
            // count; reload sets both together.
            this.propertyList.itemRenderer = this.itemRenderer;
        }

        private void onGObjectDestroy()
        {
            
        }
        
        public void reload(EducationNode mainNode, IdolData idolData)
        {
            this.mainNode = mainNode;
            this.idolData = idolData;

            // A null idol switches status to page 1 and returns early, leaving the labels and list
            // as the previous reload left them.
            if (this.idolData == null)
            {
                this.status.selectedIndex = 1;
                return;
            }
            
            // Cleared before refilling so a reused node does not keep rows from the previous idol.
            this._propertyList.Clear();
            foreach (var item in this.idolData.values)
            {
                // Only values whose config carries an effect become rows: three values, one
                // without an effect, give two rows.
                if (item.Value.config.effect != null)
                {
                    var requireConfig = new RequireConfig();
                    requireConfig.key = item.Key;
                    // The effect is converted with ObjectConvert.toInt before it is stored as the
                    // row count.
                    requireConfig.count = ObjectConvert.toInt(item.Value.effect);
                    this._propertyList.Add(requireConfig);
                }
            }
            
            this.status.selectedIndex = 0;
            this.nameLabel.text = LocalizedUtils.StringForKey(this.idolData.config.name);
            // Star counts start at 1 and controller pages at 0, so a 3-star idol selects page 2.
            this.page.selectedIndex = this.idolData.config.star - 1;
            
            // Setting numItems makes the list render its rows through itemRenderer.
            this.propertyList.numItems = this._propertyList.Count;
        }

        private void itemRenderer(int index, GObject obj)
        {
            var node = obj as RequireNode;
            var requireConfig = this._propertyList[index];
            // The value key is looked up in RequireConfig.StringMap for the label text, which is
            // then localized and given a trailing colon.
            node.propertyLabel.text = LocalizedUtils.Format(DictionaryConvert.objectValue(RequireConfig.StringMap, requireConfig.key)) + ":";
            node.countLabel.text = ObjectConvert.toMPString(requireConfig.count);
        }
        
        public static IdolDetailNode CreateInstance()
        {
            return (IdolDetailNode)UIPackage.CreateObject("EducationUI", "IdolDetailNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Every field is bound by its index in the package layout, so reordering children in
            // the editor changes what each field refers to.
            this.page = this.GetControllerAt(0);
            this.status = this.GetControllerAt(1);
            this.bg = (GGraph)this.GetChildAt(0);
            this.nameLabel = (GTextField)this.GetChildAt(1);
            this.starLabel = (GTextField)this.GetChildAt(2);
            this.addLabel = (GTextField)this.GetChildAt(3);
            this.propertyList = (GList)this.GetChildAt(4);
        }
    }
}
