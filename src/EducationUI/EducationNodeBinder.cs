/*
 * Binds this component's controller and children to typed fields once the package XML is built.
 * Each field is taken by its index in the EducationUI layout, so reordering or inserting children
 * there shifts every cast below and breaks them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class EducationNode
    {
        public Controller page;
        public GImage bg;
        public WorldNode worldNode;
        public SelectActivityNode selectActivityNode;
        public CalendarNode calenderNode;
        public IdolManageNode idolNode;
        public ScoutNode scoutNode;
        public PrizeCupNode cupNode;
        public BottomNode bottomNode;
        public TabButton tab1;
        public TabButton tab2;
        public TabButton tab3;
        public TabButton tab4;
        public TabButton tab5;
        public PrizeBattleNode battleNode;
        public PrizeMatchNode prizeNode;
        public TopNode topNode;
        public GComponent locusAnimationNode;
        public GButton testButton;
        public SettingBtn settingBtn;
        public GGraph guideNode;
        public const string URL = "ui://i5c3g3lsgwnt0";

        public static EducationNode CreateInstance()
        {
            // Creates the component from the EducationUI package by name; the cast relies on the
            // package mapping that item to this class.
            return (EducationNode)UIPackage.CreateObject("EducationUI", "EducationNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // page is controller 0. Its page names ("mainScene", "battle", "match", "scout",
            // "prize", "idol", "selectActivity") are set throughout the other partial files.
            page = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            worldNode = (WorldNode)GetChildAt(1);
            selectActivityNode = (SelectActivityNode)GetChildAt(2);
            calenderNode = (CalendarNode)GetChildAt(3);
            idolNode = (IdolManageNode)GetChildAt(4);
            scoutNode = (ScoutNode)GetChildAt(5);
            cupNode = (PrizeCupNode)GetChildAt(6);
            bottomNode = (BottomNode)GetChildAt(7);
            tab1 = (TabButton)GetChildAt(8);
            tab2 = (TabButton)GetChildAt(9);
            tab3 = (TabButton)GetChildAt(10);
            tab4 = (TabButton)GetChildAt(11);
            tab5 = (TabButton)GetChildAt(12);
            battleNode = (PrizeBattleNode)GetChildAt(13);
            prizeNode = (PrizeMatchNode)GetChildAt(14);
            topNode = (TopNode)GetChildAt(15);
            locusAnimationNode = (GComponent)GetChildAt(16);
            testButton = (GButton)GetChildAt(17);
            settingBtn = (SettingBtn)GetChildAt(18);
            guideNode = (GGraph)GetChildAt(19);
        }
    }
}
