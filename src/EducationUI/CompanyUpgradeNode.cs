/*
 * Shows a company level-up: a background image, a title, a level graph and label, an
 * UpgradeRewardNode and a level-up transition. All of them are bound by position once the base
 * class has read the XML.
 */
namespace EducationUI
{
    public partial class CompanyUpgradeNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyUpgradeNode : FairyGUI.GComponent
    {
        public FairyGUI.GImage bg;
        public FairyGUI.GTextField titleLabel;
        public FairyGUI.GGraph levelBg;
        public FairyGUI.GTextField lvLabel;
        public UpgradeRewardNode reward;
        public FairyGUI.Transition levelupAni;
        public const string URL = "ui://i5c3g3lsvh3ctadjm0";

        public static CompanyUpgradeNode CreateInstance()
        {
            return (CompanyUpgradeNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyUpgradeNode");
        }
        
        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GImage)GetChildAt(0);
            titleLabel = (FairyGUI.GTextField)GetChildAt(1);
            levelBg = (FairyGUI.GGraph)GetChildAt(2);
            lvLabel = (FairyGUI.GTextField)GetChildAt(3);
            // Reuses the UpgradeRewardNode type that CompanyNode binds at index 12; here it is
            // child 4.
            reward = (UpgradeRewardNode)GetChildAt(4);
            levelupAni = GetTransitionAt(0);
        }
    }
}
