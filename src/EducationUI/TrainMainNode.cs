/*
 * Outermost of the train components: child 0 is a TrainAdapterNode, which in turn exposes the
 * TrainNode and its close button.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class TrainMainNode : GComponent
    {
        public TrainAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsfg78tadjhj";

        public static TrainMainNode CreateInstance()
        {
            return (TrainMainNode) UIPackage.CreateObject("EducationUI", "TrainMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (TrainAdapterNode) base.GetChildAt(0);
        }
    }
}
