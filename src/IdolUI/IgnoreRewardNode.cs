/*
 * Content panel of the ignore-reward popup: title, reward list, confirm and cancel buttons, and a
 * rich-text message. They are bound from XML by fixed child indices 0 to 7.
 */
namespace IdolUI
{
    using FairyGUI;

    public class IgnoreRewardNode : GComponent
    {
        public GGraph bg;
        public GGraph titleBg;
        public GTextField titleLabel;
        public GGraph listBg;
        public GList rewardList;
        public GButton confirmBtn;
        public GButton cancelBtn;
        public GRichTextField contentLabel;
        public const string URL = "ui://4iftr7xglptdtadjms";

        public static IgnoreRewardNode CreateInstance()
        {
            return (IgnoreRewardNode) UIPackage.CreateObject("IdolUI", "IgnoreRewardNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Children exist only after the base call, so the lookups below must come after it.
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleBg = (GGraph) base.GetChildAt(1);
            this.titleLabel = (GTextField) base.GetChildAt(2);
            this.listBg = (GGraph) base.GetChildAt(3);
            this.rewardList = (GList) base.GetChildAt(4);
            this.confirmBtn = (GButton) base.GetChildAt(5);
            this.cancelBtn = (GButton) base.GetChildAt(6);
            // `contentLabel` is a `GRichTextField`, not a plain `GTextField`; the package element
            // must be a rich text field or this cast throws.
            this.contentLabel = (GRichTextField) base.GetChildAt(7);
        }
    }
}
