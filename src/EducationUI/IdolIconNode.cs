/*
 * A button that shows one idol's icon, name and row of stars. reload stores the context and
 * switches status to page 1 when there is no idol. Otherwise it selects status page 0 and fills
 * the name, star page, star count and button icon from the idol's config. awake and
 * onGObjectDestroy hold no logic.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class IdolIconNode : GButton
    {
        public const string URL = "ui://i5c3g3lsry8d3";
        /*======[ctrl  Define Start]======*/
        public Controller page;
        public Controller status;

        public GImage bg;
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
            
            // A null idol selects status page 1 and leaves the name, stars and icon from the
            // previous reload.
            if (this.idolData == null)
            {
                this.status.selectedIndex = 1;
                return;
            }

            this.status.selectedIndex = 0;
            
            this.nameLabel.text = LocalizedUtils.StringForKey(this.idolData.config.name);
            // Star count is 1-based while pages are 0-based, so 4 stars selects page 3; starList
            // then gets one item per star.
            this.page.selectedIndex = this.idolData.config.star - 1;
            this.starList.numItems = this.idolData.config.star;
            // icon is the GButton icon property, here set from the config's selectIcon.
            this.icon = this.idolData.config.selectIcon;
        }
        
        public static IdolIconNode CreateInstance()
        {
            return (IdolIconNode)UIPackage.CreateObject("EducationUI", "IdolIconNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = this.GetControllerAt(0);
            this.status = this.GetControllerAt(1);
            this.bg = (GImage)this.GetChildAt(0);
            this.bg1 = (GLoader)this.GetChildAt(1);
            // Child 2 is not bound; the indices follow the package layout.
            this.nameLabel = (GTextField)this.GetChildAt(3);
            this.starList = (GList)this.GetChildAt(4);
        }
    }
}
