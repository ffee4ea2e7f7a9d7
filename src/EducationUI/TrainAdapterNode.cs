/*
 * Binds a TrainNode and a close button, children 0 and 1 of a FairyGUI component, to fields once
 * base.ConstructFromXML has built them.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TrainAdapterNode : GComponent
    {
        public TrainNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://i5c3g3lsfg78tadjhi";

        public static TrainAdapterNode CreateInstance()
        {
            return (TrainAdapterNode) UIPackage.CreateObject("EducationUI", "TrainAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (TrainNode) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
        }
    }
}
