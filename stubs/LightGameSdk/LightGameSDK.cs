// Stand-in for the LightGame SDK (platform SDK): the LightGameSDK facade (init, sign-in, ads, billing, real-name,
// share, mail, logs). Nothing reaches a network: init succeeds, a guest signs in, rewarded ads load, show and complete,
// payment answers unpaid, real-name answers from the plain state below (not verified unless set).
// Compiled into src/Game.csproj (not Stubs.csproj) because it takes and returns classes kept in src/FenvaDex/Union.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LightGameSDK
    {
        public const int CodeFail = -1;

        /// <summary>Real-name state of the player (a device would ask the player); not verified unless set.</summary>
        public static bool realNameVerified;
        public static bool realNameAdult;

        public static LightGameConfig config { get; private set; }
        public static string[] grantedPermissions { get; private set; }
        public static bool personalizedAdsBlocked { get; private set; }
        public static bool backgroundMusicPlaying { get; private set; }
        public static bool floatWindowShown { get; private set; }
        public static ILGAntiAddictionGlobalCallback antiAddictionCallback { get; private set; }

        private static AbsMediationAdService mediationAdService;
        private static LGAbsAccountService accountService;
        private static ICustomerSystemService customerSystemService;
        private static AbsFeedbackService feedbackService;
        private static AbsRedemptonService redemptionService;
        private static LGAdManager adManager;

        public static void Init(LightGameConfig lightGameConfig)
        {
            config = lightGameConfig;
        }

        /// <summary>The player agrees to the privacy policy; the SDK asks the game which permissions to request.</summary>
        public static void SetPrivacyPolicyCallback(ILGPrivacyPolicyCallback callback)
        {
            grantedPermissions = callback.onUserAgree();
        }

        public static void SetAntiAddictionGlobalCallback(ILGAntiAddictionGlobalCallback callback)
        {
            antiAddictionCallback = callback;
        }

        /// <summary>Init succeeds at once; then the silent login signs the guest in (Android order).</summary>
        public static void AddSdkInitCallback(ILGSdkInitCallback callback)
        {
            // Init success and the automatic guest sign-in both happen inside this call, before it
            // returns, where a device answers later through the Android layer. The cast holds
            // because GetAccountService only ever creates a StandInAccountService.
            callback.OnInitSuccess();
            ((StandInAccountService)GetAccountService()).SignIn(LGApiLoginType.AUTO_LOGIN);
        }

        public static void RequestPermissionIfNecessary()
        {
        }

        /// <summary>No advertising id on this platform.</summary>
        public static void RequireIDFA(ILGIDFARequireCallback callback)
        {
            callback.OnResult(false);
        }

        public static AndroidJavaObject GetActivity()
        {
            return AndroidObjectFactory.GetActivity();
        }

        public static AbsMediationAdService GetMediationAdService()
        {
            return mediationAdService ?? (mediationAdService = new StandInMediationAdService());
        }

        public static LGAbsAccountService GetAccountService()
        {
            return accountService ?? (accountService = new StandInAccountService());
        }

        public static ICustomerSystemService GetCustomerSystemService()
        {
            return customerSystemService ?? (customerSystemService = new StandInCustomerSystemService());
        }

        public static AbsFeedbackService GetFeedbackService()
        {
            return feedbackService ?? (feedbackService = new StandInFeedbackService());
        }

        public static AbsRedemptonService GetRedemptonService()
        {
            return redemptionService ?? (redemptionService = new StandInRedemptionService());
        }

        /// <summary>The ad manager over the (inert) Java ad service: its loads never answer.</summary>
        public static LGAdManager GetADManager()
        {
            return adManager ?? (adManager = new LGAdManager(new AndroidJavaObject("com.ss.union.sdk.ad.LGAdManager")));
        }

        public static void NormalLogin() { ((StandInAccountService)GetAccountService()).SignIn(LGApiLoginType.NORMAL_LOGIN); }
        public static void SwitchAccount() { ((StandInAccountService)GetAccountService()).SignIn(LGApiLoginType.SWITCH_ACCOUNT); }
        public static void VisitorBindAccount() { ((StandInAccountService)GetAccountService()).Fail(LGApiLoginType.VISITOR_BIND_ACCOUNT, "no account to bind"); }
        /// <summary>
        /// Every sign-in here makes a visitor, so this is true whenever any user is signed in. It
        /// is false before the first sign-in and after ClearToken.
        /// </summary>
        public static bool IsVisitor() { return ((StandInAccountService)GetAccountService()).user != null; }
        public static void ClearToken() { ((StandInAccountService)GetAccountService()).user = null; }

        public static void RealNameVerified(ILGRealNameVerifiedCallback callback)
        {
            if (realNameVerified) callback.OnSuc(realNameAdult);
            else callback.OnFail(new LGSDKBaseResult { Errno = CodeFail, ErrMsg = "real-name verification not done" });
        }

        public static void GetDeviceRealNameVerifiedInfo(ILGDeviceRealNameVerifiedInfoCallback callback)
        {
            // The adult flag is reported only together with verification, so realNameAdult set on
            // its own still gives false.
            callback.OnSuc(realNameVerified, realNameVerified && realNameAdult);
        }

        /// <summary>Order string signed with MD5 over its fields and the pay key.</summary>
        public static string BuildSign(string openId, string orderNo, string subject, string totalAmount, string notifyUrl, string outItemId,
            string extra, long tradeTime, int limitTimeExpress, string unlimitPayWay, string signType, string payKey)
        {
            var order = "open_id=" + openId + "&order_no=" + orderNo + "&subject=" + subject + "&total_amount=" + totalAmount
                + "&notify_url=" + notifyUrl + "&out_item_id=" + outItemId + "&extra=" + extra + "&trade_time=" + tradeTime
                + "&limit_time_express=" + limitTimeExpress + "&unlimit_pay_way=" + unlimitPayWay;
            var sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(order + payKey))).ToLowerInvariant();
            return order + "&sign_type=" + signType + "&sign=" + sign;
        }

        public static void QueryPaySupport(long amount, ILGPaySupportCallback callback)
        {
            callback.OnResponse(CodeFail, "payment not available");
        }

        public static void Pay(string payStr, ILGPayCallback callback)
        {
            callback.OnPayResult(CodeFail, "unpaid");
        }

        public static void VerifySensitiveWords(string text, Action<SensitiveWordsEnum> callback)
        {
            callback(SensitiveWordsEnum.UNKNOW);
        }

        public static void OnEventV3(string label, string json) { }
        public static void BlockPersonalizedAds(bool block) { personalizedAdsBlocked = block; }
        public static void TriggerCrash() { throw new InvalidOperationException("LightGameSDK test crash"); }
        public static void ShowSdkVersion() { Debug.Log("LightGameSDK stand-in"); }
        public static void PlayBackgroundMusic() { backgroundMusicPlaying = true; }
        public static void StopBackgroundMusic() { backgroundMusicPlaying = false; }
        public static void StartBrowser(string url) { Debug.Log("LightGameSDK browser: " + url); }
        public static void ShowFloatWindow(int x, int y, string extra) { floatWindowShown = true; }
        public static void DestoryFloatWindow(string extra) { floatWindowShown = false; }

        public static bool CheckSupDouYinShare() { return false; }

        public static void HighQualityVideoShare(ILGHighQualityDouyinShareCallback callback, ILGDouyinShareVideoPreviewCallback previewCallback)
        {
            callback.OnError(CodeFail, "share not supported");
        }

        public static void DouYinShare(LGDouyinShareDTO dto, ILGDouYinShareCallback callback)
        {
            callback.OnFail(new LGDouYinShareResult { Errno = CodeFail, ErrMsg = "share not supported" });
        }

        public static void RecordQuickShare(LGDouyinShareDTO dto, ILGQuickDouyinShareCallback callback, ILGDouyinShareVideoPreviewCallback previewCallback)
        {
            callback.OnError(CodeFail, "share not supported");
        }

        public static void ScreenRecordOperate(LGScreenRecordDTO dto, ILGScreenRecordCallback callback)
        {
            callback.OnFail(new LGScreenRecordResult { Errno = CodeFail, ErrMsg = "screen recording not supported" });
        }

        /// <summary>The mailbox is empty.</summary>
        public static void FetchMail(ILGMailFetchCallBack callback)
        {
            callback.OnSuc("[]");
        }

        public static void AckMail(int[] mailIds, ILGMailAckCallBack callback)
        {
            callback.OnFail(CodeFail, "no such mail");
        }
    }
}

namespace LightGameSdkHelper
{
    /// <summary>The same facade under the name some callers import.</summary>
    public class LightGameSDK : FenvaDex.Union.LightGameSDK
    {
    }
}
