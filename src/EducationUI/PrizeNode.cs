/*
 * Binds a large FairyGUI panel by storing one controller and sixteen children, indices 0 to 15, in
 * typed fields once the base class has built them from XML. The fields hold graphs, text fields, a
 * list, two groups, a button and a nested PrizePropertyNode, and PrizeAdapterNode reaches this
 * panel through its mainNode field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeNode : GComponent
    {
        public Controller page;
        public GGraph bg;
        public GGraph bg1;
        public GTextField titleLabel;
        public GTextField nameLabel;
        public GTextField rewardLabel;
        public GTextField tipsLabel;
        public GList rewardList;
        public GGroup rewardGroup;
        public GButton confirmBtn;
        public GGraph requireBg;
        public GTextField descLabel;
        public PrizePropertyNode propertyNode;
        public GTextField label1;
        public GGroup requireGroup;
        public GGraph statusBg;
        public GTextField timeLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjjn";

        public static PrizeNode CreateInstance()
        {
            return (PrizeNode) UIPackage.CreateObject("EducationUI", "PrizeNode");
        }

        /// <summary>
        /// Every index from 0 to 15 is bound in order, so inserting a child anywhere in the layout
        /// shifts every later index and breaks the casts after it.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.bg = (GGraph) base.GetChildAt(0);
            this.bg1 = (GGraph) base.GetChildAt(1);
            this.titleLabel = (GTextField) base.GetChildAt(2);
            this.nameLabel = (GTextField) base.GetChildAt(3);
            this.rewardLabel = (GTextField) base.GetChildAt(4);
            this.tipsLabel = (GTextField) base.GetChildAt(5);
            this.rewardList = (GList) base.GetChildAt(6);
            // A GGroup is itself an entry in FairyGUI's child list, so rewardGroup and
            // requireGroup take their own indices between the items they group.
            this.rewardGroup = (GGroup) base.GetChildAt(7);
            this.confirmBtn = (GButton) base.GetChildAt(8);
            this.requireBg = (GGraph) base.GetChildAt(9);
            this.descLabel = (GTextField) base.GetChildAt(10);
            this.propertyNode = (PrizePropertyNode) base.GetChildAt(11);
            this.label1 = (GTextField) base.GetChildAt(12);
            this.requireGroup = (GGroup) base.GetChildAt(13);
            this.statusBg = (GGraph) base.GetChildAt(14);
            this.timeLabel = (GTextField) base.GetChildAt(15);
        }
    }
}
