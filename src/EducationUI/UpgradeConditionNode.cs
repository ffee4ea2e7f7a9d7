/*
 * Binds the generated upgrade-condition component's controller and children to typed fields when
 * FairyGUI builds it.
 */
namespace EducationUI
{
    /// Generated from FairyGUI
    public partial class UpgradeConditionNode : FairyGUI.GComponent
    {
        public FairyGUI.Controller page;
        public FairyGUI.GTextField conditionLabel;
        public FairyGUI.GTextField countLabel;
        public ConditionBar bar;
        public const string URL = "ui://i5c3g3lsbnmftadjln";

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Binding is by position, so controller 0 and children 0 to 2 must keep this order in
            // the package, or the casts fail.
            page = base.GetControllerAt(0);
            conditionLabel = (FairyGUI.GTextField)GetChildAt(0);
            countLabel = (FairyGUI.GTextField)GetChildAt(1);
            bar = (ConditionBar)GetChildAt(2);
        }
    }
}
