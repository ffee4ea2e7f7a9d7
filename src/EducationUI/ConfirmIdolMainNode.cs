/*
 * Outermost idol confirmation layer: child 0 is a ConfirmIdolAdapterNode, so callers reach the
 * buttons through adapterNode.mainNode.
 */
namespace EducationUI
{
    public partial class ConfirmIdolMainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class ConfirmIdolMainNode : FairyGUI.GComponent
    {
        public ConfirmIdolAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsn78wtadjja";

        public static ConfirmIdolMainNode CreateInstance()
        {
            return (ConfirmIdolMainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ConfirmIdolMainNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            adapterNode = (ConfirmIdolAdapterNode)GetChildAt(0);
        }
    }
}
