/*
 * Routes unlocked activities to the four cells and turns cell clicks into actions. reload
 * subscribes to the shared data events and fills each cell whose position matches an activity id.
 * Unlock events refill one cell by id. Claim events find the cell by object reference, play the
 * reward animation from it and refill it. A click either claims a finished activity or opens the
 * idol or story window, depending on status and type.
 */
using System.Collections.Generic;
using FairyGUI;

namespace EducationUI
{
    public partial class SelectActivityNode : GComponent
    {
        private void awake()
        {
            cellNodes = new List<SelectActivityCellNode>();

            // All four cells share one handler, which tells them apart by the event sender.
            node1.onClick.Add(activityNodeEvent);
            node2.onClick.Add(activityNodeEvent);
            node3.onClick.Add(activityNodeEvent);
            node4.onClick.Add(activityNodeEvent);

            // The add order fixes the mapping used later: activity id 1 goes to node1 and id 4 to
            // node4.
            cellNodes.Add(node1);
            cellNodes.Add(node2);
            cellNodes.Add(node3);
            cellNodes.Add(node4);
        }

        private void onGObjectDestroy()
        {
            if (mainNode != null)
            {
                mainData.increaseTimeEvent -= mainData_increaseTimeEvent;
                mainData.unlockActivityEvent -= mainData_unlockActivityEvent;

                mainData.claimActivityEvent -= mainData_claimActivityEvent;
            }
        }

        // reload

        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;

            // Each handler is removed before it is added, so calling reload again keeps one
            // subscription per event.
            mainData.increaseTimeEvent -= mainData_increaseTimeEvent;
            mainData.increaseTimeEvent += mainData_increaseTimeEvent;

            mainData.unlockActivityEvent -= mainData_unlockActivityEvent;
            mainData.unlockActivityEvent += mainData_unlockActivityEvent;

            mainData.claimActivityEvent -= mainData_claimActivityEvent;
            mainData.claimActivityEvent += mainData_claimActivityEvent;

            mainData_increaseTimeEvent();
            reloadActivity();
        }

        private void reloadActivity()
        {
            // Cells are only reloaded here, never cleared, so a cell keeps its previous activity
            // if no unlocked activity maps to it.
            activityObjs = mainData.unlockActivityObjs;

            foreach (var activityObj in activityObjs)
            {
                // The id is one-based, hence the - 1. The result is null-checked, so ids for which
                // the helper returns no cell are skipped.
                var cell = ListConvert.objectValue(cellNodes, activityObj.activityData.id - 1);
                if (cell != null)
                {
                    cell.reload(mainNode, activityObj);
                }
            }
        }

        // event

        private void mainData_unlockActivityEvent(ActivityObject activityObject)
        {
            var cell = ListConvert.objectValue(cellNodes, activityObject.activityData.id - 1);
            if (cell != null)
            {
                cell.reload(mainNode, activityObject);
            }
        }

        private void mainData_claimActivityEvent(ActivityObject activityObject, CompanyData originCompanyData)
        {
            // Found by reference rather than by id, so only a cell currently showing this activity
            // object is used.
            var cell = getCellNodeByData(activityObject);
            if (cell != null)
            {
                // The reward animation runs from the cell's reward list before reload redraws the
                // cell into its new state.
                mainNode.claimRewardAni(cell.aniNode.rewardList, originCompanyData);
                cell.reload(mainNode, activityObject);
            }
        }

        private void mainData_increaseTimeEvent()
        {

        }

        private void activityNodeEvent(EventContext context)
        {
            // The sender is the clicked cell; a cell never reloaded has a null activityData and
            // ignores clicks.
            var cell = (context.sender as SelectActivityCellNode);
            if (cell.activityData == null)
            {
                return;
            }

            // Status 1 is the state the cell shows as its "lock" page, so clicks do nothing.
            if (cell.activityData.status == 1)
            {
                return;
            }

            // Status 4 is the "finish" state, where a click claims the reward instead of opening a
            // window.
            if (cell.activityData.status == 4)
            {
                mainData.claimActivity(cell.activityObject);
                return;
            }

            // Any remaining status dispatches on type: "normal" opens idol selection, "story"
            // opens the story window, and other types do nothing.
            if (cell.activityData.type == "normal")
            {
                var win = new SelectIdolWindow(cell.activityObject, () =>
                {
                    // The callback given to the window plays noticeAni three times after a 0.5
                    // second delay.
                    noticeAni.Play(3, 0.5f, null);
                });

                SingletonData<PopupManager>.Instance.ShowWindow(win);
                return;
            }

            if (cell.activityData.type == "story")
            {
                var win = new StoryWindow(cell.activityObject);

                SingletonData<PopupManager>.Instance.ShowWindow(win);
                return;
            }
        }

        private SelectActivityCellNode getCellNodeByData(ActivityObject activityObject)
        {
            // Returns the first cell holding this exact object, or null when none does.
            SelectActivityCellNode ret = null;

            foreach (var item in cellNodes)
            {
                if (item.activityObject == activityObject)
                {
                    ret = item;
                    break;
                }
            }

            return ret;
        }
    }
}
