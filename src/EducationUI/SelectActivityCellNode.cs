/*
 * Binds a selectable activity cell to its package resource: four controllers, an animation child
 * and a show and a hide transition. ConstructFromXML assigns them by index. The status
 * dictionaries and baseStatus forward to statusObj, which awake creates, so using them before
 * awake throws. activityData uses a null-conditional read and is null while no activity object is
 * set; the click handler in SelectActivityNode relies on that.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
    public partial class SelectActivityCellNode : GButton
    {
        public Controller page;
        public Controller specialPage;
        public Controller propertyPage;
        public Controller typePage;
        public SelectActivityAniNode aniNode;
        public Transition showAni;
        public Transition hideAni;
        public const string URL = "ui://i5c3g3lsfg78tadji6";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData => mainNode.mainData;

        public StatusObject statusObj;

        /// <summary>
        /// The dictionaries map a status number to the action run for it.
        /// </summary>
        protected Dictionary<int, System.Action> statusActions => statusObj.statusActions;
        protected Dictionary<int, System.Action<float>> updateActions => statusObj.updateActions;
        protected Dictionary<int, System.Action> leaveActions => statusObj.leaveActions;

        /// <summary>
        /// Writing baseStatus writes statusObj.status directly.
        /// </summary>
        protected int baseStatus { get => statusObj.status; set => statusObj.status = value; }

        public ActivityObject activityObject { get; private set; }
        public ActivityData activityData => activityObject?.activityData;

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

        public static SelectActivityCellNode CreateInstance()
        {
            return (SelectActivityCellNode)UIPackage.CreateObject("EducationUI", "SelectActivityCellNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            page = GetControllerAt(0);
            specialPage = GetControllerAt(1);
            propertyPage = GetControllerAt(2);
            typePage = GetControllerAt(3);
            aniNode = (SelectActivityAniNode)GetChildAt(0);
            showAni = GetTransitionAt(0);
            hideAni = GetTransitionAt(1);
        }
    }
}
