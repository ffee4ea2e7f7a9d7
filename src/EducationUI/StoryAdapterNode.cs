/*
 * Holds a StoryNode as child 0 of a FairyGUI component, and StoryMainNode in turn wraps this node
 * through its adapterNode field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StoryAdapterNode : GComponent
    {
        public StoryNode mainNode;
        public const string URL = "ui://i5c3g3lslptdtadjo2";

        public static StoryAdapterNode CreateInstance()
        {
            return (StoryAdapterNode) UIPackage.CreateObject("EducationUI", "StoryAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.mainNode = (StoryNode) base.GetChildAt(0);
        }
    }
}
