/*
 * Outermost of the story components: child 0 is a StoryAdapterNode, whose mainNode field holds the
 * StoryNode with the content.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StoryMainNode : GComponent
    {
        public StoryAdapterNode adapterNode;
        public const string URL = "ui://i5c3g3lslptdtadjo3";

        public static StoryMainNode CreateInstance()
        {
            return (StoryMainNode) UIPackage.CreateObject("EducationUI", "StoryMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.adapterNode = (StoryAdapterNode) base.GetChildAt(0);
        }
    }
}
