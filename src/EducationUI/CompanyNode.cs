/*
 * Lays out the company panel: a page controller, title and level labels, two labelled groups, two
 * upgrade conditions, an upgrade reward, a max label and a level-up transition. ConstructFromXML
 * binds all fourteen children strictly by index, 0 to 13, after the base build. Any change to
 * child order in the package must be matched here, or the casts throw.
 */
namespace EducationUI
{
    public partial class CompanyNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class CompanyNode : FairyGUI.GComponent
    {
        public FairyGUI.Controller page;
        public FairyGUI.GGraph bg;
        public FairyGUI.GTextField titleLabel;
        public FairyGUI.GGraph lvBg;
        public FairyGUI.GTextField lvLabel;
        public FairyGUI.GGraph bg1;
        public FairyGUI.GTextField label1;
        public FairyGUI.GGroup group1;
        public FairyGUI.GGraph bg2;
        public FairyGUI.GTextField label2;
        public FairyGUI.GGroup group2;
        public UpgradeConditionNode condition1;
        public UpgradeConditionNode condition2;
        public UpgradeRewardNode reward;
        public FairyGUI.GTextField maxLabel;
        public FairyGUI.Transition levelupAni;
        public const string URL = "ui://i5c3g3lsr96otadjlg";

        public static CompanyNode CreateInstance()
        {
            return (CompanyNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CompanyNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            page = base.GetControllerAt(0);
            bg = (FairyGUI.GGraph)GetChildAt(0);
            titleLabel = (FairyGUI.GTextField)GetChildAt(1);
            lvBg = (FairyGUI.GGraph)GetChildAt(2);
            lvLabel = (FairyGUI.GTextField)GetChildAt(3);
            bg1 = (FairyGUI.GGraph)GetChildAt(4);
            label1 = (FairyGUI.GTextField)GetChildAt(5);
            // group1 sits at index 6, right after bg1 and label1. A GGroup counts as a child in
            // this list, so each group shifts every later index by one.
            group1 = (FairyGUI.GGroup)GetChildAt(6);
            bg2 = (FairyGUI.GGraph)GetChildAt(7);
            label2 = (FairyGUI.GTextField)GetChildAt(8);
            group2 = (FairyGUI.GGroup)GetChildAt(9);
            // Both conditions share the UpgradeConditionNode type and differ only by position, 10
            // and 11.
            condition1 = (UpgradeConditionNode)GetChildAt(10);
            condition2 = (UpgradeConditionNode)GetChildAt(11);
            reward = (UpgradeRewardNode)GetChildAt(12);
            maxLabel = (FairyGUI.GTextField)GetChildAt(13);
            // Taken as the component's first transition, which is counted separately from the
            // child indices.
            levelupAni = GetTransitionAt(0);
        }
    }
}
