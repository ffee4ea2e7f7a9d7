/*
 * Typed view of the idol selection screen. `ConstructFromXML` binds five controllers and nineteen
 * children by index. The controllers are what the owning code switches to change page or state.
 * The children cover the title, action buttons, working status and timer, two
 * `ActivityRequireNode` panels, two lists and the selection labels. The type is returned from
 * `CreateInstance` only after `IdolUIBinder.BindAll` has registered it.
 */
namespace IdolUI
{
    using FairyGUI;

    public class SelectIdolNode : GComponent
    {
        public Controller specialPage;
        public Controller status;
        public Controller selectStatus;
        public Controller idolPage;
        public Controller requirePage;
        public GGraph bg1;
        public GGraph bg3;
        public GLoader motionBg;
        public GTextField titleLabel;
        public GButton joinBtn;
        public GButton okBtn;
        public GGraph workingBg2;
        public GGraph workingBg;
        public GTextField workingLabel;
        public GTextField timeLabel;
        public ActivityRequireNode requireNode;
        public ActivityRequireNode propertyNode;
        public GList list;
        public GGraph bg4;
        public GGraph bg2;
        public GList idolList;
        public GTextField selectLabel;
        public GTextField tipsLabel;
        public GButton confirmBtn;
        public const string URL = "ui://4iftr7xgry8d2";

        public static SelectIdolNode CreateInstance()
        {
            return (SelectIdolNode) UIPackage.CreateObject("IdolUI", "SelectIdolNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Controller indices follow the package's controller order 0 to 4; reordering
            // controllers in the package swaps which field controls which state.
            this.specialPage = base.GetControllerAt(0);
            this.status = base.GetControllerAt(1);
            this.selectStatus = base.GetControllerAt(2);
            this.idolPage = base.GetControllerAt(3);
            this.requirePage = base.GetControllerAt(4);
            this.bg1 = (GGraph) base.GetChildAt(0);
            this.bg3 = (GGraph) base.GetChildAt(1);
            this.motionBg = (GLoader) base.GetChildAt(2);
            this.titleLabel = (GTextField) base.GetChildAt(3);
            this.joinBtn = (GButton) base.GetChildAt(4);
            this.okBtn = (GButton) base.GetChildAt(5);
            this.workingBg2 = (GGraph) base.GetChildAt(6);
            this.workingBg = (GGraph) base.GetChildAt(7);
            this.workingLabel = (GTextField) base.GetChildAt(8);
            this.timeLabel = (GTextField) base.GetChildAt(9);
            // Both requirement panels are the same registered `ActivityRequireNode` type at
            // children 10 and 11. That type must be bound in `IdolUIBinder` before this node is
            // built.
            this.requireNode = (ActivityRequireNode) base.GetChildAt(10);
            this.propertyNode = (ActivityRequireNode) base.GetChildAt(11);
            this.list = (GList) base.GetChildAt(12);
            this.bg4 = (GGraph) base.GetChildAt(13);
            this.bg2 = (GGraph) base.GetChildAt(14);
            this.idolList = (GList) base.GetChildAt(15);
            // 0x10 to 0x12 are child indices 16 to 18, continuing the sequence after `idolList` at
            // 15.
            this.selectLabel = (GTextField) base.GetChildAt(0x10);
            this.tipsLabel = (GTextField) base.GetChildAt(0x11);
            this.confirmBtn = (GButton) base.GetChildAt(0x12);
        }
    }
}
