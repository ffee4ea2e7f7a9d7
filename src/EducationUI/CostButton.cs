/*
 * A button with a page controller, a background graph at child 0 and a group at child 3. Children
 * 1 and 2 are not bound to fields, so the indices jump from 0 to 3.
 */
namespace EducationUI
{
    public partial class CostButton : FairyGUI.GButton
    {
    }
    /// Generated from FairyGUI
    public partial class CostButton : FairyGUI.GButton
    {
        public FairyGUI.Controller page;
        public FairyGUI.GGraph bg;
        public FairyGUI.GGroup group;
        public const string URL = "ui://i5c3g3lsry8dtadjhd";

        public static CostButton CreateInstance()
        {
            return (CostButton)FairyGUI.UIPackage.CreateObject("EducationUI", "CostButton");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            page = base.GetControllerAt(0);
            bg = (FairyGUI.GGraph)GetChildAt(0);
            group = (FairyGUI.GGroup)GetChildAt(3);
        }
    }
}
