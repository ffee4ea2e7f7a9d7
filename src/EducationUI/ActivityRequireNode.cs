/*
 * Binds a component from the EducationUI package to typed fields. CreateInstance builds it from
 * the package. ConstructFromXML then picks out the first controller, the first transition and the
 * first two children by position.
 */
namespace EducationUI
{
    public partial class ActivityRequireNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class ActivityRequireNode : FairyGUI.GComponent
    {
        public FairyGUI.Controller page;
        public FairyGUI.GTextField renqiLabel;
        public FairyGUI.GTextField renqiValueLabel;
        public FairyGUI.Transition showAni;
        public const string URL = "ui://i5c3g3lskvw0tadjm4";

        public static ActivityRequireNode CreateInstance()
        {
            return (ActivityRequireNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ActivityRequireNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            page = base.GetControllerAt(0);
            // Children are taken by index, so children 0 and 1 must both be text fields, or the
            // cast throws.
            renqiLabel = (FairyGUI.GTextField)GetChildAt(0);
            renqiValueLabel = (FairyGUI.GTextField)GetChildAt(1);
            showAni = GetTransitionAt(0);
        }
    }
}
