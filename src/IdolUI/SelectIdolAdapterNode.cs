/*
 * Wrapper for the idol selection screen, binding the content node and close button by child index
 * and its first transition as `noticeAni`.
 */
namespace IdolUI
{
    using FairyGUI;

    public class SelectIdolAdapterNode : GComponent
    {
        public SelectIdolNode mainNode;
        public GButton closeButton;
        public Transition noticeAni;
        public const string URL = "ui://4iftr7xgry8d0";

        public static SelectIdolAdapterNode CreateInstance()
        {
            return (SelectIdolAdapterNode) UIPackage.CreateObject("IdolUI", "SelectIdolAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (SelectIdolNode) base.GetChildAt(0);
            this.closeButton = (GButton) base.GetChildAt(1);
            // Transitions are indexed separately from children, so index 0 here is the wrapper's
            // first transition, not child 0.
            this.noticeAni = base.GetTransitionAt(0);
        }
    }
}
