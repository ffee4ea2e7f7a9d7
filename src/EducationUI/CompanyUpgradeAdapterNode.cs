/*
 * Holds a CompanyUpgradeNode at child 0 and the full-screen close button at child 1. This is the
 * reverse of the calendar and company adapters, where the close button comes first.
 */
namespace EducationUI
{
    public partial class CompanyUpgradeAdapterNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyUpgradeAdapterNode : FairyGUI.GComponent
    {
        public CompanyUpgradeNode mainNode;
        public FairyGUI.GButton fullScreenCloseButton;
        public const string URL = "ui://i5c3g3lsvh3ctadjly";

        public static CompanyUpgradeAdapterNode CreateInstance()
        {
            return (CompanyUpgradeAdapterNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyUpgradeAdapterNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            mainNode = (CompanyUpgradeNode)GetChildAt(0);
            fullScreenCloseButton = (FairyGUI.GButton)GetChildAt(1);
        }
    }
}
