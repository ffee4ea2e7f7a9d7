/*
 * Adapter layer for the idol confirmation view. It binds only child 0, as a ConfirmIdolNode, after
 * base construction.
 */
namespace EducationUI
{
    public partial class ConfirmIdolAdapterNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class ConfirmIdolAdapterNode : FairyGUI.GComponent
    {
        public ConfirmIdolNode mainNode;
        public const string URL = "ui://i5c3g3lsn78wtadjj9";

        public static ConfirmIdolAdapterNode CreateInstance()
        {
            return (ConfirmIdolAdapterNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ConfirmIdolAdapterNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            mainNode = (ConfirmIdolNode)GetChildAt(0);
        }
    }
}
