/*
 * Drives one activity cell from its ActivityObject and the shared EducationData events. reload
 * rewires every subscription, fills the type, property and reward pages, and then sets status,
 * time bar and match state. Each status number 1 to 4 is bound to an action that picks the lock,
 * normal, working or finish page and handles the transitions. A FairyGUI timer advances statusObj
 * every frame while the cell is visible. onGObjectDestroy removes the data handlers and the timer,
 * so both must be released before the cell goes away.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
    public partial class SelectActivityCellNode : GButton
    {
        private void awake()
        {
            // The per-frame callback stays registered until onGObjectDestroy removes it.
            FairyGUI.Timers.inst.AddUpdate(update);

            statusObj = new StatusObject();
            statusObj.ignoreSameState = true;
            // Keys 1 to 4 match the activityData.status values that reloadStatus writes into
            // baseStatus.
            statusActions[1] = runLockAction;
            statusActions[2] = runUnlockAction;
            statusActions[3] = runStayAction;
            statusActions[4] = runClaimAction;

            // Reward cells are filled on demand by rewardItemRenderer, and numItems is set in
            // reload.
            aniNode.rewardList.itemRenderer = rewardItemRenderer;
        }

        private void onGObjectDestroy()
        {
            if (mainNode != null)
            {
                mainData.viewActivityEvent -= mainData_viewActivityEvent;
                mainData.lockActivityEvent -= mainData_lockActivityEvent;
                mainData.beginActivityEvent -= mainData_beginActivityEvent;
                mainData.increaseTimeEvent -= mainData_increaseTimeEvent;
                mainData.finishActivityEvent -= mainData_finishActivityEvent;
            }

            if (activityObject != null)
            {
                activityObject.changeMatchEvent -= reloadMatch;
                activityObject = null;
            }

            FairyGUI.Timers.inst.Remove(update);
        }

        // reload

        public void reload(EducationNode mainNode, ActivityObject activityObject)
        {
            // Detaches reloadMatch from the previous activity object so it no longer updates this
            // cell.
            if (this.activityObject != null)
            {
                this.activityObject.changeMatchEvent -= reloadMatch;
                this.activityObject = null;
            }

            this.mainNode = mainNode;

            this.activityObject = activityObject;

            // A cell whose activity has no entry (entryId equal to IC.NotFound) is hidden.
            this.visible = this.activityObject.activityData.entryId != IC.NotFound;

            // The handlers are always removed first, so repeated reloads never stack duplicates. A
            // hidden cell returns below before re-adding them and listens to nothing.
            mainData.viewActivityEvent -= mainData_viewActivityEvent;
            mainData.lockActivityEvent -= mainData_lockActivityEvent;
            mainData.beginActivityEvent -= mainData_beginActivityEvent;
            mainData.increaseTimeEvent -= mainData_increaseTimeEvent;
            mainData.finishActivityEvent -= mainData_finishActivityEvent;

            if (!this.visible)
            {
                return;
            }


            mainData.viewActivityEvent += mainData_viewActivityEvent;
            mainData.lockActivityEvent += mainData_lockActivityEvent;
            mainData.beginActivityEvent += mainData_beginActivityEvent;
            mainData.increaseTimeEvent += mainData_increaseTimeEvent;
            mainData.finishActivityEvent += mainData_finishActivityEvent;

            this.activityObject.changeMatchEvent += reloadMatch;

            // The type page is chosen by name, so the activity type string must equal a page name
            // of typePage.
            typePage.selectedPage = activityData.type;

            if (activityData.type == "normal")
            {
                aniNode.rewardList.numItems = activityData.entry.allReward.Count;

                aniNode.matchNode.reload(this.mainNode, this.activityObject);

                propertyPage.selectedPage = "none";
                // Each key overwrites the page, so it ends on the last key iterated, or stays
                // "none" when require is empty.
                foreach (var item in activityData.entry.require)
                {
                    propertyPage.selectedPage = item.Key;
                }

                specialPage.selectedPage = "normal";
                // A gem reward takes precedence over an extra reward; story and other types always
                // show "normal".
                if (activityData.entry.hasGemReward)
                {
                    specialPage.selectedPage = "gem";
                }
                else if (activityData.entry.hasExtraReward)
                {
                    specialPage.selectedPage = "property";
                }
            }
            else
            {
                specialPage.selectedPage = "normal";
            }

            // Setting the status first lets reloadTimeBar and the action pages agree on the same
            // activity state.
            reloadStatus();
            reloadTimeBar();

            reloadMatch();
        }

        // update

        private void update(object param)
        {
            // statusObj is only advanced while the cell is visible, using Unity's frame delta.
            if (visible)
            {
                float dt = Time.deltaTime;

                this.statusObj.update(dt);
            }
        }

        // working
        private void reloadMatch()
        {
            // Page 1 of the animation node's match controller marks the activity as matched.
            aniNode.matchPage.selectedIndex = activityObject.matched ? 1 : 0;
        }

        private void reloadStatus()
        {
            baseStatus = activityData.status;
        }

        private void reloadTimeBar()
        {
            // Only status 3, which the actions map to the "working" page, has a running timer to
            // show.
            if (activityData.status == 3)
            {
                var effectTime = activityData.entry.effectTime;
                var targetTime = activityData.targetTime - mainData.companyDataRoot.time;

                // The 1f factor makes the division floating point. With effectTime 10 and 4 days
                // left, the bar is (10 - 4) / 10 * 100 = 60 and the label shows "4天".
                aniNode.timeBar.value = (1f * (effectTime - targetTime) / effectTime) * 100;
                aniNode.timeBar.titleLabel.text = string.Format("{0}天", targetTime);
            }
        }

        private void rewardItemRenderer(int index, GObject obj)
        {
            // index is within range because reload sets numItems to allReward.Count.
            var keyCount = activityData.entry.allReward[index];

            (obj as ActivityRewardNode).reload(mainNode, keyCount);
        }

        /// <summary>
        /// Each action stops the running transitions and resets aniNode's scale to one, so every
        /// state starts from the same scale.
        /// </summary>
        private void runLockAction()
        {
            showAni.Stop();
            aniNode.scale = Vector2.one;
            page.selectedPage = "lock";
        }

        /// <summary>
        /// Only the unlock action plays showAni, after the normal page is set.
        /// </summary>
        private void runUnlockAction()
        {
            hideAni.Stop();
            aniNode.scale = Vector2.one;
            page.selectedPage = "normal";
            showAni.Play();
        }

        private void runStayAction()
        {
            showAni.Stop();
            hideAni.Stop();
            aniNode.scale = Vector2.one;
            page.selectedPage = "working";
        }

        private void runClaimAction()
        {
            showAni.Stop();
            hideAni.Stop();
            aniNode.scale = Vector2.one;
            page.selectedPage = "finish";
        }

        // event

        private void mainData_viewActivityEvent(ActivityData activityData)
        {
        }

        private void mainData_lockActivityEvent(ActivityObject activityObject)
        {
            // A reference comparison, so only events for this cell's own activity object refresh
            // it.
            if (this.activityObject == activityObject)
            {
                reloadStatus();
            }
        }

        /// <summary>
        /// Beginning an activity also refreshes the time bar, since the new status may be 3.
        /// </summary>
        private void mainData_beginActivityEvent(ActivityObject activityObject)
        {
            if (this.activityObject == activityObject)
            {
                reloadStatus();
                reloadTimeBar();
            }
        }

        /// <summary>
        /// A time tick refreshes the bar; reloadTimeBar itself does nothing unless the status is 3.
        /// </summary>
        private void mainData_increaseTimeEvent()
        {
            if (activityObject == null)
            {
                return;
            }

            reloadTimeBar();
        }

        private void mainData_finishActivityEvent(ActivityData activityData)
        {
            if (activityObject != null)
            {
                // Matched by ActivityData reference, because this event carries the data rather
                // than the ActivityObject.
                if (this.activityData == activityData)
                {
                    reloadStatus();
                }
            }
        }
    }
}
