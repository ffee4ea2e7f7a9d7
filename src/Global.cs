/*
 * Global is a lazily created singleton that owns a hidden, scene-persistent GameObject carrying a
 * GlobalController, and exposes public lifecycle methods (Start, Awake, Update, pause, focus,
 * destroy) for outside callers. The constructor and Awake capture the screen and root UI sizes.
 * The guide layer, locus animation node and network loading node are all sized from those values,
 * so Awake must run before they are created. Update drives guide step updates, back-key handling,
 * a once-per-second NTP time tick and the flush of merged notices. Floating notices, per-request
 * loading counts and a reference-counted multi-touch switch are also kept here as shared state.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using GameHTTP;
using UnityEngine;
using GameLib;
using GameLib.NotificationCenter;
using GameSDK;
using CommonUI;
using UnityEngine.SceneManagement;
using EducationUI;
using System.IO;
using Debug = UnityEngine.Debug;
using System.Timers;

/// <summary>
/// One queued notice: its text and a position given as a fraction of the root UI size, held until
/// UpdateFGUI merges the queue into one notice.
/// </summary>
public struct NoticeStruct
{
    public string text;
    public Vector2 pos;
}

public class Global
{
    public delegate void OnApplicationPauseDelegate(bool pauseStatus);
    public static event OnApplicationPauseDelegate OnPause = null;

    //revorder 鎖定分層
    public const int locusAnimationOrder = 100000;
    /// <summary>
    /// Sorting orders stack one above another: locus 100000, network loading 100001, maintenance
    /// 100002.
    /// </summary>
    public const int networkLoadingOrder = locusAnimationOrder + 1;
    public const int maintenanceOrder = networkLoadingOrder + 1;
    //公屏提示文本寬度
    static float NotificationInfoW = 1238f;
    public delegate void OnApplicationFocusDelegate(bool focusStatus);
    public static event OnApplicationFocusDelegate OnFocus = null;
    private string _avatarImagePath;
    public GlobalSceneType sceneType = GlobalSceneType.SceneTypeEdu;
    /// <summary>
    /// Design width-to-height ratio; the constructor compares CurrentScale against it to set
    /// isIpad.
    /// </summary>
    public float DesignScale = ScreenParams.Width / ScreenParams.Height;

    /// <summary>
    /// realtimeSinceStartup at the last focus gain (or Awake); focus loss subtracts it to get the
    /// online time sent to stats.
    /// </summary>
    private float lastOpenTime = 0f;
    /// <summary>
    /// NTP time recorded at the last pause.
    /// </summary>
    private int _onPauseTime;
    //当前场景分辨率
    public Vector2 ScreenWH;
    public Vector2 GRootWH;
    public bool isBang;
    public float CurrentScale;
    public bool isIpad;
    public float FullScreenSaScale;
    /// <summary>
    /// Notices queued with merge = true; UpdateFGUI empties this list each time it shows them.
    /// </summary>
    private List<NoticeStruct> _showNoticeStructs = new List<NoticeStruct>();
    public bool isChinaUser;

    private static Global _instance;
    private static readonly object syncRoot = new object();
    /// <summary>
    /// Creates the instance lazily under a lock; the lock covers only the null check and creation.
    /// Because the constructor also assigns _instance, an object built with new directly replaces
    /// the current instance too.
    /// </summary>
    public static Global Instance
    {
        get
        {
            lock (syncRoot)
            {
                if (_instance == null)
                {
                    _instance = new Global();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Runs the SDK initializations in a fixed sequence (channel SDKs, crash reporting,
    /// notification manager), with profiling logs between the steps.
    /// </summary>
    public void Start()
    {
        LogUtils.PropertyTestLog("Profile Global Start ");
        ChannelManager.Instance.InitAppsflyer();
        ChannelManager.Instance.InitOrActiviteAccountSDK();
        LogUtils.PropertyTestLog("Profile Global InitOrActiviteAccountSDK ");
        InitBuglySDK();
        LogUtils.PropertyTestLog("Profile Global InitBuglySDK ");
        LogUtils.PropertyTestLog("Profile Global CheckStatisticWithKey ");
        SingletonData<NotificationManager>.Instance.Awake();
        LogUtils.PropertyTestLog("Profile Global NotificationManager ");
    }

    /// <summary>
    /// Computes how much the root UI exceeds ScreenParams on each axis, counting only ratios above
    /// 1 and keeping the larger, so the result is at least 1. For example, GRootWH (1242, 2688)
    /// against 1080x1920 gives 1.15 and 1.4, and the result is 1.4. GRootWH must already be set by
    /// Awake.
    /// </summary>
    public void SetFullScreenSaScale()
    {
        LogUtils.Log("GRoot.inst.width " + GRoot.inst.width);
        LogUtils.Log("GRoot.inst.height " + GRoot.inst.height);

        float t_heightScale = 1;
        if (GRootWH.x > ScreenParams.Width)
        {
            t_heightScale = GRootWH.x / ScreenParams.Width;
        }

        float t_weightScale = 1;
        if (GRootWH.y > ScreenParams.Height)
        {
            t_weightScale = GRootWH.y / ScreenParams.Height;
        }

        FullScreenSaScale = Mathf.Max(t_heightScale, t_weightScale);

        LogUtils.Log("this.FullScreenSaScale " + FullScreenSaScale);
    }

    /// <summary>
    /// Sets debug mode by build type first, then the channel and app version, and only then
    /// initializes the agent and installs its exception handler.
    /// </summary>
    private void InitBuglySDK()
    {
        if (CommonConfig.IsProduction())
        {
            BuglyAgent.ConfigDebugMode(false); // disable debug mode.
        }
        else
        {
            BuglyAgent.ConfigDebugMode(true); // enable debug mode.
        }
        // config default channel and app version.
        BuglyAgent.ConfigDefault(CommonConfig.GetChannel(),
                                 Application.version, null, 0);

        // init with your appId.
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
    }

    /// <summary>
    /// Assigns _instance before anything else, so the _instance-qualified reads below refer to this
    /// object under construction.
    /// </summary>
    public Global()
    {
        _instance = this;
        gameObject = new GameObject("Global");
        gameObject.hideFlags = HideFlags.HideInHierarchy;
        gameObject.SetActive(true);
        // The GameObject is hidden from the hierarchy and survives scene loads, so the controller
        // attached to it lives as long as the app.
        GameObject.DontDestroyOnLoad(gameObject);
        if (CommonConfig.canShowFPS)
        {
            gameObject.AddComponent<FPSDisplay>();
        }
        _controller = gameObject.AddComponent<GlobalController>();

        // Uses the screen's pixel size. For 1080x2340, CurrentScale is about 0.46, so isBang is
        // true. For 1080x1920 it is 0.5625, which is above 0.56, so isBang is false.
        ScreenWH = new Vector2(Screen.width, Screen.height);
        CurrentScale = _instance.ScreenWH.x / _instance.ScreenWH.y;
        isIpad = _instance.CurrentScale > _instance.DesignScale;
        isBang = CurrentScale <= .56f;
        LogUtils.Log("_instance.isIpad " + _instance.isIpad);
        LogUtils.Log("_instance.isBang " + _instance.isBang);
    }

    /// <summary>
    /// The status from the previous call; it lets a resume be detected only when a pause really
    /// came before it.
    /// </summary>
    bool pauseStatus = false;
    /// <summary>
    /// Listeners are notified before any of the handling below runs.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        OnPause?.Invoke(pauseStatus);
        UnityEngine.Debug.Log(string.Format("OnApplicationPause:this.pauseStatus.{0},pauseStatus.{1}", this.pauseStatus, pauseStatus));

        if (pauseStatus)
        {
            LogUtils.Log("游戏暂停");
            _onPauseTime = NTPManager.Instance.time;
        }
        else
        {
            LogUtils.Log("游戏回复");
            // Only a real pause-to-resume transition triggers ReloadGame(false), which shows the
            // popup option rather than reloading the loading scene. The account SDK is
            // re-activated on every unpaused call.
            if (this.pauseStatus)
            {
                int t_resumeTime = NTPManager.Instance.time;
                int t_deltaTime = t_resumeTime - _onPauseTime;
                ReloadGame(false);
            }
            ChannelManager.Instance.InitOrActiviteAccountSDK();
        }


        this.pauseStatus = pauseStatus;
    }

    /// <summary>
    /// On focus loss, reports the seconds since the last focus gain. For example, a gain at 100 s
    /// and a loss at 160 s report 60. The report is skipped until user base data exists.
    /// </summary>
    public void OnApplicationFocus(bool focusStatus)
    {
        UnityEngine.Debug.Log(string.Format("OnApplicationFocus:focusStatus.{0}", focusStatus));
        OnFocus?.Invoke(focusStatus);

        if (!focusStatus)
        {
            //离开游戏 发送游戏在线时间
            float t_gameOnlineTime = Time.realtimeSinceStartup - lastOpenTime;
            if (t_gameOnlineTime > 0 && DataHandler<UserBaseDataHandler>.Instance.dataRoot != null)
            {
                StatManager.Instance.statAliveTime(DataHandler<UserBaseDataHandler>.Instance.dataRoot.userId, t_gameOnlineTime);
            }
        }
        else
        {
            lastOpenTime = Time.realtimeSinceStartup;
        }
    }

    public void OnApplicationQuit()
    {

    }

    /// <summary>
    /// true reloads through the loading scene; false only triggers the popup option.
    /// </summary>
    public void ReloadGame(bool reload)
    {
        if (reload)
        {
            SingletonData<PopupManager>.Instance.ReloadLoadingScene();
        }
        else
        {
            SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
        }
    }

    /// <summary>
    /// Captures the root UI size, locks portrait orientation, prepares the image cache folder and
    /// reads the device locale and time zone through Unity's Java bridge. It then subscribes to
    /// NetworkLoading messages and starts a fresh A/B test config.
    /// </summary>
    public void Awake()
    {
        LogUtils.PropertyTestLog("Profile Global Awake ");
        GRootWH = GRoot.inst.size;
        lastOpenTime = Time.realtimeSinceStartup;
        Screen.orientation = ScreenOrientation.Portrait;
        CreateAvatarDirectory();
        CommonConfig.Device = "ANDROID";
        using (AndroidJavaClass jc = new AndroidJavaClass("java.util.Locale"))
        {
            using (AndroidJavaObject javaLocale = jc.CallStatic<AndroidJavaObject>("getDefault"))
            {
                var mobileRegionString = javaLocale.Call<string>("getISO3Country");
                // MobileRegionJson changes only when a country code exists, and then holds a
                // one-element JSON list of that code.
                if (!string.IsNullOrEmpty(mobileRegionString))
                {
                    CommonConfig.MobileRegionJson = JsonParse.SerializeObject(new List<string> { mobileRegionString });
                }

                Debug.Log("默认语言代码: " + javaLocale.Call<string>("getLanguage"));
                Debug.Log("默认地区代码: " + javaLocale.Call<string>("getCountry"));
                Debug.Log("---------------------------------------");
                Debug.Log("默认语言描述: " + javaLocale.Call<string>("getDisplayLanguage"));
                Debug.Log("默认地区描述: " + javaLocale.Call<string>("getDisplayCountry"));
                Debug.Log("默认语言,地区描述: " + javaLocale.Call<string>("getDisplayName"));
                Debug.Log("---------------------------------------");
                Debug.Log("语言环境三字母缩写: " + javaLocale.Call<string>("getISO3Language"));
                Debug.Log("国家环境三字母缩写: " + javaLocale.Call<string>("getISO3Country"));
                Debug.Log("---------------------------------------");
            }
        }

        using (AndroidJavaClass jc = new AndroidJavaClass("java.util.TimeZone"))
        {
            using (var obj = jc.CallStatic<AndroidJavaObject>("getDefault"))
            {


                var timeOffset = obj.Call<int>("getRawOffset"); ;
                Debug.Log("current timeOffset = " + timeOffset);
                // getRawOffset is in milliseconds, and integer division truncates toward zero to
                // whole hours. For example, 19800000 ms (+5:30) becomes 5, and -12600000 ms
                // (-3:30) becomes -3.
                CommonConfig.TimeZone = timeOffset / (1000 * 60 * 60);

                var displayName = obj.Call<string>("getDisplayName");
                Debug.Log("current getDisplayName " + displayName);
            }
        }
        // Copies the flag's value at this moment; setting isChinaUser later does not reach
        // AdsConfig.
        AdsConfig.isChinaUser = this.isChinaUser;
        LogUtils.PropertyTestLog("Profile Global CommonConfig ");
        ConfigHandler<LocalizableDataHandler>.Instance.ReloadFairyLocalizable();
        LogUtils.PropertyTestLog("Profile Global ReloadFairyLocalizable ");
        Debug.LogFormat("time zone:{0}", CommonConfig.TimeZone);
        LogUtils.Log("mobileRegionJson:" + CommonConfig.MobileRegionJson);
        LogUtils.PropertyTestLog("Profile Global FacebookManager InitOrActivate ");
        LogUtils.PropertyTestLog("Profile Global InitializeNativeManifest ");
        // The observer is keyed on this object; OnDestroy removes it with the same key.
        GameLib.NotificationCenter.NotificationCenter.Default.Register("NetworkLoading", this, delegate (GameLib.NotificationCenter.NotificationMessage msg)
        {
            NetworkLoadingHandler(msg);
        });
        startAbtest();
    }
    public AbTestConfig abtest
    {
        get;
        private set;
    }

    /// <summary>
    /// Each call replaces abtest with a newly initialized config.
    /// </summary>
    public void startAbtest()
    {
        this.abtest = new AbTestConfig();
        this.abtest.initialize();
    }
    public void stopAbtest()
    {

    }

    public void OnDestroy()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("NetworkLoading", this);
    }

    /// <summary>
    /// Checks the active scene's build index. IsInEduScene instead reads the sceneType field, so
    /// the two checks can disagree.
    /// </summary>
    public bool IsEduScene()
    {
        return SceneManager.GetActiveScene().buildIndex == 2;
    }

    public bool IsInEduScene()
    {
        return sceneType == GlobalSceneType.SceneTypeEdu;
    }

    /// <summary>
    /// The path ends with a slash so SaveSharePrice can append a file name directly. A failed
    /// create is only logged, and the path is still kept.
    /// </summary>
    protected void CreateAvatarDirectory()
    {
        //头像保存目录
        _avatarImagePath = Application.persistentDataPath + "/ImageCache/";
        //如果当前目录不存在则创建
        if (!Directory.Exists(_avatarImagePath))
        {
            try
            {
                Directory.CreateDirectory(_avatarImagePath);
            }
            catch (Exception exception)
            {
                LogUtils.Log("创建头像文件夹失败  error " + exception);
            }
        }

    }

    /// <summary>
    /// Writes to the cache folder set by CreateAvatarDirectory, overwriting any file with the same
    /// name. The path is returned even when the write failed, so callers cannot tell success from
    /// the return value.
    /// </summary>
    public string SaveSharePrice(byte[] data, string name)
    {
        string t_sharePath = _avatarImagePath + name;
        try
        {
            File.WriteAllBytes(t_sharePath, data);
        }
        catch (Exception exception)
        {
            LogUtils.Log("保存分享图片失败 error " + exception);
        }

        return t_sharePath;
    }

    public GameObject gameObject;
    private GlobalController _controller;

    /// <summary>
    /// Runs once per frame in this order: guide status, back key, the one-second tick, then the
    /// merged-notice flush.
    /// </summary>
    public void Update()
    {
        UpdateGuideStatus();
        CheckQuit();
        UpdateBySecond();
        UpdateFGUI();
    }

    /// <summary>
    /// Seconds gathered toward the 0.1 s notice flush interval; time is added only while notices
    /// are queued.
    /// </summary>
    private float _currentDelay = 0f;
    /// <summary>
    /// Once at least 0.1 s has passed with notices queued, joins their texts with line breaks
    /// between them (queued "A" and "B" show as "A", newline, "B"). It then shows a single notice
    /// and clears the queue.
    /// </summary>
    private void UpdateFGUI()
    {
        if (_showNoticeStructs.Count == 0)
        {
            return;
        }

        _currentDelay += Time.deltaTime;
        if (_currentDelay < 0.1f)
        {
            return;
        }
        _currentDelay = 0f;

        string t_result = string.Empty;
        Vector2 pos = Vector2.zero;
        for (int i = 0; i < _showNoticeStructs.Count; i++)
        {
            NoticeStruct structInfo = _showNoticeStructs[i];
            t_result += structInfo.text;

            if (i == _showNoticeStructs.Count - 1)
            {
                break;
            }
            t_result += Environment.NewLine;
            pos = structInfo.pos;
        }

        playNoticeInformationNode(t_result, pos);
        _showNoticeStructs.Clear();
    }

    public void adapterIPhoneX()
    {
    }

    public void ModifiedLabelFontSize(GTextField label, int size)
    {
        TextFormat tf = label.textFormat;
        tf.size = size;
        label.textFormat = tf;
    }

    /// <summary>
    /// Set while a back-key close of the top window is in progress; the window's removed-from-stage
    /// callback clears it.
    /// </summary>
    private bool _quitflag = false;
    /// <summary>
    /// A back-key press is ignored while a close is pending, while the network loading node is
    /// visible, or before the common package is loaded. Otherwise it closes the top window if that
    /// window allows it. With no window open, it shows an exit confirmation whose OK calls
    /// quitApplication.
    /// </summary>
    void CheckQuit()
    {
        //Android上的返回键       
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_quitflag)
                return;
            LogUtils.Log("退出按钮");

            if (_loadingNode != null && _loadingNode.visible)
            {
                return;
            }
            if (!SingletonData<SettingManager>.Instance.hasCommonPackageLoaded) return;
            IPopupWindow top = SingletonData<PopupManager>.Instance.GetTopWindow();
            if (top != null)
            {
                if (top.CanQuit())
                {
                    _quitflag = true;
                    top.CloseWindowDoEvent(new OnRemovedFromStageEvent(delegate ()
                    {
                        _quitflag = false;
                    }));
                }
            }
            else
            {
                SimpleAlertWindow win = new SimpleAlertWindow(string.Empty, LocalizedUtils.StringForKey("Do you really want to exit the game?"), new AlertWindowOkEvent(quitApplication), null);
                SingletonData<PopupManager>.Instance.ShowWindow(win);
            }
        }
    }

    /// <summary>
    /// Success codes show nothing. Other codes map to a localized key built from their integer
    /// value, so a code of 12 looks up "ServerErrorKey12". The notice is shown centered.
    /// </summary>
    public void showNoticeInformationNodeByErrorCode(ServerErrorCode errorCode, bool merge = false)
    {
        if (errorCode == ServerErrorCode.success)
        {
            return;
        }
        string t_key = String.Format("ServerErrorKey{0}", ObjectConvert.toInt(errorCode, 0));

        showNoticeInformationNodeByString(LocalizedUtils.StringForKey(t_key), default(Vector2), merge);
    }

    /// <summary>
    /// merge = true queues the text for UpdateFGUI to batch; otherwise the notice shows at once.
    /// </summary>
    public void showNoticeInformationNodeByString(string title, Vector2 pos = default(Vector2), bool merge = false)
    {
        if (merge)
        {
            NoticeStruct structInfo;
            structInfo.text = title;
            structInfo.pos = pos;
            _showNoticeStructs.Add(structInfo);
        }
        else
        {
            playNoticeInformationNode(title, pos);
        }
    }

    /// <summary>
    /// A default pos centers the node. Any other pos is a fraction of the root size, so (0.5, 0.25)
    /// on 1080x1920 places it at (540, 480). Because (0,0) equals the default, it also centers. The
    /// label is first auto-sized on both axes to measure it; wider text is switched to a fixed
    /// width with auto height and re-set so it wraps. The node is removed when its animation
    /// finishes.
    /// </summary>
    public void playNoticeInformationNode(string title, Vector2 pos = default(Vector2))
    {
        NoticeInformationNode node = NoticeInformationNode.CreateInstance();
        GRoot.inst.AddChild(node);
        if (pos == default(Vector2))
        {
            node.Center();
        }
        else
        {
            node.xy = new Vector2(GRoot.inst.width * pos.x, GRoot.inst.height * pos.y);
        }
        node.infoNode.titleLabel.autoSize = AutoSizeType.Both;
        node.infoNode.titleLabel.text = title;
        node.playAni.invalidateBatchingEveryFrame = true;
        node.touchable = false;
        FairyGUIUtils.ChangeGraphicsLayer(node.displayObject, "30");

        //文本宽度不能大于1238
        if (node.infoNode.actualWidth > NotificationInfoW)
        {
            node.infoNode.titleLabel.autoSize = AutoSizeType.Height;
            node.infoNode.titleLabel.width = NotificationInfoW;
            node.infoNode.titleLabel.text = title;
        }
        node.SetSize(node.infoNode.actualWidth, node.infoNode.actualHeight);

        node.playAni.Play(() =>
        {
            if (node.parent.displayObject != null && node.displayObject != null)
            {
                GRoot.inst.RemoveChild(node, true);
            }
        });
    }

    /// <summary>
    /// Same layout as playNoticeInformationNode but always centered; onComplete runs after the
    /// animation ends and the node is removed.
    /// </summary>
    public void showNoticeInformationNodeByStringByEvent(string title, PlayCompleteCallback onComplete)
    {
        NoticeInformationNode node = NoticeInformationNode.CreateInstance();
        GRoot.inst.AddChild(node);
        node.Center();
        node.infoNode.titleLabel.autoSize = AutoSizeType.Both;
        node.infoNode.titleLabel.text = title;
        node.playAni.invalidateBatchingEveryFrame = true;
        node.touchable = false;
        FairyGUIUtils.ChangeGraphicsLayer(node.displayObject, "30");

        //文本宽度不能大于1238
        if (node.infoNode.actualWidth > NotificationInfoW)
        {
            node.infoNode.titleLabel.autoSize = AutoSizeType.Height;
            node.infoNode.titleLabel.width = NotificationInfoW;
            node.infoNode.titleLabel.text = title;
        }
        node.SetSize(node.infoNode.actualWidth, node.infoNode.actualHeight);

        node.playAni.Play(() =>
        {
            if (node.parent.displayObject != null && node.displayObject != null)
            {
                GRoot.inst.RemoveChild(node, true);
            }

            onComplete.Invoke();
        });
    }
    
   
    /// <summary>
    /// Places the text at 35% (top) or 80% of ScreenParams.Height; when isBang is set, these become
    /// 30% or 85%. For a height of 1920, top gives 672 normally and 576 with isBang. The label uses
    /// size 70 in a fixed 1350x600 box with no auto-sizing.
    /// </summary>
    public void showCheatNode(string title, bool top = true)
    {
        float h = ScreenParams.Height;
        float y = top ? h * .35f : h * .8f;
        if (Instance.isBang)
        {
            y = top ? h * .30f : h * .85f;
        }
        
        NoticeInformationNode node = NoticeInformationNode.CreateInstance();
        GRoot.inst.AddChild(node);
        node.xy = new Vector2(GRoot.inst.width / 2, y);
        TextFormat tf = node.infoNode.titleLabel.textFormat;
        tf.size = 70;
        node.infoNode.titleLabel.textFormat = tf;

        node.infoNode.titleLabel.text = title;
        node.playAni.invalidateBatchingEveryFrame = true;
        FairyGUIUtils.ChangeGraphicsLayer(node.displayObject, "30");


        node.infoNode.titleLabel.autoSize = AutoSizeType.None;
        node.infoNode.titleLabel.width = 1350;
        node.infoNode.titleLabel.height = 600;
        node.infoNode.titleLabel.text = title;
        node.SetSize(node.infoNode.actualWidth, node.infoNode.actualHeight);
        
        node.playAni.Play(() =>
        {
            if (node.parent.displayObject != null && node.displayObject != null)
            {
                GRoot.inst.RemoveChild(node, true);
            }
        });
    }

    //scene load and unload

    public void LoadNewScene(SceneName sceneIndex)
    {
        // Does nothing if the controller is missing, so no scene load happens.
        if (gameObject != null && _controller != null)
        {
            _controller.LoadNewScene(sceneIndex);
        }
    }

    public void UnloadUnusedAssets(Action callback)
    {
        // If the controller is missing, the callback is never invoked.
        if (gameObject != null && _controller != null)
        {
            _controller.UnloadUnusedAssets(callback);
        }
    }

    /// <summary>
    /// Sends a focus loss and a pause before quitting, so the online time is reported and the pause
    /// time is recorded.
    /// </summary>
    void quitApplication()
    {
        OnApplicationFocus(false);
        OnApplicationPause(true);
        Application.Quit();
    }

    #region GuideLogic

    private GuideUI.GuideNodeLayer _guideLayer;
    /// <summary>
    /// Any value other than DefaultControl suppresses guides; animations stay allowed under
    /// DefaultControl and Guide only.
    /// </summary>
    public GlobalControlType controlType = GlobalControlType.DefaultControl;
    public GuideUI.GuideNodeLayer GuideLayer
    {
        get { return _guideLayer; }
    }

    public bool DontTriggerGuide
    {
        get { return GlobalControlType.DefaultControl != controlType; }
    }

    public bool DontTriggerAnimation
    {
        get
        {
            return GlobalControlType.DefaultControl != controlType
                   && GlobalControlType.Guide != controlType;
        }
    }

    /// <summary>
    /// Creates the layer only once, sized to GRootWH on graphics layer "21". Every call then hides
    /// it, including when the layer already existed.
    /// </summary>
    public void CreateGuideLayerNode()
    {
        if (!HadGuideLayer())
        {
            _guideLayer = GuideUI.GuideNodeLayer.CreateInstance();
            GRoot.inst.AddChild(_guideLayer);
            _guideLayer.sortingOrder = ScreenParams.GuideLayerSortingOrder;
            Vector2 size = Global.Instance.GRootWH;
            _guideLayer.size = size;
            FairyGUIUtils.ChangeGraphicsLayer(_guideLayer.displayObject, "21");
        }
        HiddenGuideLayerNode();
    }

    public void HiddenGuideLayerNode()
    {
        if (HadGuideLayer())
        {
            _guideLayer.visible = false;
        }
    }

    /// <summary>
    /// Disposes the layer and clears the field so CreateGuideLayerNode can build a new one.
    /// </summary>
    public void RemoveGuideLayerNode()
    {
        if (HadGuideLayer())
        {
            GRoot.inst.RemoveChild(_guideLayer, true);
            _guideLayer = null;
        }
    }

    public bool HadGuideLayer()
    {
        return null != _guideLayer;
    }

    /// <summary>
    /// Call only after CreateGuideLayerNode; unlike SetTouchStatus, this method does not check for
    /// a missing layer.
    /// </summary>
    public void HideGesture()
    {
        _guideLayer.guideGesture.HadEffect = false;
        _guideLayer.guideGesture.HadGestures = false;
    }

    //设置引导框状态
    public void SetTouchStatus(GuideNodeLayerTouchStatus status)
    {
        if (null == _guideLayer)
        {
            return;
        }
        _guideLayer.TouchStatus = status;
    }

    public void UpdateGuideStatus()
    {
        // Called every frame from Update.
        DataHandler<GuideDataHandler>.Instance.UpdateGuideStepStatus();
    }

    #endregion
    #region LocusAnimation
    /// <summary>
    /// Count of outstanding NetworkLoading show requests, used by NetworkLoadingHandler.
    /// </summary>
    private int _showLoadingCount = 0;
    public LocusAnimationNode locusNode
    {
        get { return _locusNode; }
    }

    private LocusAnimationNode _locusNode;
    /// <summary>
    /// Builds the node once. When isBang is set, it is shortened by the top and bottom heights from
    /// ScreenParams and shifted down by the top height; otherwise it fills the screen.
    /// </summary>
    public void CreateLocusAnimationNode()
    {
        if (null == _locusNode)
        {
            _locusNode = UIPackage.CreateObject("CommonUI", "LocusAnimationNode") as LocusAnimationNode;
            GRoot.inst.AddChild(_locusNode);
            _locusNode.sortingOrder = Global.locusAnimationOrder;

            if (Global.Instance.isBang)
            {
                _locusNode.SetSize(GRoot.inst.width, GRoot.inst.height - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                _locusNode.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
            else
            {
                _locusNode.MakeFullScreen();
            }
            _locusNode.visible = true;
        }
    }

    public ObjectLocusNode SetLocusAnimation(Vector2 startPos, Vector2 endPos, ObjectConfig objectConfig, bool pivotAsAnchor, bool random, float scale = 1f, string locusName = null)
    {
        // Expects CreateLocusAnimationNode to have run, because the locus node is used without a
        // null check.
        ObjectNode objectNode = _locusNode.CreateObjectNode(startPos, objectConfig, pivotAsAnchor, scale);
        return _locusNode.CreateObjectLocusNode(objectNode, startPos, endPos, random, locusName);
    }

    public void CollectObjectAnimation(ObjectKeyCount product, Vector2 startPos, Vector2 size, bool isAdd = true, float scale = 1f, bool changePivot = true)
    {
        if (null == _locusNode)
        {
            return;
        }
        // Switching to the "stay" page happens before the income nodes are added; RemoveGetItemAni
        // later switches to "remove".
        _locusNode.status.selectedPage = "stay";

        //显示获得物数量节点
        _locusNode.CreateIncomeCountNode(product, 0, startPos, isAdd, scale, 0);
        _locusNode.CreateEffectPoolNode(startPos, size, scale, changePivot);
    }

    public void CollectObjectsAnimation(List<ObjectKeyCount> products, Vector2 startPos, Vector2 size, bool isAdd = true, float scale = 1f, int mantoId = 0)
    {
        if (null == _locusNode)
        {
            return;
        }
        _locusNode.status.selectedPage = "stay";
        // An empty list still switches the page to "stay" but creates no income or effect nodes.
        if (products.Count == 0)
        {
            return;
        }
        int index = 0;
        // Each product gets its own income node with an increasing index (0, 1, 2, and so on),
        // followed by one shared effect pool whose pivot change is always on.
        foreach (var product in products)
        {
            _locusNode.CreateIncomeCountNode(product, index, startPos, isAdd, scale,mantoId);
            index += 1;
        }
        _locusNode.CreateEffectPoolNode(startPos, size, scale, true);
    }

    public void RemoveGetItemAni()
    {
        if (null == _locusNode)
        {
            return;
        }
        _locusNode.status.selectedPage = "remove";
    }

    #endregion

    #region NetWorkLoading
    private NetworkLoadingUI.NetworkLoadingNode _loadingNode;

    /// <summary>
    /// Builds the node once, sized by UpdateLoadingNodeView and hidden until NetworkLoadingHandler
    /// shows it.
    /// </summary>
    public void CreateNetworkLoadingNode()
    {
        if (null == _loadingNode)
        {
            _loadingNode = UIPackage.CreateObject("NetworkLoadingUI", "NetworkLoadingNode") as NetworkLoadingUI.NetworkLoadingNode;
            GRoot.inst.AddChild(_loadingNode);
            _loadingNode.sortingOrder = Global.networkLoadingOrder;
            UpdateLoadingNodeView();
            _loadingNode.visible = false;
        }
    }

    /// <summary>
    /// Applies the same isBang inset as the locus node, using GRootWH; it can be called again to
    /// resize an existing node.
    /// </summary>
    public void UpdateLoadingNodeView()
    {
        if (_loadingNode != null)
        {
            var size = Global.Instance.GRootWH;
            if (Global.Instance.isBang)
            {
                _loadingNode.SetSize(size.x, size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                _loadingNode.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
            else
            {
                _loadingNode.size = size;
            }
        }
    }

    /// <summary>
    /// Each true message adds one and each false message subtracts one, and the node shows while
    /// the count is above 0. Two starts give 2; one finish leaves 1, so it stays shown; the second
    /// finish gives 0 and hides it. The count is kept even before the node exists.
    /// </summary>
    private void NetworkLoadingHandler(NotificationMessage msg)
    {
        if (ObjectConvert.toBool(msg.UserInfo, false))
        {
            _showLoadingCount += 1;
        }
        else
        {
            _showLoadingCount -= 1;
        }

        if (null == _loadingNode)
        {
            return;
        }
        _loadingNode.show = _showLoadingCount > 0;
    }
    #endregion

    #region Input Management
    private int _frameMaxTouchCount = 0;
    private int _multiTouchCount = 0;
    private bool _multiTouchEnabled = false;

    /// <summary>
    /// Works as a reference count: two increases and one decrease leave 1, so multi-touch stays
    /// enabled until the count drops to 0 or below.
    /// </summary>
    protected int multiTouchCount
    {
        get { return _multiTouchCount; }
        set
        {
            if (_multiTouchCount == value)
            {
                return;
            }
            _multiTouchCount = value;
            multiTouchEnabled = (_multiTouchCount > 0);
        }
    }

    protected bool multiTouchEnabled
    {
        get { return _multiTouchEnabled; }
        // Writes Input.multiTouchEnabled only when the value actually changes.
        set
        {
            if (_multiTouchEnabled == value)
            {
                return;
            }
            _multiTouchEnabled = value;
            Input.multiTouchEnabled = _multiTouchEnabled;
            Debug.LogWarning("Input.multiTouchEnabled: " + Input.multiTouchEnabled);
        }
    }

    /// <summary>
    /// Bypasses both setters to force the count to 0 and multi-touch off, whatever the earlier
    /// increases were.
    /// </summary>
    public void resetMultiTouch()
    {
        _multiTouchCount = 0;
        _multiTouchEnabled = false;
        Input.multiTouchEnabled = _multiTouchEnabled;
        Debug.LogWarning("resetMultiTouch");
    }

    public void increaseMultiTouchCount()
    {
        multiTouchCount++;
        Debug.LogWarning("increaseMultiTouchCount");
    }

    public void decreaseMultiTouchCount()
    {
        multiTouchCount--;
        Debug.LogWarning("decreaseMultiTouchCount");
    }

    private void updateTouch()
    {
        int touchCount = Input.touchCount;
        _frameMaxTouchCount = Mathf.Max(touchCount, _frameMaxTouchCount);
    }

    private void onFocusTouch(bool focusStatus)
    {
        if (focusStatus)
        {
            return;
        }
        int maxCount = _frameMaxTouchCount;
    }
    #endregion

    #region time manager

    /// <summary>
    /// Maps each time-driven object to the data handler that must save its cache when that object
    /// changes.
    /// </summary>
    private Dictionary<IUpdateTimeObject, IDataHandler> _updateTimeObjects = new Dictionary<IUpdateTimeObject, IDataHandler>();

    /// <summary>
    /// Registering the same object again replaces its handler rather than adding a second entry.
    /// </summary>
    public void addUpdateTime(IUpdateTimeObject o, IDataHandler dataHandler)
    {
        _updateTimeObjects[o] = dataHandler;
    }

    public void removeUpdateTime(IUpdateTimeObject o)
    {
        if (_updateTimeObjects.ContainsKey(o))
        {
            _updateTimeObjects.Remove(o);
        }
    }

    /// <summary>
    /// Reused each tick to collect the distinct handlers that need saving.
    /// </summary>
    private List<IDataHandler> _updateTimeDataHandlers = new List<IDataHandler>();
    public void UpdateBySecond()
    {
        var t_delta = Time.deltaTime;
        updateBy1s(t_delta);
    }

    private float _delay1 = 1f;
    private float _currentDelay1 = 0f;
    /// <summary>
    /// Accumulates frame time and runs once the total reaches 1 s, then resets to 0, so any
    /// overshoot is dropped (0.98 + 0.05 runs and the extra 0.03 is lost). With valid NTP time,
    /// each object receives the current time, and those that report a change mark their handler.
    /// Each marked handler then saves once, even if several objects share it. Without valid NTP
    /// time, the education node is advanced by 1 s instead.
    /// </summary>
    public void updateBy1s(float dt)
    {
        _currentDelay1 += dt;

        if (_currentDelay1 < _delay1)
        {
            return;
        }
        _currentDelay1 = 0f;

        //确认时间是否生效
        if (NTPManager.Instance.isEffective)
        {
            _updateTimeDataHandlers.Clear();
            var nowtime = NTPManager.Instance.time;

            // updateByNtpTime must not add or remove registrations, because changing a Dictionary
            // during foreach throws.
            foreach (var i in _updateTimeObjects)
            {
                if (i.Key.updateByNtpTime(nowtime))
                {
                    if (!_updateTimeDataHandlers.Contains(i.Value))
                    {
                        _updateTimeDataHandlers.Add(i.Value);
                    }
                }
            }
            if (_updateTimeDataHandlers.Count > 0)
            {
                foreach (var i in _updateTimeDataHandlers)
                {
                    i.SaveCacheData();
                }
            }
        }
        else
        {
            var eduNode = EducationNode.Instance;
            if (eduNode != null)
            {
                eduNode.ntpUpdate(_delay1);
            }
        }
    }


    private int _reloadTime = 60 * 60;

    #endregion

    #region ipinfo
    /// <summary>
    /// Fetches the JSON text from the configured URL and passes it to GetIpInfoHandler as a string.
    /// </summary>
    public void GetIpInfo()
    {
        WWWGetJsonTextHelper.LoadJsonText(CommonConfig.GetIPInfoURL, delegate (object obj)
        {
            string jsonString = ObjectConvert.toString(obj);
            GetIpInfoHandler(jsonString);
        });
    }

    private void GetIpInfoHandler(string jsonString)
    {
        LogUtils.Log("jsonString " + jsonString);
        // A missing or empty response is logged and then ignored.
        if (jsonString == null || jsonString == "")
        {
            return;
        }

        JsonParse.DeserializeObject<System.Collections.Generic.Dictionary<string, System.Object>>(jsonString);
    }

    #endregion
}
