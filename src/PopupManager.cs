/*
 * Keeps pending popup flags and animation flags in a singleton and, when the Education scene has
 * no window on top, opens at most one window per call to TriggerPopupOption. Other code sets flags
 * through AddPopupOption or AddAnimation, and AddURLScheme and AddNotificationId set them for
 * incoming links. TriggerPopupOption checks the flags in a fixed priority order. It clears each
 * flag as it handles it, and if no window opens it can post a back-home guide notification. The
 * remaining members work on the FairyGUI root: they show, hide, find and layer windows, and turn
 * server error codes into alert windows.
 */
using System;
using System.Collections.Generic;
using System.Web;
using DG.Tweening;
using FairyGUI;

using GameLib;

using UnityEngine;
using UnityEngine.SceneManagement;
using GameLib.NotificationCenter;
using Firebase.Analytics;

internal sealed class PopupManager : SingletonData<PopupManager>
{
    /// <summary>
    /// Set only by AddNotificationId, and only for positive ids; OnInit resets it to 0.
    /// </summary>
    private int _notificationId;
    /// <summary>
    /// Bit flags that are combined with | and tested with &amp;, so several popups can be pending
    /// at once; TriggerPopupOption clears each flag when it handles it.
    /// </summary>
    private PopupNodeOption _popOption;
    /// <summary>
    /// Separate bit flags for animations; only GuideUnlockSystem is read here.
    /// </summary>
    private AnimationOption _aniOption;

    /// <summary>
    /// Filled from the "action" query key by AddURLScheme; clearStartOption resets it to "open".
    /// </summary>
    public string startAction { get; private set; }
    public string startSource { get; private set; }
    public string backUrl { get; private set; }
    /// <summary>
    /// The dictionary passed to AddURLScheme, held by reference rather than copied.
    /// </summary>
    public Dictionary<string, string> queryString { get; private set; }

    /// <summary>
    /// Raised at the end of AddURLScheme, after the properties and the URLScheme flag are set, so
    /// handlers can read them.
    /// </summary>
    public event Action urlSchemeEvent;

    protected override void OnInit()
    {
        _popOption = PopupNodeOption.None;
        _aniOption = AnimationOption.None;

        _notificationId = 0;
    }

    /// <summary>
    /// Drops every pending popup and animation flag, but leaves _notificationId and the start
    /// properties as they are.
    /// </summary>
    public void clearOption()
    {
        _popOption = PopupNodeOption.None;
        _aniOption = AnimationOption.None;
    }

    public void clearStartOption()
    {
        startAction = "open";
        startSource = string.Empty;
    }

    #region PopupNodeOption

    private void BackHomeNotification(bool closePopupTriggerGuide = true)
    {
        if (closePopupTriggerGuide)
        {
            NotificationCenter.Default.Post("BackHomeGuideCheckNotification", null, null, false);
        }
    }

    public void CheckPopupOption(bool initGame = true)
    {
    }

    #endregion

    #region Notification

    public void AddNotificationId(int notificationId)
    {
        // Zero or negative ids are ignored, which keeps the previous id and flags.
        if (notificationId <= 0)
        {
            return;
        }

        _notificationId = notificationId;
        AddPopupOption(PopupNodeOption.NotificationLink);
    }

    private bool GotoNotificationLink()
    {
        // Clears the flag and returns false, so TriggerPopupOption goes on to the next option.
        RemovePopupOption(PopupNodeOption.NotificationLink);
        return false;
    }
    #endregion

    #region URLScheme

    public void AddURLScheme(Dictionary<string, string> param)
    {
        queryString = param;

        startAction = queryString.stringValue<string, string>("action", "accountLogin");
        startSource = queryString.stringValue<string, string>("source", string.Empty);
        // The back URL is percent-decoded, so "a%2Fb" becomes "a/b".
        backUrl = HttpUtility.UrlDecode(queryString.stringValue<string, string>("backurl", string.Empty));

        Debug.Log("BackUrl-----" + backUrl + " ------");
        // The flag is set before the event fires, so a handler that calls TriggerPopupOption sees
        // it.
        AddPopupOption(PopupNodeOption.URLScheme);

        // An event with no subscribers is null, and invoking it would throw.
        if (urlSchemeEvent != null)
        {
            urlSchemeEvent();
        }
    }

    private bool GotoURLScheme()
    {
        // Like GotoNotificationLink, this clears its flag and returns false, so the priority chain
        // continues.
        RemovePopupOption(PopupNodeOption.URLScheme);

        return false;
    }
    #endregion

    #region PopupOption

    public void TriggerPopupOption(bool closePopupTriggerGuide = true)
    {
        // Outside the Education scene the flags stay pending for a later call.
        if (SceneManager.GetActiveScene().buildIndex != (int)SceneName.Education)
        {
            return;
        }

        // Any open window defers every popup; the flags are kept until the screen is clear.
        if (GRoot.inst.GetTopWindow() != null)
        {
            return;
        }

        if (HadPopupOption(PopupNodeOption.URLScheme))
        {
            if (GotoURLScheme())
            {
                return;
            }
        }
        
        if (HadPopupOption(PopupNodeOption.NotificationLink))
        {
            if (GotoNotificationLink())
            {
                return;
            }
        }

        if (HadPopupOption(PopupNodeOption.UpgradeCompany))
        {
            // The flag is removed before the status check, so a company that is not in Unlock
            // status drops the request instead of retrying it.
            RemovePopupOption(PopupNodeOption.UpgradeCompany);
            CompanyData comp = EducationUI.EducationNode.Instance.mainData.currentCompanyData;
            // Only the Unlock status opens the upgrade window.
            if (comp != null && comp.status == CompanyData.Unlock)
            {
                CompanyUpgradeWindow wnd = new CompanyUpgradeWindow();
                PopupManager.Instance.ShowWindow(wnd);
                return;
            }
        }

        if (HadPopupOption(PopupNodeOption.JoinPrize))
        {
            RemovePopupOption(PopupNodeOption.JoinPrize);
            PrizeData data = EducationUI.EducationNode.Instance.mainData.curPrizeData;
            // Only the Stay status opens the prize window; the flag is already gone either way.
            if (data != null && data.status == PrizeStatus.Stay)
            {
                PrizeWindow wnd = new PrizeWindow(data);
                PopupManager.Instance.ShowWindow(wnd);
                return;
            }
        }

        if (HadPopupOption(PopupNodeOption.HireScout))
        {
            // Cleared even when no scout is selected; in that case the next option is tried.
            RemovePopupOption(PopupNodeOption.HireScout);

            ScoutData scout = EducationUI.EducationNode.Instance.mainData.getSelectScoutData();
            if (scout != null)
            {
                List<IdolData> resultIdolDatas = EducationUI.EducationNode.Instance.mainData.getSelectIdolByScoutData(scout);
                PickIdolWindow wnd = new PickIdolWindow(scout, resultIdolDatas);
                PopupManager.Instance.ShowWindow(wnd);
                return;
            }
        }
        
        // RateShow has no extra condition, so whenever its flag is set it opens a window and stops
        // the chain.
        if (HadPopupOption(PopupNodeOption.RateShow))
        {
            RemovePopupOption(PopupNodeOption.RateShow);

            RateWindow wnd = new RateWindow();
            PopupManager.Instance.ShowWindow(wnd);
            return;
        }
        
        // Reached only when no flagged window was opened on this call.
        BackHomeNotification(closePopupTriggerGuide);
    }

    #endregion

    public void CloseLoadingWindow()
    {
        PopupManager.Instance.CheckPopupOption();
    }

    public void AddPopupOption(PopupNodeOption popOption)
    {
        // For example, with URLScheme already set, adding RateShow leaves both pending.
        _popOption |= popOption;
    }

    public void RemovePopupOption(PopupNodeOption popOption)
    {
        // Clears only the given bits; removing a flag that is not set changes nothing.
        _popOption = _popOption & ~popOption;
    }

    public bool HadPopupOption(PopupNodeOption popOption)
    {
        // True if any of the given bits is set, so a combined mask matches when either flag is
        // pending.
        return (_popOption & popOption) != PopupNodeOption.None;
    }

    public void TriggerAniOption()
    {
        int index = SceneManager.GetActiveScene().buildIndex;
        // Only the Education scene runs the unlock guide; in other scenes the flag stays set.
        if (index == (int)SceneName.Education && HasAniOption(AnimationOption.GuideUnlockSystem))
        {
            // Checked on the next frame, once the windows and the guide of this moment have started.
            Timers.inst.Add(0, 1, TriggerGuideUnlockSystem);
        }
    }

    private void TriggerGuideUnlockSystem(object param)
    {
        // A system unlocked while a window or a guide was up gets its guide once both are gone.
        if (GRoot.inst.GetTopWindow() != null || DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return;
        }
        // The flag is cleared only when the guide is posted; if the check is blocked, another
        // TriggerAniOption call is needed.
        RemoveAnimation(AnimationOption.GuideUnlockSystem);
        GuideDataHandler.PostNotificationGuide(3, "Guide3CheckNotification");
    }

    public bool HasAniOption(AnimationOption option)
    {
        return (_aniOption & option) != AnimationOption.None;
    }

    public void AddAnimation(AnimationOption aniOption)
    {
        _aniOption |= aniOption;
    }

    public void RemoveAnimation(AnimationOption aniOption)
    {
        _aniOption = _aniOption & ~aniOption;
    }

    public void ReloadLoadingScene()
    {
        // Windows are hidden and flags cleared before loading, so no stale popup fires in the new
        // scene.
        HideAllWindow();
        clearOption();
        Global.Instance.LoadNewScene(SceneName.Loading);
    }

    public void ReloadLoadingScene(string scene)
    {
        // The name is stored before the transition opens; SettingManager.ReloadCurrentSceneData
        // reads it.
        SettingManager.Instance.currentSceneName = scene;
        ReloadTransitionScene(SceneName.Loading);
    }
    
    public void ReloadEducationScene(string scene)
    {
        SettingManager.Instance.currentSceneName = scene;
        ReloadTransitionScene(SceneName.Education);
    }

    public void ReloadTransitionScene(SceneName sceneName, int type = 0)
    {
        // The scene switch itself is left to the TransitionWindow.
        TransitionWindow wnd = new TransitionWindow(sceneName, type);
        PopupManager.Instance.ShowWindow(wnd);
    }

    public void ShowWindow(Window window)
    {
        window.Show();
    }

    public void ShowWindowAfter(Window window, Window cover)
    {
        GComponent container = GRoot.inst;
        // Puts the window at the cover's index, which pushes the cover up one place; for example,
        // with the cover at 4, the window takes 4 and the cover moves to 5.
        int coverIndex = container.GetChildIndex(cover);
        container.AddChildAt(window, coverIndex);
    }

    public T ShowWindow<T>() where T : Window, new()
    {
        T result = new T();
        result.Show();
        return result;
    }

    public void HideAllWindow(GObject exclude = null)
    {
        GComponent container = GRoot.inst;
        GObject[] gObjects = container.GetChildren();
        foreach (GObject gobject in gObjects)
        {
            Window wnd = gobject as Window;
            if (wnd != null)
            {
                if (wnd != exclude)
                {
                    // Windows are hidden at once, without their hide animation; exclude is
                    // compared by reference.
                    wnd.HideImmediately();
                }
            }
        }
    }

    /// <summary>
    /// Walks from the topmost child downward. The first live popup window is made visible and seeds
    /// needDark from its own HasBackgroundAlphaChannel. Each lower window stays visible only while
    /// it and every window above it have that flag. For example, with flags true, true, false from
    /// the top, the third window is hidden, and so is everything below it, because needDark stays
    /// false.
    /// </summary>
    public void CheckWindowOcclusionCulling(GObject exclude = null)
    {
        bool needDark = true;
        bool isFirstWindow = false;
        GComponent container = GRoot.inst;
        GObject[] gObjects = container.GetChildren();
        int count = gObjects.Length;
        // Counts down from the child count and indexes i - 1, so the last child, which is drawn on
        // top, is visited first.
        for (int i = count; i > 0; i--)
        {
            IPopupWindow wnd = gObjects[i - 1] as IPopupWindow;
            if (wnd == null)
            {
                continue;
            }
            if (wnd == exclude)
            {
                continue;
            }
            if (!isFirstWindow)
            {
                // Before the first window is found, a popup whose node is missing or disposed is
                // skipped and does not affect needDark.
                if (wnd.MainNode != null && wnd.MainNode.displayObject != null && !wnd.MainNode.displayObject.isDisposed)
                {
                    wnd.MainNode.visible = true;
                    needDark = wnd.HasBackgroundAlphaChannel;
                    isFirstWindow = true;
                }
            }
            else
            {
                needDark = needDark && wnd.HasBackgroundAlphaChannel;
                if (wnd.MainNode != null && wnd.MainNode.displayObject != null && !wnd.MainNode.displayObject.isDisposed)
                {
                    wnd.MainNode.visible = needDark;
                }
            }
        }
    }

    public IPopupWindow GetTopWindow()
    {
        // Returns null when the top window is not a Window or does not implement IPopupWindow.
        Window window = GRoot.inst.GetTopWindow() as Window;
        if (window == null)
        {
            return null;
        }
        return window as IPopupWindow;
    }

    public IPopupWindow GetSecondWindow()
    {
        int totalNum = GRoot.inst.numChildren;
        int windowCount = 0;
        try
        {
            // Counts Window children from the top and returns the second one; if its cast to
            // IPopupWindow throws, the catch leads to the null return.
            for (int i = totalNum - 1; i >= 0; --i)
            {
                GObject child = GRoot.inst.GetChildAt(i);
                if (child is Window)
                {
                    ++windowCount;
                    if (windowCount == 2)
                    {
                        return (IPopupWindow)child;
                    }
                }
            }
        }
        catch
        {
        }
        return null;
    }

    public bool CheckTopWindow(string resourceName)
    {
        IPopupWindow wnd = GetTopWindow();
        // False when there is no top popup window.
        return wnd != null && wnd.ResourceName == resourceName;
    }

    public IPopupWindow GetWindow(string resourceName)
    {
        GComponent container = GRoot.inst;
        GObject[] gObjects = container.GetChildren();
        foreach (GObject gobject in gObjects)
        {
            // Scans from the bottom of the display list and returns the first window with a
            // matching name.
            IPopupWindow wnd = gobject as IPopupWindow;
            if (wnd != null && wnd.ResourceName == resourceName)
            {
                return wnd;
            }
        }
        return null;
    }

    public void PostNotification(string content)
    {
    }

    public List<ObjectKeyCount> InsertKeyCountList = new List<ObjectKeyCount>();
    
    public static void ProcessErrorCode(ServerErrorCode errorCode, int costId = 0, CommonUI.AlertWindowOkEvent callback = null)
    {
        // lackCount stays 0 when costId is 0.
        double lackCount = 0;
        if (costId != 0)
        {
            lackCount = ConfigHandler<ObjectDataHandler>.Instance.GetFirstLackCount(costId);
        }

        ProcessErrorCodeForLackCount(errorCode, lackCount, callback);
    }
    
    public static void ProcessErrorCodeForLackCount(ServerErrorCode errorCode, double lackCount = 0, CommonUI.AlertWindowOkEvent callback = null)
    {
    }

    public static void NormalProcessErrorCode(ServerErrorCode errorCode)
    {
        // The lookup key is built from the integer value of the error code.
        string strMessage = LocalizedUtils.StringForKey("ServerErrorKey{0}".FormatWith((int)errorCode));
        CommonUI.SimpleAlertWindow alertWnd = new CommonUI.SimpleAlertWindow(string.Empty, strMessage);
        PopupManager.Instance.ShowWindow(alertWnd);
    }
}
