/*
 * Top-level prize component that binds its adapter wrapper from child index 0, completing the
 * main, adapter, content nesting.
 */
namespace IdolUI
{
    using FairyGUI;

    public class PrizeIdolMainNode : GComponent
    {
        public PrizeIdolAdapterNode adapterNode;
        public const string URL = "ui://4iftr7xgry8de";

        public static PrizeIdolMainNode CreateInstance()
        {
            return (PrizeIdolMainNode) UIPackage.CreateObject("IdolUI", "PrizeIdolMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (PrizeIdolAdapterNode) base.GetChildAt(0);
        }
    }
}
