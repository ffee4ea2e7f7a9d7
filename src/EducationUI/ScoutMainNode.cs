/*
 * Outermost of three nested components: child 0 is a ScoutAdapterNode, whose own mainNode field
 * then leads to the ScoutNode inside.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class ScoutMainNode : GComponent
    {
        public ScoutAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lsfg78tadjhh";

        public static ScoutMainNode CreateInstance()
        {
            return (ScoutMainNode) UIPackage.CreateObject("EducationUI", "ScoutMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (ScoutAdapterNode) base.GetChildAt(0);
        }
    }
}
