/*
 * List cell for one idol in the management roster. reload writes the localized name, a star-tier
 * page, the star count and the button icon from the idol's config. The cell subscribes to no
 * events, so its lifecycle hooks do nothing.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class IdolManageIconNode : GButton
    {
        public Controller page;
        public GLoader bg;
        public GTextField nameLabel;
        public GList starList;
        public GImage selectIcon;

        public const string URL = "ui://i5c3g3lsr96otadjkx";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }

        public IdolData idolData { get; private set; }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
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
            // The star rating selects the page, with 1 star giving page 0. The same value sets the
            // star count on the next line.
            this.page.selectedIndex = this.idolData.config.star - 1;
            this.starList.numItems = this.idolData.config.star;
            // Sets the GButton's own icon to the config's select icon.
            this.icon = this.idolData.config.selectIcon;

        }

        public static IdolManageIconNode CreateInstance()
        {
            return (IdolManageIconNode)UIPackage.CreateObject("EducationUI", "IdolManageIconNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            bg = (GLoader)GetChildAt(0);
            // Child index 1 is not bound to a field; the bindings skip from 0 to 2.
            nameLabel = (GTextField)GetChildAt(2);
            starList = (GList)GetChildAt(3);
            selectIcon = (GImage)GetChildAt(4);
        }
    }
}
