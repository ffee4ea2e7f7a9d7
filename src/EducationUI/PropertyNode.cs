/*
 * A FairyGUI label that binds its first two controllers and its first two children to fields after
 * XML construction. The children are a loader and a text field, and the fields stay null until
 * base.ConstructFromXML has created the children.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PropertyNode : GLabel
    {
        public Controller page;
        public Controller matchPage;
        public GLoader iconNode;
        public GTextField titleLabel;
        public const string URL = "ui://i5c3g3lsn78wtadjiz";

        public static PropertyNode CreateInstance()
        {
            return (PropertyNode) UIPackage.CreateObject("EducationUI", "PropertyNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.matchPage = base.GetControllerAt(1);
            this.iconNode = (GLoader) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
        }
    }
}
