// Stand-in for the LightGame SDK (platform SDK, Unity layer): the callback interfaces the SDK calls back through.
// Compiled into src/Game.csproj (not Stubs.csproj) because they name the SDK wrapper classes kept in src/FenvaDex/Union.
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public interface ILGSdkInitCallback { void OnInitSuccess(); }
    public interface ILGIDFARequireCallback { void OnResult(bool hasAuthorized); }
    public interface ILGPrivacyPolicyCallback { string[] onUserAgree(); }
    public interface ILGAntiAddictionGlobalCallback { }
    public interface ILGRealNameVerifiedCallback { void OnFail(LGSDKBaseResult result); void OnSuc(bool isAdult); }
    public interface ILGDeviceRealNameVerifiedInfoCallback { void OnSuc(bool isRealNameVerified, bool isAdult); }
    public interface ILGSplashAdListener { void OnError(int code, string message); void OnSplashAdLoad(LGSplashAd ad); }
    public interface ILGStrategySplashAdListener : ILGSplashAdListener { void OnTriggerSplashStrategy(int code, string message); }
    public interface ILGSplashAdInteractionListener { void OnAdClicked(int type); void OnAdShow(int type); void OnAdSkip(); void OnAdTimeOver(); }
    public interface ILGNativeBannerAdCallback { void OnError(int code, string message); void OnNativeAdLoad(AndroidJavaObject list, LGNativeAd ad); }
    public interface ILGNativeAdInteractionCallback { }
    public interface ILGDislikeInteractionCallback { void OnSelected(int position, string value); void OnCancel(); }
    public interface ILGExpressAdListener { void OnError(int code, string message); void OnExpressAdLoad(LGExpressAd ad); }
    public interface ILGExpressAdInteractionListener
    {
        void OnAdViewRenderSucc(LGExpressAd ad, float width, float height);
        void OnAdViewRenderError(LGExpressAd ad, int code, string message);
        void OnAdShow(LGExpressAd ad);
        void OnAdClicked(LGExpressAd ad);
    }
    public interface ILGAppDownloadCallback
    {
        void OnIdle();
        void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFinished(long totalBytes, string fileName, string appName);
        void OnInstalled(string fileName, string appName);
    }
    public interface ILGHighQualityDouyinShareCallback { void OnError(int code, string message); }
    public interface ILGDouYinShareCallback { void OnFail(LGDouYinShareResult result); }
    public interface ILGDouyinShareVideoPreviewCallback { }
    public interface ILGQuickDouyinShareCallback
    {
        void OnError(int code, string message);
    }
    public interface ILGScreenRecordCallback
    {
        void OnFail(LGScreenRecordResult result);
    }
    public interface ILGAdVolumeRewardCallBack { void OnReward(); }
    public interface IOpenCustomerSystemCallback { void OnSuc(); void OnFail(int code, string msg); }
    public interface IFindUnReadMessageCountCallback { void OnUnreadMessageResult(int count); void OnFail(int code, string msg); }
    public interface ILGMailFetchCallBack { void OnSuc(string mailsJson); }
    public interface ILGMailAckCallBack { void OnFail(int code, string msg); }
    public interface ILGPaySupportCallback { void OnResponse(int error_code, string error_msg); }
    public interface ILGPayCallback { void OnPayResult(int code, string msg); }
    public interface ILGLogDataChangeCallback
    {
        void OnIdLoaded(string did, string iid, string ssid);
        void OnRemoteIdGet(bool changed, string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid);
        void OnRemoteAbConfigGet(bool changed, string abConfig);
        void OnAbVidsChange(string vids, string extVids);
    }
    public interface ILGAppParam { Dictionary<string, string> GetAppSSIDs(); Dictionary<string, string> GetExtraParams(); }
    public interface ICustomerSystemService
    {
        void OpenCustomerSystem(IOpenCustomerSystemCallback callback);
        void StartPollingUnreadMessageCount(IFindUnReadMessageCountCallback callback);
        void SetPollingUnreadMessageIntervalSecond(long intervalSecond);
    }
}
