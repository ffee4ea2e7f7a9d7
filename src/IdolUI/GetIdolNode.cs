/*
 * Typed view over an idol card component from the IdolUI package. After FairyGUI builds it from
 * XML, `ConstructFromXML` binds two controllers and thirteen children to fields purely by their
 * index. `CreateInstance` returns this type only when `IdolUIBinder.BindAll` has registered it.
 */
namespace IdolUI
{
    using FairyGUI;

    public class GetIdolNode : GComponent
    {
        public Controller starPage;
        public Controller propertyPage;
        public GGraph bg;
        public GGraph bg1;
        public GGraph bg2;
        public GLoader iconNode;
        public GGraph bg3;
        public GGraph bg4;
        public GGraph popBg;
        public GTextField renqiLabel;
        public GTextField valueLabel;
        public GTextField nameLabel;
        public GList propertyList;
        public GTextField propertyLabel;
        public GList starList;
        public const string URL = "ui://4iftr7xgry8d9";

        public static GetIdolNode CreateInstance()
        {
            return (GetIdolNode) UIPackage.CreateObject("IdolUI", "GetIdolNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must run first because it creates the controllers and children that
            // the following lookups read.
            base.ConstructFromXML(xml);
            this.starPage = base.GetControllerAt(0);
            this.propertyPage = base.GetControllerAt(1);
            // Fields map to children in their package order 0 to 12. If the children are reordered
            // or a different kind of object is inserted, a cast throws `InvalidCastException` or
            // binds the wrong element.
            this.bg = (GGraph) base.GetChildAt(0);
            this.bg1 = (GGraph) base.GetChildAt(1);
            this.bg2 = (GGraph) base.GetChildAt(2);
            this.iconNode = (GLoader) base.GetChildAt(3);
            this.bg3 = (GGraph) base.GetChildAt(4);
            this.bg4 = (GGraph) base.GetChildAt(5);
            this.popBg = (GGraph) base.GetChildAt(6);
            this.renqiLabel = (GTextField) base.GetChildAt(7);
            this.valueLabel = (GTextField) base.GetChildAt(8);
            this.nameLabel = (GTextField) base.GetChildAt(9);
            this.propertyList = (GList) base.GetChildAt(10);
            this.propertyLabel = (GTextField) base.GetChildAt(11);
            this.starList = (GList) base.GetChildAt(12);
        }
    }
}
