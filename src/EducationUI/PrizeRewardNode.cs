/*
 * Binds one controller and six children of a FairyGUI component to fields after the base class
 * builds them from XML, among them rewardList, confirmBtn and noRewardLabel.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeRewardNode : GComponent
    {
        public Controller page;
        public GGraph bg;
        public GTextField titleLabel;
        public GGraph listBg;
        public GList rewardList;
        public GButton confirmBtn;
        public GTextField noRewardLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjk0";

        public static PrizeRewardNode CreateInstance()
        {
            return (PrizeRewardNode) UIPackage.CreateObject("EducationUI", "PrizeRewardNode");
        }

        /// <summary>
        /// Children 0 to 5 are read in display order, and a child of another type at any index
        /// makes that cast throw InvalidCastException, while the fields set before it stay
        /// assigned.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.listBg = (GGraph) base.GetChildAt(2);
            this.rewardList = (GList) base.GetChildAt(3);
            this.confirmBtn = (GButton) base.GetChildAt(4);
            this.noRewardLabel = (GTextField) base.GetChildAt(5);
        }
    }
}
