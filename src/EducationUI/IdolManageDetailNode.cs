using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    /// <summary>
    /// Detail panel for a single idol. reload fills in the name, the star row, a status page and
    /// the large icon. It then sizes the property list to the idol's current values. The list
    /// renderer, set once in awake, reloads each property row from that same idol.
    /// </summary>
    public class IdolManageDetailNode : GComponent
    {
        public Controller status;
        public GGraph bg;
        public GGraph nameBg;
        public GTextField nameLabel;
        public GList propertyList;
        public GList starList;
        public GLoader iconNode;
        public GGraph statusBg;
        public GTextField statusLabel;

        public const string URL = "ui://i5c3g3lsr96otadjky";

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
            // Set in awake so the renderer already exists when reload assigns numItems, which is
            // what causes the rows to be rendered.
            propertyList.itemRenderer = itemRenderer;
        }

        private void onGObjectDestroy()
        {
        }

        public void reload(EducationNode mainNode, IdolData idolData)
        {
            this.mainNode = mainNode;
            this.idolData = idolData;
            this.nameLabel.text = LocalizedUtils.StringForKey(this.idolData.config.name);
            // One star item for each star in the idol's rating.
            starList.numItems = this.idolData.config.star;

            // Status codes map to controller pages: 4 shows "training", 3 shows "working", and 2
            // shows "normal". Any other value, such as 0, 1 or 5, falls to "other".
            switch (this.idolData.status)
            {
                case 4:
                    this.status.selectedPage = "training";
                    break;
                case 3:
                    this.status.selectedPage = "working";
                    break;
                case 2:
                    this.status.selectedPage = "normal";
                    break;
                default:
                    this.status.selectedPage = "other";
                    break;
            }

            // Assigned after idolData is set, because the renderer reads this.idolData for every
            // row.
            this.propertyList.numItems = this.idolData.curValueList.Count;
            this.iconNode.url = this.idolData.config.bigIcon;
        }

        /// <summary>
        /// Row i shows entry i of curValueList. A row that is not an IdolManagePropertyNode makes
        /// the as-cast null, and the call then throws.
        /// </summary>
        private void itemRenderer(int index, GObject obj)
        {
            (obj as IdolManagePropertyNode).reload(mainNode, this.idolData, this.idolData.curValueList.objectValue<UnitValueData>(index));
        }

        public static IdolManageDetailNode CreateInstance()
        {
            return (IdolManageDetailNode)UIPackage.CreateObject("EducationUI", "IdolManageDetailNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The status controller is bound by index 0.
            status = GetControllerAt(0);
            bg = (GGraph)GetChildAt(0);
            nameBg = (GGraph)GetChildAt(1);
            nameLabel = (GTextField)GetChildAt(2);
            propertyList = (GList)GetChildAt(3);
            starList = (GList)GetChildAt(4);
            iconNode = (GLoader)GetChildAt(5);
            statusBg = (GGraph)GetChildAt(6);
            statusLabel = (GTextField)GetChildAt(7);
        }
    }
}
