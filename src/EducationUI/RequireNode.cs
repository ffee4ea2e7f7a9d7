/*
 * Binds one controller and three children of a FairyGUI component to fields by index once
 * base.ConstructFromXML has created them. The children are a text field, a graph and a second text
 * field, and any type mismatch makes the cast throw.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class RequireNode : GComponent
    {
        public Controller page;
        public GTextField propertyLabel;
        public GGraph countBg;
        public GTextField countLabel;
        public const string URL = "ui://i5c3g3lsry8dtadjh8";

        public static RequireNode CreateInstance()
        {
            return (RequireNode) UIPackage.CreateObject("EducationUI", "RequireNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.propertyLabel = (GTextField) base.GetChildAt(0);
            this.countBg = (GGraph) base.GetChildAt(1);
            this.countLabel = (GTextField) base.GetChildAt(2);
        }
    }
}
