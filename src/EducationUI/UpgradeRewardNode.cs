/*
 * Binds the generated upgrade-reward component's two labels and level-up transition to typed
 * fields when FairyGUI builds it.
 */
namespace EducationUI
{
    /// Generated from FairyGUI
    public partial class UpgradeRewardNode : FairyGUI.GComponent
    {
        public FairyGUI.GTextField idolLabel1;
        public FairyGUI.GTextField idolLabel2;
        public FairyGUI.Transition levelupAni;
        public const string URL = "ui://i5c3g3lsbnmftadjlo";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 and transition 0 are bound by position, so their order in the
            // package must not change.
            idolLabel1 = (FairyGUI.GTextField)GetChildAt(0);
            idolLabel2 = (FairyGUI.GTextField)GetChildAt(1);
            levelupAni = GetTransitionAt(0);
        }
    }
}
