/*
 * Base popup built on a FairyGUI Window. OnInit builds the content pane from PackageName and
 * ResourceName, sizes it for notched screens and locks input. DoShowAnimation plays the animation
 * chosen by windowAniType and ends in OnShown, which wires up the close buttons and unlocks input
 * and quitting. Closing runs CloseBtnEvent, then ClosePopupWindow, then Hide, the matching hide
 * animation and finally HideImmediately. Removal from the stage fires a one-shot callback,
 * notifies PopupManager and posts notifications, while the shared modal layer alpha and a global
 * multi-touch count are adjusted on open and restored on close.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using UnityEngine;
using LitJson;

/**
 *  页面类
 **/
public class PopupWindow<T> : Window, IPopupWindow where T : GComponent
{
    /// 打开动画的类型，所有弹窗中全部都用这个样式
    protected WindowAniType windowAniType;

    /// <summary>
    /// MCV-V视图，必须继承GComponent
    /// </summary>
    protected T _mainNode;
    /// <summary>
    /// Typed view of the content pane; it is null before OnInit, or when the created object is not
    /// a T.
    /// </summary>
    public T mainNode
    {
        get
        {
            return _mainNode;
        }
    }

    /// <summary>
    /// Untyped GComponent access to the same object as mainNode.
    /// </summary>
    public GComponent MainNode
    {
        get
        {
            return _mainNode;
        }
    }

    /// 判断backgroundAlph有无值
    public bool HasBackgroundAlphaChannel { get; set; }

    public string PackageName { get; set; }

    public string ResourceName { get; set; }

    /// <summary>
    /// Alpha given to the shared modal layer when this window opens, and reapplied from the window
    /// below when another window closes.
    /// </summary>
    private float _backgroundAlpha = 0.8f;
    public float BackgroundAlpha
    {
        get
        {
            return _backgroundAlpha;
        }
        set
        {
            _backgroundAlpha = value;
        }
    }
	
	/// 弹窗打开动画的执行时间
    public float DoShowAnimationTime;
    /// <summary>
    /// Sound passed to GameSoundManager.playSFX at the start of each show animation.
    /// </summary>
    protected string PopupWindowSFX;

    /// 是否检查并改写弹窗-  弹窗上限检测
    public bool CheckPopup = true;

    /// 是否需要检查屏幕是否是刘海屏
    public bool NeedCheckIsBang = true;
    
    /// 是否可以退出 - 禁用双击
    public bool CanAppQuit { get; set; }
    /// 是否禁止退出 - 成果单&&弹窗出现的时候不允许退出
    public bool ProhibitAppQuit { get; set; }
    /// 当前窗口正在显示
    public bool OnShowWindow { get; set; }

    /// 是否显示顶部资源
    public bool CanShowTopResource { get; set; }
    
    /// 关闭弹窗触发指引
    public bool ClosePopupTriggerGuide = true;
    /// 显示弹窗触发指引
    public bool OnShowPopupTriggerGuide = true;
    
    /// <summary>
    /// Holds at most one callback, because addRemovedFromStageEvent assigns rather than adds.
    /// </summary>
    public event OnRemovedFromStageEvent _removedFromStageEvent;

    /// <summary>
    /// When false, DoShowAnimation skips all tweens and calls OnShown at once.
    /// </summary>
    public bool HadPopupAni = true;

    public EducationUI.EducationNode educationNode;
    public EducationData educationData;

    /// <summary>
    /// educationData stays null when no EducationNode instance exists, so code using it should
    /// guard on educationNode as PauseWindow does.
    /// </summary>
    public PopupWindow()
    {
        educationNode = EducationUI.EducationNode.Instance;
        educationData = educationNode == null ? null : educationNode.mainData;
    }

    /// <summary>
    ///  做关闭弹窗过程中的回调 - OnRemovedFromStage的添加回调重写
    /// </summary>
    public void CheckDoRemovedFromStageEvent()
    {
        // The callback is invoked and then cleared, so it runs on the first removal only; a window
        // shown twice fires it once.
        if (_removedFromStageEvent != null)
        {
            _removedFromStageEvent();
            _removedFromStageEvent = null;
        }
    }

    /// <summary>
    /// 关闭弹窗并且做一次回调
    /// </summary>
    /// <param name="removedFromStageEvent">弹窗做专门耗时操作记录</param>
    public virtual void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
    {
        // The callback is registered before closing so it is already in place when the
        // stage-removal handler runs.
        addRemovedFromStageEvent(removedFromStageEvent);
        CloseBtnEvent();
    }

    /// <summary>
    /// 添加一个回调函数 - 对于没有加载的窗口 - 设置一个回调模块
    /// </summary>
    /// <param name="removedFromStageEvent"></param>
    public virtual void addRemovedFromStageEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
    {
        // This is a plain assignment, not +=, so a second call drops the first callback and
        // passing null clears it.
        _removedFromStageEvent = removedFromStageEvent;
    }

    /// <summary>
    /// 判断窗口按下返回键是否关闭
    /// </summary>
    public bool CanQuit()
    {
        // ProhibitAppQuit takes priority. OnInit sets it true and OnShown sets it false, so the
        // back key cannot close a window whose show animation is still running.
        if (ProhibitAppQuit)
            return false;
        else
            return CanAppQuit;
    }

    public override void Dispose()
    {
        educationNode = null;
        educationData = null;
        // Detaches the handler added in OnInit, so a disposed window no longer reacts to stage
        // removal.
        base.onRemovedFromStage.Remove(OnRemovedFromStageEvent);
        base.Dispose();
    }

    public virtual void OnRemovedFromStageEvent()
    {
        // The one-shot callback runs before any notification is posted.
        CheckDoRemovedFromStageEvent();

        NotificationCenter.Default.Post("PopupWindowWillHideNotification", null, ResourceName);
        if (CheckPopup) //为下次作准备，检测弹窗个数
        {
            // These PopupManager calls are skipped when CheckPopup is false; ClosePopupWindow sets
            // CheckPopup from its argument just before hiding, so a close can opt out of them.
            SingletonData<PopupManager>.Instance.TriggerAniOption();
            SingletonData<PopupManager>.Instance.CheckPopupOption(false);
            SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
        }
        if (ClosePopupTriggerGuide)
        {
            NotificationCenter.Default.Post("PopupWindowOnHideNotification", null, ResourceName);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        // Paired with increaseMultiTouchCount in HideImmediately, which runs once the window is
        // hidden.
        Global.Instance.decreaseMultiTouchCount();

        // The modal layer is shared by all windows, so its alpha follows whichever window opened
        // last.
        GRoot.inst.modalLayer.alpha = BackgroundAlpha;
        // Input stays disabled and quitting prohibited until OnShown, which covers the whole show
        // animation.
        touchable = false;
        CanAppQuit = true;
        ProhibitAppQuit = true;
        modal = true;
        base.onRemovedFromStage.Add(OnRemovedFromStageEvent);
        HasBackgroundAlphaChannel = true;
        // PackageName and ResourceName must already be set here, which in practice means in the
        // subclass constructor.
        contentPane = UIPackage.CreateObject(PackageName, ResourceName).asCom;
        OnShowWindow = false;

        // On notched screens the usable height leaves out the top and bottom insets; e.g. a root
        // height of 2000 with insets of 80 and 60 gives a height of 1860, placed 80 down.
        if (Global.Instance.isBang && NeedCheckIsBang)
        {
            GObject adapterNode = contentPane.GetChild("adapterNode");
            if (adapterNode != null)
            {
                // With an adapterNode child, the pane still covers the full root while only
                // adapterNode is shrunk and shifted.
                contentPane.size = Global.Instance.GRootWH;
                adapterNode.SetSize(Global.Instance.GRootWH.x, Global.Instance.GRootWH.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                adapterNode.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
            else
            {
                contentPane.SetSize(Global.Instance.GRootWH.x, Global.Instance.GRootWH.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                // Without an adapterNode child, the whole window is shrunk and moved down instead.
                xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
        }
        else
        {
            contentPane.size = Global.Instance.GRootWH;
        }

        // The as cast yields null if the pane is not a T, which leaves mainNode null.
        _mainNode = contentPane as T;
    }
	
	protected override void DoShowAnimation()
    {
        if (HadPopupAni)
        {
            // ShowAnimation passes OnShown to the tween as its completion callback.
            this.ShowAnimation(OnShown);
        }
        else
        {
            OnShown();
        }
    }
	
	protected virtual void ShowAnimation(TweenCallback callback)
    {
        GameSoundManager.playSFX(PopupWindowSFX, 1);
        // Any value other than Normal, Small or Middle falls through to the full-screen animation.
        if (windowAniType == WindowAniType.Normal)
        {
            this.NormalShowAnimation(callback);
        }
        else if (windowAniType == WindowAniType.Small)
        {
            this.SmallShowAnimation(callback);
        }
        else if (windowAniType == WindowAniType.Middle)
        {
            this.MiddleShowAnimation(callback);
        }
        else
        {
            this.FullShowAnimation(callback);
        }
    }
	
	/// <summary>
	/// Starts at scale 0.6 and alpha 0. Over 0.5/3, about 0.167 s, it grows to 1.05 while fading
	/// in, then settles to scale 1 over 0.125 s, so DoShowAnimationTime becomes about 0.292 s.
	/// </summary>
	protected virtual void NormalShowAnimation(TweenCallback callback)
    {
        this.SetPivot(0.5f, 0.5f);
        this.SetScale(0.6f, 0.6f);
        this.alpha = 0f;

        Sequence seq = FairyGUIAction.createSequence(this);
        seq.Append(GObjectConvert.scaleTo(this, new Vector2(1.05f, 1.05f), 0.5f / 3f))
            .Join(GObjectConvert.fadeTo(this, 1.0f, 0.5f / 3f))
            .Append(GObjectConvert.scaleTo(this, new Vector2(1, 1), 0.5f * 0.25f))
            .OnComplete(callback)
            .OnUpdate(delegate ()
            {
                // Batching is invalidated every frame because the scale and alpha are changing.
                InvalidateBatchingState();
            });
        DoShowAnimationTime = seq.Duration();
    }
    
    /// <summary>
    /// Uses the same tweens and timings as NormalShowAnimation.
    /// </summary>
    protected virtual void SmallShowAnimation(TweenCallback callback)
    {
        this.SetPivot(0.5f, 0.5f);
        this.SetScale(0.6f, 0.6f);
        this.alpha = 0f;

        Sequence seq = FairyGUIAction.createSequence(this);
        seq.Append(GObjectConvert.scaleTo(this, new Vector2(1.05f, 1.05f), 0.5f / 3f))
            .Join(GObjectConvert.fadeTo(this, 1.0f, 0.5f / 3f))
            .Append(GObjectConvert.scaleTo(this, new Vector2(1, 1), 0.5f * 0.25f))
            .OnComplete(callback)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
        DoShowAnimationTime = seq.Duration();
    }
    
    /// <summary>
    /// The window starts 800 units below its place at scale 0.35, with the modal layer transparent.
    /// After a 0.167 s delay it fades in, grows to 1.03 and rises to 140 above its place, all over
    /// 0.167 s. The sequence then waits 0.233 s, runs the hook and waits another 0.1 s. From 0.333
    /// s to 0.5 s it settles at scale 1 at its original y, which matches the fixed
    /// DoShowAnimationTime.
    /// </summary>
    protected virtual void MiddleShowAnimation(TweenCallback callback)
    {
        SetPivot(0.5f, 0.5f);
        SetScale(0.35f, 0.35f);
        float oldY = y;
        y = oldY + 800f;
        alpha = 0f;

        GRoot.inst.modalLayer.alpha = 0f;
        GRoot.inst.modalLayer.TweenFade(BackgroundAlpha, 0.5f / 3f).SetDelay(0.5f / 3f);

        TweenFade(1f, 0.5f / 3f).SetDelay(0.5f / 3f);
        TweenScale(new Vector2(1.03f, 1.03f), 0.5f / 3f).SetDelay(0.5f / 3f);
        TweenMoveY(oldY - 140f, 0.5f / 3f).SetDelay(0.5f / 3f);
        DG.Tweening.Sequence seq = FairyGUIAction.createSequence(this);
        seq.AppendInterval(0.23333333f);
        // The hook runs at 0.233 s, while the rise is still under way; subclasses override
        // MiddleShowAnimationHook to act at that moment.
        seq.AppendCallback(MiddleShowAnimationHook);
        seq.AppendInterval(0.1f);
        seq.Append(GObjectConvert.scaleTo(this, new Vector2(1f, 1f), 0.5f / 3f))
            .Join(GObjectConvert.moveYTo(this, oldY, 0.5f / 3f))
            .OnComplete(callback)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });

        DoShowAnimationTime = 0.5f;
    }
    
    protected virtual void MiddleShowAnimationHook()
    {

    }
    
    /// <summary>
    /// Uses the same tweens and timings as NormalShowAnimation.
    /// </summary>
    protected virtual void FullShowAnimation(TweenCallback callback)
    {
        this.SetPivot(0.5f, 0.5f);
        this.SetScale(0.6f, 0.6f);
        this.alpha = 0f;

        Sequence seq = FairyGUIAction.createSequence(this);
        seq.Append(GObjectConvert.scaleTo(this, new Vector2(1.05f, 1.05f), 0.5f / 3f))
            .Join(GObjectConvert.fadeTo(this, 1.0f, 0.5f / 3f))
            .Append(GObjectConvert.scaleTo(this, new Vector2(1, 1), 0.5f * 0.25f))
            .OnComplete(callback)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
        DoShowAnimationTime = seq.Duration();
    }

    /// <summary>
    /// FairyGUI's Hide calls this method, and each branch ends by calling HideImmediately once its
    /// tweens finish.
    /// </summary>
    protected override void DoHideAnimation()
    {
        if (windowAniType == WindowAniType.Normal)
        {
            this.NormalDoHideAnimation();
        }
        else if (windowAniType == WindowAniType.Small)
        {
            this.SmallDoHideAnimation();
        }
        else if (windowAniType == WindowAniType.Middle)
        {
            this.MiddleDoHideAnimation();
        }
        else
        {
            this.FullDoHideAnimation();
        }
    }
    
    protected virtual void NormalDoHideAnimation()
    {
        // Both Joins start at time zero, so the window shrinks to 0.6 and fades out together over
        // 0.125 s before HideImmediately runs.
        FairyGUIAction.createSequence(this).Join(GObjectConvert.scaleTo(this, new Vector2(0.6f, 0.6f), 0.5f * 0.25f)).Join(GObjectConvert.fadeTo(this, 0f, 0.5f * 0.25f)).AppendCallback(HideImmediately)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
    }
    
    protected virtual void SmallDoHideAnimation()
    {
        FairyGUIAction.createSequence(this).Join(GObjectConvert.scaleTo(this, new Vector2(0.6f, 0.6f), 0.5f * 0.25f)).Join(GObjectConvert.fadeTo(this, 0f, 0.5f * 0.25f)).AppendCallback(HideImmediately)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
    }
    
    /// <summary>
    /// Mirrors the middle show animation. Over about 0.167 s the window grows to 1.05 and rises
    /// 140. Then the window and the modal layer fade out while it shrinks to 0.35 and drops to 800
    /// below its starting point, and HideImmediately runs at about 0.333 s.
    /// </summary>
    protected virtual void MiddleDoHideAnimation()
    {
        // oldY is the y at the moment hiding starts, so the drop target is relative to wherever
        // the window sits then.
        float oldY = y;

        TweenScale(new Vector2(1.05f, 1.05f), 0.5f * 0.333f);
        TweenMoveY(oldY - 140f, 0.5f * 0.333f);

        Sequence seq = FairyGUIAction.createSequence(this);
        seq.AppendInterval(0.5f * 0.333f);
        seq.AppendCallback(delegate ()
        {
            GRoot.inst.modalLayer.TweenFade(0f, 0.5f * 0.333f);
            TweenFade(0f, 0.5f * 0.333f);
        });
        seq
            .Append(GObjectConvert.scaleTo(this, new Vector2(0.35f, 0.35f), 0.5f * 0.333f))
            .Join(GObjectConvert.moveYTo(this, oldY + 800f, 0.5f * 0.333f))
            .AppendCallback(HideImmediately)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
    }
    
    protected virtual void FullDoHideAnimation()
    {
        FairyGUIAction.createSequence(this).Join(GObjectConvert.scaleTo(this, new Vector2(0.6f, 0.6f), 0.5f * 0.25f)).Join(GObjectConvert.fadeTo(this, 0f, 0.5f * 0.25f)).AppendCallback(HideImmediately)
            .OnUpdate(delegate ()
            {
                InvalidateBatchingState();
            });
    }

    protected override void OnShown()
    {
        // Each name is looked up on the pane first and then inside adapterNode; CloseBtnEvent uses
        // the same lookup to detach the handlers.
        var keys = new string[] { "closeButton", "fullScreenCloseButton" };
        foreach (var key in keys)
        {
            var closeButton = contentPane.GetChild(key);
            if (closeButton != null)
            {
                closeButton.onClick.Add(CloseBtnEvent);
            }
            else
            {
                GComponent adapterNode = contentPane.GetChild("adapterNode")?.asCom;
                if (adapterNode != null)
                {
                    closeButton = adapterNode.GetChild(key);
                    if (closeButton != null)
                    {
                        closeButton.onClick.Add(CloseBtnEvent);
                    }
                }
            }
        }
        SingletonData<PopupManager>.Instance.CheckWindowOcclusionCulling();

        InvalidateBatchingState();
        if (OnShowPopupTriggerGuide)
        {
            NotificationCenter.Default.Post("PopupWindowOnShowNotification", null, ResourceName);
        }
        // Releases the quit prohibition and input lock that OnInit set.
        ProhibitAppQuit = false;
        OnShowWindow = true;
        touchable = true;
        // Shows or hides the top resource bar according to CanShowTopResource.
        reloadTopResource();
    }
    
    /// <summary>
    /// 当前窗口是否显示顶部资源
    /// </summary>
    public void reloadTopResource()
    {
        // Does nothing in either branch when no EducationNode instance exists.
        if (CanShowTopResource)
        {
            // 核心窗口显示顶部资源
            if (educationNode != null)
            {
                educationNode.showTopResource();
            }
        }
        else
        {
            //核心窗口隐藏顶部资源
            if (educationNode != null)
            {
                educationNode.hideTopResource();
            }
        }
    }

    protected override void OnHide()
    {
    }

    public virtual void CloseBtnEvent()
    {
        // Detaches the same handlers that OnShown added, found with the same lookup.
        var keys = new string[] { "closeButton", "fullScreenCloseButton" };
        foreach (var key in keys)
        {
            var closeButton = contentPane.GetChild(key);
            if (closeButton != null)
            {
                closeButton.onClick.Remove(CloseBtnEvent);
            }
            else
            {
                GComponent adapterNode = contentPane.GetChild("adapterNode")?.asCom;
                if (adapterNode != null)
                {
                    closeButton = adapterNode.GetChild(key);
                    if (closeButton != null)
                    {
                        closeButton.onClick.Remove(CloseBtnEvent);
                    }
                }
            }
        }
        // CheckPopup is passed through unchanged, so the removal handler keeps the window's own
        // setting.
        ClosePopupWindow(CheckPopup);
    }

    protected virtual void ClosePopupWindow(bool checkPopup = true)
    {
        // Hides only this window rather than the whole stack.
        ClosePopupWindow(false, checkPopup);
    }

    protected virtual void ClosePopupWindow(bool cleanStack, bool checkPopup = true)
    {
        SingletonData<PopupManager>.Instance.CheckWindowOcclusionCulling(this);
        CheckPopup = checkPopup;
        // The top resource bar is forced hidden before hiding. The window returned by
        // GetSecondWindow, if there is one, then reapplies its own modal alpha and top resource
        // state.
        CanShowTopResource = false;
        reloadTopResource();
        if (cleanStack)
        {
            // cleanStack hides every window through PopupManager instead of only this one.
            SingletonData<PopupManager>.Instance.HideAllWindow();
        }
        else
        {
            Hide();
        }
        IPopupWindow popupWindow = SingletonData<PopupManager>.Instance.GetSecondWindow();
        if (popupWindow != null)
        {
            GRoot.inst.modalLayer.alpha = popupWindow.BackgroundAlpha;
            popupWindow.reloadTopResource();
        }
    }

    public override void HideImmediately()
    {
        // Restores the count lowered in OnInit; PauseWindow runs its own step before calling this.
        Global.Instance.increaseMultiTouchCount();
        root.HideWindowImmediately(this);
    }
}
