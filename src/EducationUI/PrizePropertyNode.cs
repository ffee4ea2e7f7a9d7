/*
 * Keeps a graph and a text field, children 0 and 1, in fields after XML construction, and
 * PrizeNode holds one instance as its propertyNode child.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class PrizePropertyNode : GComponent
    {
        public GGraph propertyBg;
        public GTextField propertyLabel;
        public const string URL = "ui://i5c3g3lskvw0tadjm7";

        public static PrizePropertyNode CreateInstance()
        {
            return (PrizePropertyNode) UIPackage.CreateObject("EducationUI", "PrizePropertyNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.propertyBg = (GGraph) base.GetChildAt(0);
            this.propertyLabel = (GTextField) base.GetChildAt(1);
        }
    }
}
