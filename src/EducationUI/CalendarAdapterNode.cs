/*
 * Wraps a CalendarNode together with a full-screen close button, binding both by child index after
 * base construction.
 */
namespace EducationUI
{
    public partial class CalendarAdapterNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CalendarAdapterNode : FairyGUI.GComponent
    {
        public FairyGUI.GButton fullScreenCloseButton;
        public CalendarNode mainNode;
        public const string URL = "ui://i5c3g3lskvw05";

        public static CalendarAdapterNode CreateInstance()
        {
            return (CalendarAdapterNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CalendarAdapterNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            fullScreenCloseButton = (FairyGUI.GButton)GetChildAt(0);
            // Child 1 must itself be a CalendarNode in the package layout, or this cast throws
            // InvalidCastException.
            mainNode = (CalendarNode)GetChildAt(1);
        }
    }
}
