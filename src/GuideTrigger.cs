/*
 * Base guide trigger. Init binds it to a guide id, its config and that guide's data.
 * CheckCanOperation filters out the cases where the guide must not start, then calls CheckTrigger
 * to set Triggered and passes the guide data to GuideDataHandler.CheckGuideTrigger. Subclasses
 * override CheckTrigger with their conditions and ClearNotification to drop their subscriptions;
 * the base CheckTrigger always triggers.
 */
using UnityEngine;
using GameLib.NotificationCenter;
using DG.Tweening;

public class GuideTrigger
{
    public bool Triggered = false;
    
    public int Id;
    
    public GuideConfig GuideConfig;
    public GuideData GuideData;

    protected bool _isDestroyed = false;
    
    public void Init(GuideConfig guideConfig)
    {
        Id = guideConfig.Id;
        this.GuideConfig = guideConfig;
        GuideData = DataHandler<GuideDataHandler>.Instance.GetGuideInstanceData(guideConfig.Id);
        ResetTrigger();
    }

    public virtual void ResetTrigger()
    {
        Triggered = false;
    }

    public virtual void ClearUserData()
    {
        
    }
    
    public virtual bool GuideTriggered()
    {
        CheckTrigger();
        return Triggered;
    }
    
    /// <summary>
    /// Returns early after ClearGuideData (destroyed flag set, Id 0), when DontTriggerGuide is set,
    /// while any guide is running, or when this guide has no data or is already complete.
    /// </summary>
    public virtual void CheckCanOperation()
    {
        if (_isDestroyed)
        {
            return;
        }

        if (Id == 0)
        {
            return;
        }

        if (Global.Instance.DontTriggerGuide)
        {
            return;
        }

        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }

        if (GuideData == null)
        {
            return;
        }

        if (GuideData.Complete)
        {
            return;
        }
        
        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }

    /// <summary>
    /// Uses the same gates as CheckCanOperation, except that Global.Instance.DontTriggerGuide is
    /// not consulted.
    /// </summary>
    public virtual void CheckBattleCanOperation()
    {
        if (_isDestroyed)
        {
            return;
        }

        if (Id == 0)
        {
            return;
        }

        if (DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }

        if (GuideData == null)
        {
            return;
        }

        if (GuideData.Complete)
        {
            return;
        }
        CheckTrigger();
        DataHandler<GuideDataHandler>.Instance.CheckGuideTrigger(GuideData);
    }

    protected virtual void CheckTrigger()
    {
        Triggered = true;
    }

    public void ClearGuideData()
    {
        _isDestroyed = true;
        ClearNotification();
        // With Id at 0, both check methods return early from now on.
        Id = 0;
    }

    protected virtual void ClearNotification()
    {
    }
}
