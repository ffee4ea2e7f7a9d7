/*
 * Binds a FairyGUI component's first controller, three children and two transitions to fields
 * after base XML construction. The cast at child index 1 succeeds only if that child was created
 * as a PrizeCupNoticeBtn.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizeCupNoticeNode : GComponent
    {
        public Controller page;
        public GGraph mask;
        public PrizeCupNoticeBtn titleBg;
        public GTextField titleLabel;
        public Transition showAni;
        public Transition hideAni;
        public const string URL = "ui://i5c3g3lsbnmftadjls";

        public static PrizeCupNoticeNode CreateInstance()
        {
            return (PrizeCupNoticeNode) UIPackage.CreateObject("EducationUI", "PrizeCupNoticeNode");
        }

        /// <summary>
        /// Controllers, children and transitions are numbered separately, so page, mask and showAni
        /// can all use index 0 without clashing.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.mask = (GGraph) base.GetChildAt(0);
            this.titleBg = (PrizeCupNoticeBtn) base.GetChildAt(1);
            this.titleLabel = (GTextField) base.GetChildAt(2);
            this.showAni = base.GetTransitionAt(0);
            this.hideAni = base.GetTransitionAt(1);
        }
    }
}
