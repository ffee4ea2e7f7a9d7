/*
 * Holds a single ScoutNode as child 0 of a FairyGUI component, and the mainNode cast fails unless
 * that child was created as a ScoutNode.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class ScoutAdapterNode : GComponent
    {
        public ScoutNode mainNode;
        public const string URL = "ui://i5c3g3lsfg78tadjhg";

        public static ScoutAdapterNode CreateInstance()
        {
            return (ScoutAdapterNode) UIPackage.CreateObject("EducationUI", "ScoutAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (ScoutNode) base.GetChildAt(0);
        }
    }
}
