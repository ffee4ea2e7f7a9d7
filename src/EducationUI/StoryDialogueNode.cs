/*
 * Binds an image and two text fields, children 0 to 2 of a FairyGUI component, to fields after
 * base XML construction, and StoryNode holds one instance as its dialogueNode child.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StoryDialogueNode : GComponent
    {
        public GImage dialogueIcon;
        public GTextField nameLabel;
        public GTextField descLabel;
        public const string URL = "ui://i5c3g3lslptdtadjob";

        public static StoryDialogueNode CreateInstance()
        {
            return (StoryDialogueNode) UIPackage.CreateObject("EducationUI", "StoryDialogueNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.dialogueIcon = (GImage) base.GetChildAt(0);
            this.nameLabel = (GTextField) base.GetChildAt(1);
            this.descLabel = (GTextField) base.GetChildAt(2);
        }
    }
}
