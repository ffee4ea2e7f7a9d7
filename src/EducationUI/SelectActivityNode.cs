/*
 * Binds the activity selection panel to its package resource: a refresh background and label, four
 * activity cells, and a show and a notice transition. ConstructFromXML takes the cells from
 * children 2 to 5. awake, via ConstructFromResource, collects them in order, and Dispose runs
 * onGObjectDestroy first. mainData reads through mainNode, which reload sets.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class SelectActivityNode : GComponent
    {
        public Controller page;
        public GGraph refreshBg;
        public GTextField refreshLabel;
        public SelectActivityCellNode node1;
        public SelectActivityCellNode node2;
        public SelectActivityCellNode node3;
        public SelectActivityCellNode node4;
        public Transition showAni;
        public Transition noticeAni;
        public const string URL = "ui://i5c3g3lsfg78tadji8";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

        /// <summary>
        /// The cells in node1 to node4 order; SelectActivityNode.part.cs maps an activity id to
        /// index id - 1 in this list.
        /// </summary>
        public List<SelectActivityCellNode> cellNodes { get; private set; }

        /// <summary>
        /// Holds the list last taken from mainData.unlockActivityObjs in reloadActivity.
        /// </summary>
        public List<ActivityObject> activityObjs { get; private set; }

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

        public static SelectActivityNode CreateInstance()
        {
            return (SelectActivityNode)UIPackage.CreateObject("EducationUI", "SelectActivityNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            refreshBg = (GGraph)GetChildAt(0);
            refreshLabel = (GTextField)GetChildAt(1);
            node1 = (SelectActivityCellNode)GetChildAt(2);
            node2 = (SelectActivityCellNode)GetChildAt(3);
            node3 = (SelectActivityCellNode)GetChildAt(4);
            node4 = (SelectActivityCellNode)GetChildAt(5);
            showAni = GetTransitionAt(0);
            noticeAni = GetTransitionAt(1);
        }
    }
}
