/*
 * Binds six children of a FairyGUI component to fields once base XML construction has run: three
 * graphs, a text field, the GList named list, and confirmBtn. SelectScoutAdapterNode reaches this
 * component through its mainNode field, and the cast there needs this class.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class SelectScoutNode : GComponent
    {
        public GGraph bg1;
        public GGraph titleBg;
        public GGraph titleBg1;
        public GTextField titleLabel;
        public GList list;
        public GButton confirmBtn;
        public const string URL = "ui://i5c3g3lslptdtadjn9";

        public static SelectScoutNode CreateInstance()
        {
            return (SelectScoutNode) UIPackage.CreateObject("EducationUI", "SelectScoutNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.bg1 = (GGraph) base.GetChildAt(0);
            this.titleBg = (GGraph) base.GetChildAt(1);
            this.titleBg1 = (GGraph) base.GetChildAt(2);
            this.titleLabel = (GTextField) base.GetChildAt(3);
            this.list = (GList) base.GetChildAt(4);
            this.confirmBtn = (GButton) base.GetChildAt(5);
        }
    }
}
