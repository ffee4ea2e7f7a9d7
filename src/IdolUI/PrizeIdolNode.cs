/*
 * Content panel of the prize popup, exposing background, title, list and confirm button bound by
 * child indices 0 to 4 after XML construction.
 */
namespace IdolUI
{
    using FairyGUI;

    public class PrizeIdolNode : GComponent
    {
        public GGraph bg;
        public GTextField titleLabel;
        public GGraph listBg;
        public GList list;
        public GButton confirmBtn;
        public const string URL = "ui://4iftr7xgry8df";

        public static PrizeIdolNode CreateInstance()
        {
            return (PrizeIdolNode) UIPackage.CreateObject("IdolUI", "PrizeIdolNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg = (GGraph) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.listBg = (GGraph) base.GetChildAt(2);
            // The list is bound as it is built; filling it is left to the code that holds this
            // node.
            this.list = (GList) base.GetChildAt(3);
            this.confirmBtn = (GButton) base.GetChildAt(4);
        }
    }
}
