/*
 * A progress bar whose only bound child is the background graph at index 0; no other children are
 * bound to fields.
 */
namespace EducationUI
{
    public partial class ConditionBar : FairyGUI.GProgressBar
    {
    }
    /// Generated from FairyGUI
    public partial class ConditionBar : FairyGUI.GProgressBar
    {
        public FairyGUI.GGraph bg;
        public const string URL = "ui://i5c3g3lsbnmftadjll";

        public static ConditionBar CreateInstance()
        {
            return (ConditionBar)FairyGUI.UIPackage.CreateObject("EducationUI", "ConditionBar");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GGraph)GetChildAt(0);
        }
    }
}
