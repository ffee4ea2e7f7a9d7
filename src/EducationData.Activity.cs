/*
 * Manages the activity slots: it keeps one ActivityObject for each activity at status 2 or above
 * and moves activities through unlock, begin, finish and claim. startActivity hooks the company
 * part's increaseTimeEvent and unlockCompanyOverEvent, then replays the unlock for the current
 * company right away. On each day tick the running activities advance, and finishActivityEvent
 * fires for each one that reports it is done. Every state change ends with saveActivity, which
 * queues the "activity" table.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public partial class EducationData
{
    public ActivityDataRoot activityDataRoot { get { return DataHandler<ActivityDataHandler>.Instance.dataRoot; } }
    /// <summary>
    /// Holds at most one object per ActivityData, because addActivityObject reuses an existing one;
    /// refreshActivity treats the list positions as slot indexes.
    /// </summary>
    public List<ActivityObject> unlockActivityObjs { get; private set; }

    public event Action<ActivityObject> lockActivityEvent;
    public event Action<ActivityObject> unlockActivityEvent;
    public event Action<ActivityObject> beginActivityEvent;
    public event Action<ActivityData> finishActivityEvent;
    public event Action<ActivityObject, CompanyData> claimActivityEvent;
    public event Action<ActivityData> viewActivityEvent;

    public void startActivity()
    {
        activityDataRoot.reloadEntry(storyDataRoot);
        unlockActivityObjs = new List<ActivityObject>();
        foreach (var item in activityDataRoot.dataList)
        {
            // Only activities at status 2 or above get an object at start; status-1 activities are
            // picked up later by refreshActivity.
            if (item.status >= 2)
            {
                var activityObject = addActivityObject(item);
                activityObject.reloadMatchIdol();
            }
        }
        increaseTimeEvent += activity_increaseTimeEvent;

        unlockCompanyOverEvent += activity_unlockCompanyOverEvent;
        // This direct call sets up the activities of a company that was already at UnlockOver when
        // the game loaded, without waiting for the event.
        activity_unlockCompanyOverEvent(currentCompanyData);
    }

    public void stopActivity()
    {
        unlockCompanyOverEvent -= activity_unlockCompanyOverEvent;
        increaseTimeEvent -= activity_increaseTimeEvent;

        // Clearing the events drops every outside subscriber, so listeners have to subscribe again
        // after the next startActivity.
        lockActivityEvent = null;
        unlockActivityEvent = null;
        beginActivityEvent = null;
        finishActivityEvent = null;
        claimActivityEvent = null;
        viewActivityEvent = null;
    }

    public void saveActivity()
    {
        addCacheData("activity");
    }

    ActivityObject addActivityObject(ActivityData activityData)
    {
        // Asking again for the same ActivityData returns the existing object, so start() runs only
        // once for it.
        var activityObject = unlockActivityObjs.Find(x => x.activityData == activityData);
        if (activityObject != null)
        {
            return activityObject;
        }

        activityObject = new ActivityObject();
        activityObject.mainNode = mainNode;
        activityObject.activityData = activityData;
        activityObject.start();
        unlockActivityObjs.Add(activityObject);
        return activityObject;
    }

    void activity_increaseTimeEvent()
    {
        foreach (var item in unlockActivityObjs)
        {
            // finishActivityEvent fires for each activity whose increaseTime returns true, and the
            // table is saved after every tick whether any activity finished or not.
            if (item.activityData.increaseTime(companyDataRoot))
            {
                finishActivityEvent?.Invoke(item.activityData);
            }
        }
        saveActivity();
    }

    void activity_unlockCompanyOverEvent(CompanyData companyData)
    {
        if (companyData.status != CompanyData.UnlockOver)
        {
            return;
        }

        // Skipped when activityDataRoot.company already equals this company's id, so the call from
        // startActivity and a later event for the same company do not reset the slots twice.
        if (activityDataRoot.company == companyData.id)
        {
            return;
        }
        activityDataRoot.unlockCompany(companyData.id);

        // Every object is offered to lockActivity, starting from the last one; refreshActivity
        // then refills as many slots as the new company allows.
        for (var i = unlockActivityObjs.Count; i > 0; i--)
        {
            var activityObject = unlockActivityObjs[i - 1];
            lockActivity(activityObject);
        }
        refreshActivity(companyData);
        saveActivity();
    }

    void lockActivity(ActivityObject activityObject)
    {
        // Activities marked lockByWindow are left unchanged, and so are all activities not at
        // status 2.
        if (activityObject.activityData.lockByWindow)
        {
            return;
        }

        if (activityObject.activityData.status != 2)
        {
            return;
        }
        activityObject.activityData.lockBack();
        lockActivityEvent?.Invoke(activityObject);
        saveActivity();
    }

    void unlockActivity(ActivityData activityData)
    {
        if (activityData.status != 1)
        {
            return;
        }
        // The config chooses the source of the id: "story" takes the current id of the story pool,
        // and "normal" takes the current id of the named activity pool. Any other type unlocks
        // nothing, but the object and unlockActivityEvent are still produced.
        var config = activityDataRoot.levelData.getCurrentPermute(activityDataRoot);
        if (config.type == "story")
        {
            var storyId = getStoryCurrentId(config.pool);
            activityData.unlock(null, storyDataRoot, storyId);
        }
        else if (config.type == "normal")
        {
            var activityId = activityDataRoot.pool.objectValue(config.pool).pool.getCurrentId();
            activityData.unlock(activityDataRoot, null, activityId);
        }

        var activityObject = addActivityObject(activityData);
        activityObject.reloadMatchIdol();
        unlockActivityEvent?.Invoke(activityObject);
        saveActivity();
    }

    public void viewActivity(ActivityData activityData)
    {
        activityData.view();
        viewActivityEvent?.Invoke(activityData);
        saveActivity();
    }

    public bool beginActivity(ActivityObject activityObject, List<IdolData> idolDatas)
    {
        // begin decides whether the team can start; when it returns false, no energy is spent and
        // no idol is set to work.
        var result = activityObject.activityData.begin(companyDataRoot, idolDatas);
        if (!result)
        {
            return result;
        }

        costEnergy(activityObject.activityData.entry.energy);
        foreach (var item in idolDatas)
        {
            workIdol(item);
        }

        beginActivityEvent?.Invoke(activityObject);
        saveActivity();
        return true;
    }

    public void claimActivity(ActivityObject activityObject)
    {
        if (activityObject.activityData.status != 4)
        {
            return;
        }

        // The company is captured before the claim, so the slots are refilled only if the claim
        // left the current company unchanged.
        var companyData = currentCompanyData;
        var activityData = activityObject.activityData;
        var isMatch = true;
        // For every requirement, the sum of that stat over all assigned idols must reach the
        // required value; one unmet requirement gives reward instead of allReward. For example, a
        // requirement of 100 with idols at 60 and 30 sums to 90, so reward is paid.
        foreach (var require in activityData.entry.require)
        {
            double total = 0;
            foreach (var item in activityData.idolId)
            {
                total += getIdolData(item).valueByKey(require.Key);
            }
            if (total < require.Value)
            {
                isMatch = false;
            }
        }
        // All assigned idols are released from work whether or not the requirements were met.
        foreach (var item in activityData.idolId)
        {
            var idolData = getIdolData(item);
            finishWorkIdol(idolData);
        }

        if (isMatch)
        {
            claimRewardList(activityData.entry.allReward);
        }
        else
        {
            claimRewardList(activityData.entry.reward);
        }

        activityData.claim();
        claimActivityEvent?.Invoke(activityObject, companyData);

        GuideDataHandler.PostNotification("GuideClaimActivityNotification", null, null);

        if (companyData.id == currentCompanyData.id)
        {
            refreshActivity(currentCompanyData);
        }
        saveActivity();
    }

    public void refreshActivity(CompanyData companyData)
    {
        // Each slot below the company's activity count is filled from the object at the same
        // position if that object is at status 1, or from the dataList entry at that index when no
        // object exists there. With 3 slots and 2 objects, slots 0 and 1 re-unlock their status-1
        // data and slot 2 unlocks entry 2.
        for (int i = 0, count = companyData.config.activity; i < count; i++)
        {
            if (unlockActivityObjs.Count > i)
            {
                var activityObject = unlockActivityObjs[i];
                if (activityObject.activityData.status == 1)
                {
                    unlockActivity(activityObject.activityData);
                }
            }
            else
            {
                var activityData = activityDataRoot.dataList.objectValue(i);
                unlockActivity(activityData);
            }
        }
        saveActivity();
    }
} 
