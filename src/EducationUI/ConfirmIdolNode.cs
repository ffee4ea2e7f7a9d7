/*
 * Confirmation dialog for one idol, holding a background graph, a PickIdolCellNode showing the
 * idol, confirm and cancel buttons, and a show transition. The parts are bound by child index and
 * first transition after the base build.
 */
namespace EducationUI
{
    public partial class ConfirmIdolNode : FairyGUI.GComponent
    {
    }
    /// Generated from FairyGUI
    public partial class ConfirmIdolNode : FairyGUI.GComponent
    {
        public FairyGUI.GGraph bg;
        public PickIdolCellNode idolNode;
        public FairyGUI.GButton confirmBtn;
        public FairyGUI.GButton cancelBtn;
        public FairyGUI.Transition showAni;
        public const string URL = "ui://i5c3g3lsn78wtadjjb";

        public static ConfirmIdolNode CreateInstance()
        {
            return (ConfirmIdolNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ConfirmIdolNode");
        }

        public override void ConstructFromXML (FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            bg = (FairyGUI.GGraph)GetChildAt(0);
            // Child 1 must be built from the PickIdolCellNode component, or this cast throws.
            idolNode = (PickIdolCellNode)GetChildAt(1);
            confirmBtn = (FairyGUI.GButton)GetChildAt(2);
            cancelBtn = (FairyGUI.GButton)GetChildAt(3);
            showAni = GetTransitionAt(0);
        }
    }
}
