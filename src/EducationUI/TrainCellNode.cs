/*
 * Binds a training slot to its package resource: a page controller, background, title, idol icon,
 * button and time bar, assigned by child index. ConstructFromResource runs awake, which wires the
 * button, and Dispose runs onGObjectDestroy to drop data subscriptions. mainData reads through
 * mainNode, which reload sets.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class TrainCellNode : GComponent
    {
        public Controller page;
        public GGraph bg;
        public GTextField titleLabel;
        public IdolIconNode iconNode;
        public GButton getBtn;
        public TimeBar timeBar;
        public const string URL = "ui://i5c3g3lsry8dtadjhb";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

        public TrainData trainData { get; private set; }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        public static TrainCellNode CreateInstance()
        {
            return (TrainCellNode)UIPackage.CreateObject("EducationUI", "TrainCellNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            bg = (GGraph)GetChildAt(0);
            titleLabel = (GTextField)GetChildAt(1);
            iconNode = (IdolIconNode)GetChildAt(2);
            getBtn = (GButton)GetChildAt(3);
            timeBar = (TimeBar)GetChildAt(4);
        }
    }
}
