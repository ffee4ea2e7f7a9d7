/*
 * Content panel of the idol training popup, binding title, text label, idol list, confirm button
 * and an icon button by child indices 0 to 7 after XML construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class TrainIdolNode : GComponent
    {
        public GGraph bg;
        public GGraph titleBg;
        public GTextField titleLabel;
        public GTextField label1;
        public GList idolList;
        public GButton confirmBtn;
        public GGraph bg1;
        public GButton iconNode;
        public const string URL = "ui://4iftr7xgry8dc";

        public static TrainIdolNode CreateInstance()
        {
            return (TrainIdolNode) UIPackage.CreateObject("IdolUI", "TrainIdolNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleBg = (GGraph) base.GetChildAt(1);
            this.titleLabel = (GTextField) base.GetChildAt(2);
            this.label1 = (GTextField) base.GetChildAt(3);
            this.idolList = (GList) base.GetChildAt(4);
            this.confirmBtn = (GButton) base.GetChildAt(5);
            this.bg1 = (GGraph) base.GetChildAt(6);
            // `iconNode` is cast to `GButton` here, while `GetIdolNode` binds a field of the same
            // name as `GLoader`. The package element at index 7 must be a button for this cast to
            // succeed.
            this.iconNode = (GButton) base.GetChildAt(7);
        }
    }
}
