/*
 * Binds two controllers, seven children and three transitions of a FairyGUI component to fields
 * after base XML construction. Several children are custom types, the StoryBgBtn bg, two
 * StorySelectBtn buttons and a StoryDialogueNode, so each cast needs the package to have created
 * that class. contentLabel is a GRichTextField rather than a plain text field.
 */
namespace EducationUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class StoryNode : GComponent
    {
        public Controller page;
        public Controller animePage;
        public StoryBgBtn bg;
        public GTextField titleLabel;
        public GLoader iconNode;
        public GRichTextField contentLabel;
        public StorySelectBtn selectBtn1;
        public StorySelectBtn selectBtn2;
        public StoryDialogueNode dialogueNode;
        public Transition showAni;
        public Transition showBtn1Ani;
        public Transition showBtn2Ani;
        public const string URL = "ui://i5c3g3lslptdtadjo4";

        public static StoryNode CreateInstance()
        {
            return (StoryNode) UIPackage.CreateObject("EducationUI", "StoryNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.page = base.GetControllerAt(0);
            this.animePage = base.GetControllerAt(1);
            this.bg = (StoryBgBtn) base.GetChildAt(0);
            this.titleLabel = (GTextField) base.GetChildAt(1);
            this.iconNode = (GLoader) base.GetChildAt(2);
            this.contentLabel = (GRichTextField) base.GetChildAt(3);
            this.selectBtn1 = (StorySelectBtn) base.GetChildAt(4);
            this.selectBtn2 = (StorySelectBtn) base.GetChildAt(5);
            this.dialogueNode = (StoryDialogueNode) base.GetChildAt(6);
            // Transitions 0 to 2 are indexed apart from children, so showAni, showBtn1Ani and
            // showBtn2Ani keep their positions even if children move.
            this.showAni = base.GetTransitionAt(0);
            this.showBtn1Ani = base.GetTransitionAt(1);
            this.showBtn2Ani = base.GetTransitionAt(2);
        }
    }
}
