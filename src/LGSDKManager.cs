using UnityEngine;
using System;
using FenvaDex.Union;
using System.Collections.Generic;


public class LGSDKManager : MonoBehaviour
{
    public static LGSDKManager Instance { get; private set; }

    // Rewarded video event
    public static event Action<string, string> OnRewardedVideoCachedEvent;
    public static event Action<string, string> OnRewardedVideoLoadedEvent;
    public static event Action<string, string> OnRewardedVideoFailedEvent;
    public static event Action<string, string> OnRewardedVideoShownEvent;
    public static event Action<string, string> OnRewardedVideoClickedEvent;
    public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;
    public static event Action<string, string> OnRewardedVideoReceivedRewardEvent;
    public static event Action<string, string> OnRewardedVideoClosedEvent;
    public static event Action<string, string> OnViewRenderSuccEvent;
    public static event Action<string, int, string> OnViewRenderFailEvent;
    public static event Action<string, string> OnRewardVerifyFail;

    public static event Action<LGUser> OnAccountLoginSuccess;
    public static event Action<LGSDKBaseResult> OnAccountLoginFailed;
    public static event Action OnInitSuccess;

    public bool initialized { get; private set; }
    public string androidChannel { get; private set; }

    public static void InitManager()
    {
        var handler = typeof(LGSDKManager);
        var unionHandler = new GameObject("UnityLGSDKPlugin", handler).GetComponent<LGSDKManager>();

        if (Instance != unionHandler)
        {
            Debug.LogWarning("It looks like you have the " + handler.Name + " on a GameObject in your scene. Please remove the script from your scene.");
        }
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            gameObject.hideFlags = HideFlags.HideInHierarchy;

            startAd();
            startAccount();
        }
        else
        {
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            stopAd();
            stopAccount();
            Instance = null;
        }
    }

    void Start()
    {
        var appId = "YOUR_APP_ID";
        var channel = "jrtt";
        var debug = CommonConfig.IsDev();

        LightGameSDK.Init(new LightGameConfig.Builder()
                            .AppID(appId)
                            .AppName("爱豆经纪人_android")
                            .AppCompanyName("BrineFen Games")
                            .AppPrivacyTime(new PrivacyTime(2021, 1, 1), new PrivacyTime(2021, 1, 2))
                            .AppCompanyRegisterAddress("示例市示例区")
                            .Channel(channel)
                            .Debug(debug)
                            .LoginMode(LightGameConfig.LoginMode.SLIENT)
                            .ShowFailToast(false)
                            .EnableFloatBall(false)
                            .Build());

        LightGameSdkHelper.LightGameSDK.SetPrivacyPolicyCallback(new LGPrivacyPolicyCallback());
        androidChannel = channel;
#if UNITY_ANDROID
        LightGameSdkHelper.LightGameSDK.SetAntiAddictionGlobalCallback(new LGAntiAddiGlobalCallback());
#endif
        initialized = false;
        LightGameSdkHelper.LightGameSDK.AddSdkInitCallback(new SdkInitCallback());

        // apm
        ApmAgent.Init();
    }

    public void AccountOnLoginSuccess(LGUser user)
    {
        OnAccountLoginSuccess?.Invoke(user);
    }

    public void AccountOnLoginFailed(LGSDKBaseResult result)
    {
        OnAccountLoginFailed?.Invoke(result);
    }

    void Update()
    {
        updateVerify();
    }

    public void startAbTest()
    {
        var version = LGLogManager.GetAbSrvVersion();
        var srvVersion = LGLogManager.GetAbSrvVersion();
        var ssid = LGLogManager.GetSsid();

        Debug.LogWarningFormat("start abtest, version: {0}, srvVersion: {1}, ssid: {2}",
            version, srvVersion, ssid);

        var abtest = LGLogManager.GetAbConfig(
            "shuzhi", null);
        if (!string.IsNullOrEmpty(abtest))
        {
            Global.Instance.abtest.value = abtest;
        }

        Debug.LogWarning("startAbTest value: " + Global.Instance.abtest.value);

        initialized = true;
        OnInitSuccess?.Invoke();
    }

    class SdkInitCallback : ILGSdkInitCallback
    {
        public void OnInitSuccess()
        {
            Log.D("LightGameSdk init success");

            LightGameSDK.RequestPermissionIfNecessary();

            Instance.startAbTest();
        }

        public void OniOSSdkInitSuccess(string deviceID, string installID, string ssID, string userUniqueID)
        {
            Debug.LogWarningFormat(
                "deviceID: {0}, installID: {1}, ssID: {2}, userUniqueID: {3}",
                deviceID, installID, ssID, userUniqueID);

            LightGameSdkHelper.LightGameSDK.RequireIDFA(new LGIDFARequireCallback());
        }
    }

    class LGIDFARequireCallback : ILGIDFARequireCallback
    {
        public void OnResult(bool hasAuthorized)
        {
            Debug.LogWarning("OnResult: " + hasAuthorized);
            LGSDKManager.Instance.startAbTest();
        }
    }

    class LGPrivacyPolicyCallback : ILGPrivacyPolicyCallback
    {
        public string[] onUserAgree()
        {
            Debug.Log("onUserAgree");
            return new string[]{ 
                "android.permission.READ_PHONE_STATE",
                "android.permission.WRITE_EXTERNAL_STORAGE",
                "android.permission.READ_EXTERNAL_STORAGE",
                "android.permission.ACCESS_COARSE_LOCATION",
                "android.permission.ACCESS_FINE_LOCATION"
            };
        }
    }

    /* Rewarded video ad */
    public FenvaDex.Union.AbsMediationAdService mediationAdService
    {
        get
        {
            return LightGameSDK.GetMediationAdService();
        }
    }

    public static string UserId = "stickfight";
    public CertWindowType popupCertWindowType;
    public int popupRemainTime;
    public CertWindowType handlerCertWindowType;
    public bool verifyPaused;


    public Dictionary<string, AbsMediationRewardVideoAd> rewardAds;
    public AdsStatus status { get; private set; }
    public string adSlot { get; private set; }
    public bool playSuccess { get; private set; }

    public void startAd()
    {
        rewardAds = new Dictionary<string, AbsMediationRewardVideoAd>();

        adSlot = null;

        /* Load listener*/
        AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdLoad = onRewardAdLoad;
        AbsMediationAdService.Mediation_RewardVideoAd_OnError = onRewardAdError;
        AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdCached = onRewardAdCached;

        /* Interaction listener*/
        RegisterRewardVideoAdInteractionListener();
    }

    public void stopAd()
    {
        TimerManager.Instance.Remove(requestAdTimeout);
    }

    void requestAdTimeout(object param)
    {
        RewardedVideoFailed(adSlot);
    }

    public void RewardedVideoLoaded(string adSlot, AbsMediationRewardVideoAd ad)
    {
        if (ad == null)
        {
            Debug.LogError("RewardedVideoLoaded is null");
            RewardedVideoFailed(this.adSlot);
            return;
        }

        Debug.Log("RewardedVideoLoaded: " + this.adSlot);

        onReceiveRewardedVideo(this.adSlot, ad);

        status = AdsStatus.Success;

        RewardedVideoLoadedEvent(adSlot, "loaded");

        TimerManager.Instance.Remove(requestAdTimeout);

        StatManager.Instance.gt_ad_send(this.adSlot, "20000");
    }

    public void RewardedVideoFailed(string adSlot)
    {
        status = AdsStatus.Failed;
        RewardedVideoFailedEvent(adSlot, "loadfailed");

        TimerManager.Instance.Remove(requestAdTimeout);
    }

    bool onHasAdAvailable(string adSlot)
    {
        AbsMediationRewardVideoAd ad = rewardAds.objectValue(adSlot, null);

        return ad != null;
    }

    void onRequestRewardedVideo(string adSlot)
    {
        if (status == AdsStatus.Request)
        {
            RewardedVideoFailedEvent(adSlot, "loadfailed");
            return;
        }

        this.adSlot = adSlot;

        var config = new LGMediationRewardVideoAdDTO();
        config.android_AdId = adSlot;
        config.videoPlayOrientation = 2;
        config.isExpressAd = false;
        config.userID = UserId;
        config.rewardName = "resourceGem";
        config.rewardAmount = 5;
        config.mediaExtra = "media_extra";
        mediationAdService.LoadRewardVideoAd(config);

        StatManager.Instance.gt_ad_request(adSlot);

        TimerManager.Instance.Add(60, 1, requestAdTimeout);

        status = AdsStatus.Request;

        Debug.Log("OnRewardVideoAd onRequestRewardedVideo: " + adSlot);
    }

    void onShowRewardedVideo(string adSlot, string adScene)
    {
        AbsMediationRewardVideoAd ad = rewardAds.objectValue(adSlot, null);

        if (ad == null)
        {
            Debug.Log("OnRewardVideoAd onShowRewardedVideo no ads: " + adSlot);
            return;
        }

        this.adSlot = adSlot;
        playSuccess = false;

        Debug.Log("头条广告日志 adScene " + adScene);

        ad.showRewardVideoAd();
        
        Debug.Log("OnRewardVideoAd onShowRewardedVideo: " + adSlot);
    }

    void onReceiveRewardedVideo(string adSlot, AbsMediationRewardVideoAd rewardVideo)
    {
        AbsMediationRewardVideoAd oldRewardVideo = null;
        if (rewardAds.TryGetValue(adSlot, out oldRewardVideo))
        {
            onDisposeRewardedVideo(adSlot);
        }
        rewardAds[adSlot] = rewardVideo;
    }

    public void onDisposeRewardedVideo(string adSlot)
    {
        AbsMediationRewardVideoAd ad = rewardAds.objectValue(adSlot, null);

        if (ad == null) return;

        Debug.Log("OnRewardVideoAd onDisposeRewardedVideo: " + adSlot);

        rewardAds.Remove(adSlot);
    }

    public bool HasAdAvailable(string adSlot)
    {
        return onHasAdAvailable(adSlot);
    }

    public void RequestRewardedVideo(string adSlot)
    {
        onRequestRewardedVideo(adSlot);
    }

    public void ShowRewardedVideo(string adSlot, string adScene)
    {
        onShowRewardedVideo(adSlot, adScene);
    }

    public void RewardedVideoCachedEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoCachedEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoLoadedEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoLoadedEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoFailedEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoFailedEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoFailedToPlayEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoFailedToPlayEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoReceivedRewardEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoReceivedRewardEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoShownEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoShownEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoClosedEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoClosedEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoClickedEvent(string adSlot, string argsJson)
    {
        OnRewardedVideoClickedEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoOnViewRenderSuccEvent(string adSlot, string argsJson)
    {
        OnViewRenderSuccEvent?.Invoke(adSlot, argsJson);
    }

    public void RewardedVideoOnViewRenderFailEvent(string adSlot, int code, string message)
    {
        OnViewRenderFailEvent?.Invoke(adSlot, code, message);
    }

    public void RewardedVideoOnRewardVerifyFail(string adSlot, string argsJson)
    {
        OnRewardVerifyFail?.Invoke(adSlot, argsJson);
    }

    #region 防沉迷回调

    public void getAntiAddictionInfo(string s)
    {
        Debug.LogFormat("example getAntiAddictionInfo:{0}", s);

        var info = JsonUtility.FromJson<AntiaddictionInfo>(s);
        Debug.Log("example antiaddictionInfo:limitType~" + info.limitType + "canPlayTime~" + info.canPlayTime);

        if (info.limitType == LGAntiAddictionLimitType.LGAntiAddictionLimitTypeTimeUsed)
        {
            Debug.Log("example antiaddictionInfo:今日游戏时间用尽");
            AntiAddictionTimeUsed();
        }
        else if (info.limitType == LGAntiAddictionLimitType.LGAntiAddictionLimitTypeInLimitDuration)
        {
            Debug.Log("example antiaddictionInfo:现在是未成年人限制时间段");
            AntiAddictionInLimitDuration();
        }
        else if (info.limitType == LGAntiAddictionLimitType.LGAntiAddictionLimitTypeGuestRecreate)
        {
            Debug.Log("example antiaddictionInfo:15天内游客不得重复体验");
            AntiAddictionGuestRecreate();
        }
        else if (info.limitType == LGAntiAddictionLimitType.LGAntiAddictionLimitTypeGuestExperenceTimeUsed)
        {
            Debug.Log("example antiaddictionInfo:游客体验时长用尽");
            AntiAddictionGuestExperenceTimeUsed();
        } 
        else if (info.limitType == LGAntiAddictionLimitType.LGAntiAddictionLimitTypePreReminder)
        {
            Debug.Log("example antiaddictionInfo PreReminder:游戏时长还剩" + info.canPlayTime + "min");
            AntiAddictionPreReminder(info.canPlayTime);
        }
    }

    // LGAntiAddictionLimitTypeTimeUsed         ----> 时间用尽了
    public void AntiAddictionTimeUsed()
    {
        popupCertWindowType = CertWindowType.QuitByTimeUsed;
    }

    // LGAntiAddictionLimitTypeInLimitDuration  ----> 现在未成年限制时间段
    public void AntiAddictionInLimitDuration()
    {
        popupCertWindowType = CertWindowType.QuitByInLimitDuration;
    }

    // LGAntiAddictionLimitTypeGuestRecreate    ----> 15 天内游客不得重复体验
    public void AntiAddictionGuestRecreate()
    {
        popupCertWindowType = CertWindowType.QuitByGuestRecreate;
    }

    // LGAntiAddictionLimitTypeGuestExperenceTimeUsed ----> 游客体验时长用尽
    public void AntiAddictionGuestExperenceTimeUsed()
    {
        popupCertWindowType = CertWindowType.QuitByGuestExperenceTimeUsed;
    }

    // LGAntiAddictionLimitTypePreReminder            ----> 游戏时长要用完了提示
    public void AntiAddictionPreReminder(int canPlayTime)
    {
    }
    #endregion

    /* Rewarded video ad interaction listener*/
    void RegisterRewardVideoAdInteractionListener()
    {
#if UNITY_ANDROID
        AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdShow_Interaction = onRewardAdShow;
        AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdClosed_Interaction = onRewardAdClosed;
        AbsMediationRewardVideoAd.MediationRewardAd_OnVideoError_Interaction = onVideoError;
        AbsMediationRewardVideoAd.MediationRewardAd_OnRewardVerify_Interaction = onRewardVerify;

        AbsMediationRewardVideoAd.MediationRewardAd_OnRewardClick_Interaction = Android_onRewardClick;
        AbsMediationRewardVideoAd.Android_MediationRewardAd_onSkippedVideo_Interaction = Android_onSkippedVideo;
        AbsMediationRewardVideoAd.Android_MediationRewardAd_OnVideoComplete_Interaction = Android_onVideoComplete;
#endif
    }

    void onRewardAdLoad(AbsMediationRewardVideoAd ad)
    {
        Debug.Log("onRewardAdLoad: " + adSlot);
        RewardedVideoLoaded(adSlot, ad);
    }

    void onRewardAdCached(AbsMediationRewardVideoAd ad)
    {
        Debug.Log("OnRewardVideoAdCached: " + adSlot);
        RewardedVideoCachedEvent(adSlot, "cached");
    }

    void onRewardAdError(int code, string message)
    {
        Debug.LogWarning("OnRewardVideoAdError: " + message + ", code:" + code + " adSlot: " + adSlot);

        RewardedVideoFailed(adSlot);

        StatManager.Instance.gt_ad_send(adSlot, code.ToString());
    }

    void onRewardAdShow()
    {
        Debug.Log("OnRewardVideoAd show: " + adSlot);

        RewardedVideoShownEvent(adSlot, "shown");
    }

    void onRewardAdClosed()
    {
        Debug.Log("OnRewardVideoAd close: " + adSlot);

        if (playSuccess)
        {
            playSuccess = false;
            RewardedVideoReceivedRewardEvent(adSlot, "rewarded");
        }

        onDisposeRewardedVideo(adSlot);
        
        RewardedVideoClosedEvent(adSlot, "closed");
    }

    void onVideoError()
    {
        Debug.LogWarning("onVideoError: adSlot: " + adSlot);

        RewardedVideoFailedToPlayEvent(adSlot, "failedToPlay");
    }

    void onRewardVerify(bool valid, float amount, string reward)
    {
        playSuccess = true;
    }

    void Android_onRewardClick()
    {
        Debug.Log("OnRewardVideoAd bar click: " + adSlot);

        RewardedVideoClickedEvent(adSlot, "click");
    }

    void Android_onSkippedVideo()
    {
    }

    void Android_onVideoComplete()
    {
        Debug.Log("OnRewardVideoAd complete: " + adSlot);

        playSuccess = true;
    }

    public void startAccount()
    {
        LightGameSdkHelper.LightGameSDK.GetAccountService().InitListener();

        LGAbsAccountService.Login_Success_Callback = LoginSuccessCallback;
        LGAbsAccountService.Login_Fail_Callback = LoginFailCallback;
    }

    public void stopAccount()
    {
    }

    void LoginSuccessCallback(LGUser user, LGApiLoginType type)
    {
        Debug.Log("login onSuc:" + user.NickName + "," + user.OpenID + "," + user.Avatar + "," + user.Mobile + "," + user.LoginType + "," + user.IsLogin + " type: " + type);
        AccountOnLoginSuccess(user);
    }

    void LoginFailCallback(LGSDKBaseResult result, LGApiLoginType type)
    {
        Debug.Log("login OnFail:" + result.Errno + ",errmsg:" + result.ErrMsg + " type:" + type);
        AccountOnLoginFailed(result);
    }

    //普通登录
    public void NormalLogin()
    {
        Debug.Log("LGSDKManager NormalLogin");
        LightGameSDK.NormalLogin();
    }

    //游客账户切换正常账号
    public void SwitchAccount()
    {
        Debug.Log("LGSDKManager SwitchAccount");
        LightGameSDK.SwitchAccount();
    }

    //游客账号注册
    public void VisitorAccountBind()
    {
        Debug.Log("LGSDKManager VisitorAccountBind");
        LightGameSDK.VisitorBindAccount();
    }

    //是否是游客账号
    public bool IsVisitor()
    {
        bool isVisitor = LightGameSDK.IsVisitor();
        Debug.Log($"isVisitor:{isVisitor}");
        return isVisitor;
    }

    #region realNameVerification
    private List<RealNameVerifiedActionObject> _realNameVerifiedActionObjects = new List<RealNameVerifiedActionObject>();
    public static event RealNameVerifiedSuccAction realNameVerifiedSuccAction;
    public static event RealNameVerifiedFailAction realNameVerifiedFailAction;
    public static event Action getDeviceRealNameVerifiedSuccAction;
    public static event Action getDeviceRealNameVerifiedFailAction;

    //实名认证入口
    public void RealNameVerified()
    {
        LightGameSDK.RealNameVerified(new RealNameVerifiedCallback());
    }
    //查询当前设备是否有人完成过实名认证
    public void GetDeviceRealNameVerifiedInfo()
    {
        LightGameSDK.GetDeviceRealNameVerifiedInfo(new DeviceRealNameVerifiedInfoCallback());
    }

    public void RealNameVerifiedSucc(bool isAdult, string source)
    {
        var actionObject = new RealNameVerifiedActionObject();
        actionObject.type = RealNameVerifiedActionObject.TypeRealNameVerifiedSucc;
        actionObject.source = source;
        actionObject.isAdult = isAdult;

        _realNameVerifiedActionObjects.Add(actionObject);
    }

    public void RealNameVerifiedFail(LGSDKBaseResult result, string source)
    {
        var actionObject = new RealNameVerifiedActionObject();
        actionObject.type = RealNameVerifiedActionObject.TypeRealNameVerifiedFail;
        actionObject.result = result;
        actionObject.source = source;

        _realNameVerifiedActionObjects.Add(actionObject);
    }

    public void DeviceRealNameVerifiedInfoSucc(bool isRealNameVerified, bool isAdult, string source)
    {
        if (isRealNameVerified)
        {
            var actionObject = new RealNameVerifiedActionObject();
            actionObject.type = RealNameVerifiedActionObject.TypeDeviceRealNameVerifiedInfoSucc;
            actionObject.result = null;
            actionObject.source = source;

            _realNameVerifiedActionObjects.Add(actionObject);
        }
        else
        {
            var actionObject = new RealNameVerifiedActionObject();
            actionObject.type = RealNameVerifiedActionObject.TypeDeviceRealNameVerifiedInfoFail;
            actionObject.result = null;
            actionObject.source = source;

            _realNameVerifiedActionObjects.Add(actionObject);
        }
    }

    public void DeviceRealNameVerifiedInfoFail(LGSDKBaseResult result, string source)
    {
        var actionObject = new RealNameVerifiedActionObject();
        actionObject.type = RealNameVerifiedActionObject.TypeDeviceRealNameVerifiedInfoFail;
        actionObject.result = null;
        actionObject.source = source;

        _realNameVerifiedActionObjects.Add(actionObject);
    }
    #endregion

    #region checkVerifyEvent

    //检查实名认证相关事件
    void updateVerify()
    {
        if (_realNameVerifiedActionObjects.Count == 0)
        {
            return;
        }
        foreach (var actionObject in _realNameVerifiedActionObjects)
        {
            if (actionObject.type == RealNameVerifiedActionObject.TypeRealNameVerifiedSucc)
            {
                realNameVerifiedSuccAction?.Invoke(actionObject.isAdult);
            }
            else if (actionObject.type == RealNameVerifiedActionObject.TypeRealNameVerifiedFail)
            {
                realNameVerifiedFailAction?.Invoke();
            }
            else if (actionObject.type == RealNameVerifiedActionObject.TypeDeviceRealNameVerifiedInfoSucc)
            {
                getDeviceRealNameVerifiedSuccAction?.Invoke();
            }
            else if (actionObject.type == RealNameVerifiedActionObject.TypeDeviceRealNameVerifiedInfoFail)
            {
                getDeviceRealNameVerifiedFailAction?.Invoke();
            }
        }
        _realNameVerifiedActionObjects.Clear();
    }

    #endregion

    #region Dataclass

    [Serializable]
    public class AntiaddictionInfo
    {
        public LGAntiAddictionLimitType limitType;
        public int canPlayTime;
    }
    #endregion
}

class LGAntiAddiGlobalCallback : ILGAntiAddictionGlobalCallback
{
    public void onTriggerAntiAddiction(LGAntiAddictionGlobalResult result)
    {
        //time used
        if (result.Errno == -5001)
        {
            Debug.Log("example antiaddictionInfo:今日游戏时间用尽");
            LGSDKManager.Instance.AntiAddictionTimeUsed();
        }
        // in limit duration   
        else if (result.Errno == -5002)
        {
            Debug.Log("example antiaddictionInfo:现在是未成年人限制时间段");
            LGSDKManager.Instance.AntiAddictionInLimitDuration();
        }
        //guest recreate
        else if (result.Errno == -5003)
        {
            Debug.Log("example antiaddictionInfo:15天内游客不得重复体验");
            LGSDKManager.Instance.AntiAddictionGuestRecreate();
        }
        //guest experence time is used
        else if (result.Errno == -5004)
        {
            Debug.Log("example antiaddictionInfo:游客体验时长用尽");
            LGSDKManager.Instance.AntiAddictionGuestExperenceTimeUsed();
        }
        Debug.Log("是否关闭应用：" + result.ExitApp + ",errno:" + result.Errno + ",errmsg:" + result.ErrMsg);
    }
}

/// <summary>
/// 实名认证回调
/// </summary>
public class RealNameVerifiedActionObject
{
    public const int TypeRealNameVerifiedSucc = 0;//实名认证成功
    public const int TypeRealNameVerifiedFail = 1;//实名认证失败
    public const int TypeDeviceRealNameVerifiedInfoSucc = 2;//查询设备是否有人完成过实名认证-正常
    public const int TypeDeviceRealNameVerifiedInfoFail = 3;//查询设备是否有人完成过实名认证-失败

    public int type;
    public LGSDKBaseResult result;
    public string source;
    public bool isAdult;
}

class RealNameVerifiedCallback : ILGRealNameVerifiedCallback
{
    public void OnFail(LGSDKBaseResult result)
    {
        LGSDKManager.Instance.RealNameVerifiedFail(result, "normal");
    }

    public void OnSuc(bool isAdult)
    {
        Debug.Log("RealNameVerified onSuc isAdult:" + isAdult);
        LGSDKManager.Instance.RealNameVerifiedSucc(isAdult, "normal");
    }
}

class DeviceRealNameVerifiedInfoCallback : ILGDeviceRealNameVerifiedInfoCallback
{
    public void OnFail(LGSDKBaseResult result)
    {
        Debug.LogError("get device Verified info OnFail:" + result.Errno + ",errmsg:" + result.ErrMsg);
        LGSDKManager.Instance.DeviceRealNameVerifiedInfoFail(result, "device");
    }

    public void OnSuc(bool isRealNameVerified, bool isAdult)
    {
        Debug.Log("get device Verified onSuc isRealNameVerified:" + isRealNameVerified + "---isAdult:" + isAdult);
        LGSDKManager.Instance.DeviceRealNameVerifiedInfoSucc(isRealNameVerified, isAdult, "device");
    }
}
