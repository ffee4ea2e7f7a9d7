/*
 * Top-level ignore-reward component, whose only bound child at index 0 is the adapter wrapper,
 * giving a main, adapter, content chain.
 */
namespace IdolUI
{
    using FairyGUI;

    public class IgnoreRewardMainNode : GComponent
    {
        public IgnoreRewardAdapterNode adapterNode;
        public const string URL = "ui://4iftr7xglptdtadjmr";

        public static IgnoreRewardMainNode CreateInstance()
        {
            return (IgnoreRewardMainNode) UIPackage.CreateObject("IdolUI", "IgnoreRewardMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (IgnoreRewardAdapterNode) base.GetChildAt(0);
        }
    }
}
