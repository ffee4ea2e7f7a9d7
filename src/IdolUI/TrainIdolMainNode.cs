/*
 * Top-level training component whose single bound child, index 0, is the `TrainIdolAdapterNode`
 * wrapper.
 */
namespace IdolUI
{
    using FairyGUI;

    public class TrainIdolMainNode : GComponent
    {
        public TrainIdolAdapterNode adapterNode;
        public const string URL = "ui://4iftr7xgry8db";

        public static TrainIdolMainNode CreateInstance()
        {
            return (TrainIdolMainNode) UIPackage.CreateObject("IdolUI", "TrainIdolMainNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (TrainIdolAdapterNode) base.GetChildAt(0);
        }
    }
}
