/*
 * Wrapper for the prize popup, binding the inner `PrizeIdolNode` at child 0 and a close button at
 * child 1 after XML construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class PrizeIdolAdapterNode : GComponent
    {
        public PrizeIdolNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://4iftr7xgry8dd";

        public static PrizeIdolAdapterNode CreateInstance()
        {
            return (PrizeIdolAdapterNode) UIPackage.CreateObject("IdolUI", "PrizeIdolAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The content node comes first here, unlike the ignore-reward wrapper, where the close
            // button is child 0.
            this.mainNode = (PrizeIdolNode) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
        }
    }
}
