/*
 * Runs the same load-then-show cycle as the full-screen demo, here for one mediated reward video
 * ad. Load ids become LoadMediationRewardVideoAd calls and show ids play the held ad. Each request
 * also carries reward details meant for server callbacks, and the service's static error, load and
 * cached callbacks clear isLoadingAd and store the ad. Caching registers the interaction handlers.
 * Close, completion, error, skip and reward verification each release the held ad so another load
 * can start, while show and click leave it held.
 */
using FenvaDex.Union;
using UnityEngine.SceneManagement;

namespace FenvaDex.Union
{
    public class Demo_RewardVideoAd : Singeton<Demo_RewardVideoAd>, IFunctionDispatcher
    {
        /// <summary>
        /// Null until the load or cached callback delivers an ad, and null again after
        /// ReleaseAdObject; while it is non-null, further loads are blocked.
        /// </summary>
        AbsMediationRewardVideoAd _mediationRewardVideoAd;
        /// <summary>
        /// Set after the load request is issued and cleared by any of the three service callbacks;
        /// while it is set, load and show only toast.
        /// </summary>
        private bool isLoadingAd = false;

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "load_reward_ad_h":
                    // Orientation 2 goes with the _h ids and 1 with the _v ids, and express items
                    // add true; for example, load_express_reward_ad_h passes 2, the EXPRESS _H ids
                    // and true.
                    LoadMediationRewardVideoAd(2, "ANDROID_REWARD_AD_ID_H", "IOS_REWARD_AD_ID_H");
                    break;
                case "load_reward_ad_v":
                    LoadMediationRewardVideoAd(1, "ANDROID_REWARD_AD_ID_V", "IOS_REWARD_AD_ID_V");
                    break;
                case "load_express_reward_ad_h":
                    LoadMediationRewardVideoAd(2, "ANDROID_EXPRESS_REWARD_AD_ID_H", "IOS_EXPRESS_REWARD_AD_ID_H", true);
                    break;
                case "load_express_reward_ad_v":
                    LoadMediationRewardVideoAd(1, "ANDROID_EXPRESS_REWARD_AD_ID_V", "IOS_EXPRESS_REWARD_AD_ID_V", true);
                    break;
                case "show_reward_ad":
                case "show_express_reward_ad":
                    // A pending request means no ad has arrived yet, so showing is refused.
                    if (isLoadingAd) {
                        ToastManager.Instance.ShowToast("广告正在加载中...");
                        return;
                    }
                    
                    // Reached when no load was made, the load failed, or the last ad was released
                    // by one of the ending callbacks.
                    if (_mediationRewardVideoAd == null)
                    {
                        Log.E("请先加载广告");
                        ToastManager.Instance.ShowToast("请先加载广告");
                        break;
                    }
                    _mediationRewardVideoAd.showRewardVideoAd();

                    break;
            }
        }

        /// <summary>
        /// Allows only one request or ad at a time: it toasts and returns if a load is pending or
        /// an ad is already held.
        /// </summary>
        void LoadMediationRewardVideoAd(int orientation, string androidAdID, string iosAdId, bool isExpressAd = false)
        {
            if (isLoadingAd)
            {
                ToastManager.Instance.ShowToast("广告正在加载中...");
                return;
            }
            if (_mediationRewardVideoAd != null)
            {
                Log.E("广告已经加载");
                ToastManager.Instance.ShowToast("广告已经加载");
                return;
            }
            // Static delegates on AbsMediationAdService, overwritten on every load; on error the
            // flag is cleared and no ad is stored.
            AbsMediationAdService.Mediation_RewardVideoAd_OnError = (code, message) => {
                isLoadingAd = false;
                string msg = "OnRewardVideoAdError-- code : " + code + "--message : " + message;
                PrintD(msg);
                ToastManager.Instance.ShowToast(msg);
            };
            AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdLoad = rewardVideoAd => {
                isLoadingAd = false;
                PrintD("OnRewardVideoAdLoad");
                ToastManager.Instance.ShowToast("OnRewardVideoAdLoad");
                _mediationRewardVideoAd = rewardVideoAd;
            };
            // Interaction handlers are hooked up only here, not in the load callback.
            AbsMediationAdService.Mediation_RewardVideoAd_OnRewardVideoAdCached = rewardVideoAd =>
            {
                isLoadingAd = false;
                PrintD("OnRewardVideoAdCached");
                ToastManager.Instance.ShowToast("OnRewardVideoAdCached");
                _mediationRewardVideoAd = rewardVideoAd;
                RegisterRewardVideoAdInteractionListener();
            };
            LGMediationRewardVideoAdDTO dto =
                    new LGMediationRewardVideoAdDTO();
            dto.android_AdId = androidAdID;
            dto.ios_AdId = iosAdId;
            dto.videoPlayOrientation = orientation;
            dto.isExpressAd = isExpressAd;
            // 设置奖励的相关信息 支持服务器回调,该信息用于服务器回调时使用，如果希望服务器回调可以设置
            dto.userID = "user123";
            // These are fixed sample values, a reward amount of 5 of the named reward, and
            // mediaExtra is likewise a fixed string.
            dto.rewardName = "金币";
            dto.rewardAmount = 5;
            dto.mediaExtra = "media_extra";
            LightGameSdkHelper.LightGameSDK.GetMediationAdService().LoadRewardVideoAd(dto);
            isLoadingAd = true;
        }

        /// <summary>
        /// Assigns this instance's handlers to the static reward interaction delegates, replacing
        /// any earlier ones.
        /// </summary>
        private void RegisterRewardVideoAdInteractionListener() {
            AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdShow_Interaction = onRewardedAdShow;
            AbsMediationRewardVideoAd.MediationRewardAd_OnRewardedAdClosed_Interaction = onRewardedAdClosed;
            AbsMediationRewardVideoAd.MediationRewardAd_OnVideoError_Interaction = onVideoError;
            AbsMediationRewardVideoAd.MediationRewardAd_OnRewardVerify_Interaction = onRewardVerify;
            AbsMediationRewardVideoAd.Android_MediationRewardAd_onSkippedVideo_Interaction = Android_onSkippedVideo;
            // The click slot has no Android prefix in its name but is bound to
            // Android_onRewardClick, which only reports and keeps the ad.
            AbsMediationRewardVideoAd.MediationRewardAd_OnRewardClick_Interaction = Android_onRewardClick;
            AbsMediationRewardVideoAd.Android_MediationRewardAd_OnVideoComplete_Interaction = Android_onVideoComplete;
        }

        private void onRewardedAdShow()
        {
            PrintD("onRewardedAdShow");
            ToastManager.Instance.ShowToast("onRewardedAdShow");
        }

        private void Android_onRewardClick()
        {
            PrintD("onRewardClick");
            ToastManager.Instance.ShowToast("onRewardClick");
        }

        private void onRewardedAdClosed()
        {
            PrintD("onRewardedAdClosed");
            ToastManager.Instance.ShowToast("onRewardedAdClosed");
            ReleaseAdObject();
        }

        private void Android_onVideoComplete()
        {
            PrintD("onVideoComplete");
            ToastManager.Instance.ShowToast("onVideoComplete");
            ReleaseAdObject();
        }

        private void onVideoError()
        {
            PrintD("onVideoError");
            ToastManager.Instance.ShowToast("onVideoError");
            ReleaseAdObject();
        }

        /// <summary>
        /// Reports the verification flag, amount and name from the SDK and then releases the ad; no
        /// reward is granted inside this class.
        /// </summary>
        private void onRewardVerify(bool rewardVerify, float rewardAmount, string rewardName)
        {
            string msg = "onFullVideoAdShow : rewardVerify = " + rewardVerify + "--rewardAmount = " + rewardAmount + "--rewardName = " + rewardName;
            PrintD(msg);
            ToastManager.Instance.ShowToast(msg);
            ReleaseAdObject();
        }

        private void Android_onSkippedVideo()
        {
            PrintD("onSkippedVideo");
            ToastManager.Instance.ShowToast("onSkippedVideo");
            ReleaseAdObject();
        }

        /// <summary>
        /// Clearing the held ad is what lets LoadMediationRewardVideoAd accept the next request.
        /// </summary>
        public void ReleaseAdObject() {
            _mediationRewardVideoAd = null;
        }

        /// <summary>
        /// Debug log lines carry the same fixed tag as the full-screen demo.
        /// </summary>
        private void PrintD(string msg)
        {
            Log.D("LG_Mediation_Ad : " + msg);
        }

        private void PrintE(string msg)
        {
            Log.E("LG_Mediation_Ad : " + msg);
        }
    }
}
