/*
 * A progress bar whose title text is child 0 and whose background image is child 1. Both are bound
 * by index after the base class builds from XML, so reordering the package layout breaks the
 * casts.
 */
namespace EducationUI
{
    public partial class CompanyLevelBar : FairyGUI.GProgressBar
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyLevelBar : FairyGUI.GProgressBar
    {
        public FairyGUI.GTextField titleLabel;
        public FairyGUI.GImage bg;
        public const string URL = "ui://i5c3g3lsr96otadjl9";

        public static CompanyLevelBar CreateInstance()
        {
            return (CompanyLevelBar)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyLevelBar");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            titleLabel = (FairyGUI.GTextField)GetChildAt(0);
            bg = (FairyGUI.GImage)GetChildAt(1);
        }
    }
}
