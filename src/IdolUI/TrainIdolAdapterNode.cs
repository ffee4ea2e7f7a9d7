/*
 * Wrapper for the idol training popup, binding the inner `TrainIdolNode` at child 0 and a close
 * button at child 1 after XML construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class TrainIdolAdapterNode : GComponent
    {
        public TrainIdolNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://4iftr7xgry8da";

        public static TrainIdolAdapterNode CreateInstance()
        {
            return (TrainIdolAdapterNode) UIPackage.CreateObject("IdolUI", "TrainIdolAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (TrainIdolNode) base.GetChildAt(0);
            // `closeButton` lives on the wrapper, not the content node, so close handling must be
            // attached here.
            this.closeButton = (GButton) base.GetChildAt(1);
        }
    }
}
