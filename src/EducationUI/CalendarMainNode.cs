/*
 * Outermost calendar layer: its only bound child, at index 0, is a CalendarAdapterNode, which in
 * turn holds the CalendarNode, so the calendar nests as main, adapter, then node.
 */
namespace EducationUI
{
    public partial class CalendarMainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CalendarMainNode : FairyGUI.GComponent
    {
        public CalendarAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lskvw06";

        public static CalendarMainNode CreateInstance()
        {
            return (CalendarMainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CalendarMainNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            adapterNode = (CalendarAdapterNode)GetChildAt(0);
        }
    }
}
