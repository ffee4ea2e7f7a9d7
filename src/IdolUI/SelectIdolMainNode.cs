/*
 * Top-level idol selection component that binds its adapter wrapper from child index 0 after XML
 * construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class SelectIdolMainNode : GComponent
    {
        public SelectIdolAdapterNode adapterNode;
        public const string URL = "ui://4iftr7xgry8d1";

        public static SelectIdolMainNode CreateInstance()
        {
            return (SelectIdolMainNode) UIPackage.CreateObject("IdolUI", "SelectIdolMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (SelectIdolAdapterNode) base.GetChildAt(0);
        }
    }
}
