/*
 * A date button that binds a background image and two text fields, title and year, to children 0
 * to 2 after the base class has built from XML. CreateInstance returns it from the EducationUI
 * package.
 */
namespace EducationUI
{
    public partial class CalendarDateNode : FairyGUI.GButton
    {
    }
    /// Generated from FairyGUI
    public partial class CalendarDateNode : FairyGUI.GButton
    {
        public FairyGUI.GImage bg;
        public FairyGUI.GTextField titleLabel;
        public FairyGUI.GTextField yearLabel;
        public const string URL = "ui://i5c3g3lskvw0tadjmg";

        public static CalendarDateNode CreateInstance()
        {
            return (CalendarDateNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CalendarDateNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GImage)GetChildAt(0);
            titleLabel = (FairyGUI.GTextField)GetChildAt(1);
            yearLabel = (FairyGUI.GTextField)GetChildAt(2);
        }
    }
}
