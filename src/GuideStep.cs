/*
 * Base guide step. Init binds a step config to its guide and to that guide's data. Start
 * subscribes to the notifications that can finish the step and shows or hides the guide
 * background. Repeated UpdateStatus calls then walk Status through Start, Prepare, Process and
 * Complete. Completion is recorded through GuideDataHandler; it then either moves on through
 * GuideData.NextStep or, when the config asks, ends the guide. Every notification is registered
 * with the step as owner, so Stop removes them all at once.
 */
using GameLib.NotificationCenter;
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class GuideStep
{
    public const string GuideStepResourceNameAnything = "anything";

    public GuideConfig GuideConfig;
    public GuideStepConfig Config;

    public GuideData GuideData;

    /// <summary>
    /// True when the config names a completion notification; a null or empty name means there is
    /// none.
    /// </summary>
    public bool HadStepCompleteNotification
    {
        get
        {
            string name = Config.StepCompleteNotification;
            return !string.IsNullOrEmpty(name);
        }
    }

    public GuideStepStatus Status;
    
    /// <summary>
    /// Set by Stop and cleared by Start; while it is set, the list touch-effect helpers change
    /// nothing.
    /// </summary>
    protected bool _isDestroyed = false;

    public void Init(GuideStepConfig stepConfig, GuideConfig guideConfig)
    {
        Config = stepConfig;
        this.GuideConfig = guideConfig;
        this.GuideData = DataHandler<GuideDataHandler>.Instance.GetGuideInstanceData(guideConfig.Id);

        ResetStatus();
    }
    
    public virtual void Start()
    {
        if (!string.IsNullOrEmpty(Config.StepCompleteNotification))
        {
            // Each of these handlers goes through HandlerStepComplete, so a notification completes
            // the step only while it is the current step of the current guide.
            NotificationCenter.Default.Register(Config.StepCompleteNotification, this, (msg) =>
            {
                HandlerStepComplete();
            });
        }

        if (Config.StepCompleteByShowWindow && !string.IsNullOrEmpty(Config.ResourceName))
        {
            NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) =>
            {
                // Window notifications carry the window's resource name in UserInfo; only a match
                // with Config.ResourceName completes the step.
                var resourceName = msg.UserInfo.toString();
                if (resourceName == Config.ResourceName)
                {
                    HandlerStepComplete();
                }
            });
        }

        if (Config.StepCompleteByHideWindow && !string.IsNullOrEmpty(Config.ResourceName))
        {
            NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) =>
            {
                var resourceName = msg.UserInfo.toString();
                if (resourceName == Config.ResourceName)
                {
                    HandlerStepComplete();
                }
            });
        }
        
        _isDestroyed = false;
        Status = GuideStepStatus.Start;
        Global.Instance.GuideLayer.SetBackgroundVisible();
        if (Config.HadBackground)
        {
            // With a background, bgGuideNode fades to full opacity over 0.1 seconds; without one
            // it is made fully transparent at once.
            Global.Instance.GuideLayer?.bgGuideNode.createSequence()
                .Append(Global.Instance.GuideLayer?.bgGuideNode.fadeTo(1, 0.1f));
            
        } else if (Global.Instance.GuideLayer != null)
        {
            Global.Instance.GuideLayer.bgGuideNode.alpha = 0;
        }
    }

    public virtual void Stop()
    {
        _isDestroyed = true;
        NotificationCenter.Default.RemoveRegister(this);
        Status = GuideStepStatus.None;
    }

    public virtual void ResetStatus()
    {
        Status = GuideStepStatus.None;
    }

    public virtual void HandlerStepComplete()
    {
        if (IsGuidingStep())
        {
            StepComplete();
        }
    }

    public virtual void StepPrepare()
    {
        Status = GuideStepStatus.Prepare;
    }

    public virtual void StepProcess()
    {
        Status = GuideStepStatus.Process;
    }

    public virtual void StepComplete()
    {
        // A repeated completion is ignored, and without guide data nothing is recorded.
        if (Status == GuideStepStatus.Complete)
        {
            return;
        }

        if (GuideData == null)
        {
            return;
        }

        Status = GuideStepStatus.Complete;
        DataHandler<GuideDataHandler>.Instance.StepCompleteGuideDataById(GuideConfig.Id, Config.Id);
        
        // StepEnd calls Stop, which resets Status to None, so UpdateStatus never reaches StepIn
        // for this step.
        if(Config.NeedGuideEnd)
            StepEnd();
    }

    public virtual void StepEnd()
    {
        Stop();
        GuideData?.EndGuide();
    }

    public virtual void StepIn()
    {
        GuideData?.NextStep();
    }

    /// <summary>
    /// Each call moves one stage. Start calls StepPrepare, Prepare calls StepProcess, Process runs
    /// ProcessUpdateStatus on every call and Complete calls StepIn. None does nothing.
    /// </summary>
    public virtual void UpdateStatus()
    {
        if (Status == GuideStepStatus.Start)
        {
            StepPrepare();
        }
        else if (Status == GuideStepStatus.Prepare)
        {
            StepProcess();
        }
        else if (Status == GuideStepStatus.Process)
        {
            ProcessUpdateStatus();
        }
        else if (Status == GuideStepStatus.Complete)
        {
            StepIn();
        }
    }

    protected virtual void ProcessUpdateStatus()
    {
        
    }

    /// <summary>
    /// Both the step id and the guide id must match the handler's current guide, so a step with the
    /// same id in another guide is not taken as current. After ClearGuideData, GuideConfig is null
    /// and this returns false.
    /// </summary>
    public virtual bool IsGuidingStep()
    {
        if(!DataHandler<GuideDataHandler>.Instance.IsGuiding)
            return false;
        
        GuideData data = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
        if (data == null || data.GuideCurrentStep == null || this.GuideConfig == null)
            return false;

        return data.GuideCurrentStep.Config.Id == this.Config.Id &&
               data.GuideConfig.Id == this.GuideConfig.Id;
    }

    protected bool CheckListHadScrollPane(GList list)
    {
        return !_isDestroyed && list != null && list.scrollPane != null;
    }

    public virtual void ClearGuideData()
    {
        Stop();
        GuideConfig = null;
    }

    protected virtual void ForbiddenTouchEffect(GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            list.scrollPane.touchEffect = false;
        }
    }

    protected virtual void RestListTouchEffect(GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            list.scrollPane.touchEffect = true;
        }
    }
}
