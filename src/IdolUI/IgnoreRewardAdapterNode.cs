/*
 * Outer wrapper of the ignore-reward popup, binding a full-screen close button and the inner
 * `IgnoreRewardNode` by child index after XML construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class IgnoreRewardAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
        public IgnoreRewardNode mainNode;
        public const string URL = "ui://4iftr7xglptdtadjmq";

        public static IgnoreRewardAdapterNode CreateInstance()
        {
            return (IgnoreRewardAdapterNode) UIPackage.CreateObject("IdolUI", "IgnoreRewardAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.fullScreenCloseButton = (GButton) base.GetChildAt(0);
            // This cast needs `IgnoreRewardNode` registered in `IdolUIBinder` before the wrapper
            // is built.
            this.mainNode = (IgnoreRewardNode) base.GetChildAt(1);
        }
    }
}
