/*
 * A button showing one idol's name, icon and stars. reload fills the name, icon, star page and
 * star list from the idol's config. Unlike IdolIconNode it has no null branch, so idolData must be
 * non-null. awake and onGObjectDestroy hold no logic.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class PrizeIdolIconNode : GButton
    {
        public const string URL = "ui://i5c3g3lsn78wtadjjp";
        /*======[ctrl  Define Start]======*/
        public Controller page;
    
        public GImage selectIcon;
        public GLoader bg1;
        public GTextField nameLabel;
        public GList starList;

        /*======[ctrl  Define End]======*/
    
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

        }

        private void onGObjectDestroy()
        {
            
        }
        
        public void reload(EducationNode mainNode, IdolData idolData)
        {
            this.mainNode = mainNode;
            this.idolData = idolData;
            
            this.nameLabel.text = LocalizedUtils.StringForKey(this.idolData.config.name);
            // icon is the GButton icon property, set from the config's selectIcon.
            this.icon = this.idolData.config.selectIcon;
            
            // A 1-based star count picks a 0-based page, so 5 stars selects page 4; starList gets
            // one item per star.
            this.page.selectedIndex = this.idolData.config.star - 1;
            this.starList.numItems = this.idolData.config.star;
        }
        
        public static PrizeIdolIconNode CreateInstance()
        {
            return (PrizeIdolIconNode)UIPackage.CreateObject("EducationUI", "PrizeIdolIconNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.selectIcon = (GImage)this.GetChildAt(0);
            this.bg1 = (GLoader)this.GetChildAt(1);
            // Child 2 is not bound; the indices follow the package layout.
            this.nameLabel = (GTextField)this.GetChildAt(3);
            this.starList = (GList)this.GetChildAt(4);
        }
    }
}
