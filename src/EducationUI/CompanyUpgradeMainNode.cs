/*
 * Outer layer of the company upgrade view. It binds child 0 as a CompanyUpgradeAdapterNode, whose
 * mainNode is the CompanyUpgradeNode.
 */
namespace EducationUI
{
    public partial class CompanyUpgradeMainNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyUpgradeMainNode : FairyGUI.GComponent
    {
        public CompanyUpgradeAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsvh3ctadjlz";

        public static CompanyUpgradeMainNode CreateInstance()
        {
            return (CompanyUpgradeMainNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyUpgradeMainNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            adapterNode = (CompanyUpgradeAdapterNode)GetChildAt(0);
        }
    }
}
