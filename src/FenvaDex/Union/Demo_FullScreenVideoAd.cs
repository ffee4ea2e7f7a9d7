/*
 * Drives a single mediated full-screen video ad from menu item ids. FunctionDispatch maps each
 * load id to LoadMediationFullScreenVideoAd with an orientation and a pair of per-platform ad ids,
 * and maps both show ids to playing the held ad. Loading sets the service's static error, load and
 * cached callbacks before requesting the ad, and those callbacks clear isLoadingAd and store the
 * returned ad. Once the ad is cached, static interaction handlers are registered, and every one of
 * them except the show handler drops the held ad through ReleaseAdObject, which lets the next load
 * through.
 */
using FenvaDex.Union;
using UnityEngine.SceneManagement;

namespace FenvaDex.Union
{
    public class Demo_FullScreenVideoAd : Singeton<Demo_FullScreenVideoAd>, IFunctionDispatcher
    {
        /// <summary>
        /// Holds the ad delivered by the load or cached callback; null means there is nothing to
        /// show, and it is also the condition a new load requires.
        /// </summary>
        AbsMediationFullScreenVideoAd _mediationFullScreenVideoAd;
        /// <summary>
        /// True from the moment a load request is sent until the error, load or cached callback
        /// fires; while it is true, both loading and showing are refused with a toast.
        /// </summary>
        private bool isLoadingAd = false;

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "load_full_screen_ad_h":
                    // Load items differ only in orientation (2 for the _h ids, 1 for the _v ids),
                    // the ad id pair and the express flag; for example,
                    // load_express_full_screen_ad_v passes 1, the EXPRESS _V ids and true.
                    LoadMediationFullScreenVideoAd(2, "ANDROID_FULL_SCREEN_AD_ID_H", "IOS_FULL_SCREEN_AD_ID_H");
                    break;
                case "load_full_screen_ad_v":
                    LoadMediationFullScreenVideoAd(1, "ANDROID_FULL_SCREEN_AD_ID_V", "IOS_FULL_SCREEN_AD_ID_V");
                    break;
                case "load_express_full_screen_ad_h":
                    LoadMediationFullScreenVideoAd(2, "ANDROID_EXPRESS_FULL_SCREEN_AD_ID_H", "IOS_EXPRESS_FULL_SCREEN_AD_ID_H", true);
                    break;
                case "load_express_full_screen_ad_v":
                    LoadMediationFullScreenVideoAd(1, "ANDROID_EXPRESS_FULL_SCREEN_AD_ID_V", "IOS_EXPRESS_FULL_SCREEN_AD_ID_V", true);
                    break;
                // Both show ids play whichever ad is held, whether or not it was loaded as
                // express.
                case "show_full_screen_ad":
                case "show_express_full_screen_ad":
                    // A pending request means no ad has arrived yet, so showing is refused.
                    if (isLoadingAd) {
                        ToastManager.Instance.ShowToast("广告正在加载中...");
                        return;
                    }
                    
                    if (_mediationFullScreenVideoAd == null)
                    {
                        Log.E("请先加载广告");
                        ToastManager.Instance.ShowToast("请先加载广告");
                        break;
                    }
                    _mediationFullScreenVideoAd.showFullScreenVideoAd();
                    break;
            }
        }

        /// <summary>
        /// Starts one ad request, but only toasts and returns if a request is pending or an ad is
        /// already held; a held ad must end through an interaction callback, or be released, before
        /// another load.
        /// </summary>
        void LoadMediationFullScreenVideoAd(int orientation, string androidAdId, string iosAdId, bool isExpressAd = false)
        {
            if (isLoadingAd)
            {
                ToastManager.Instance.ShowToast("广告正在加载中...");
                return;
            }
            if (_mediationFullScreenVideoAd != null)
            {
                Log.E("广告已经加载");
                ToastManager.Instance.ShowToast("广告已经加载");
                return;
            }
            // These delegates are static on AbsMediationAdService, so each load replaces whatever
            // handlers were set before; on error only the loading flag is cleared, and no ad is
            // held.
            AbsMediationAdService.Mediation_FullScreenVideoAd_OnError = (code, message) => {
                isLoadingAd = false;
                string msg = "OnFullScreenError-- code : " + code + "--message : " + message;
                PrintD(msg);
                ToastManager.Instance.ShowToast(msg);
            };
            AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdLoad = fullscreenVideoAd =>
            {
                isLoadingAd = false;
                PrintD("OnFullScreenAdLoad");
                ToastManager.Instance.ShowToast("OnFullScreenAdLoad");
                _mediationFullScreenVideoAd = fullscreenVideoAd;
            };
            // Interaction handlers are registered only here; the load callback stores the ad
            // without registering them.
            AbsMediationAdService.Mediation_FullScreenVideoAd_OnFullScreenVideoAdCached = fullscreenVideoAd =>
            {
                isLoadingAd = false;
                PrintD("OnFullScreenAdCached");
                ToastManager.Instance.ShowToast("OnFullScreenAdLoad");
                _mediationFullScreenVideoAd = fullscreenVideoAd;
                RegisterFullScreenVideoAdInteractionListener();
            };
            // Both platform ids are sent together with the orientation and express flag.
            LGMediationFullScreenVideoAdDTO dto =
                    new LGMediationFullScreenVideoAdDTO();
            dto.android_AdId = androidAdId;
            dto.ios_AdId = iosAdId;
            dto.videoPlayOrientation = orientation;
            dto.isExpressAd = isExpressAd;
            LightGameSdkHelper.LightGameSDK.GetMediationAdService().LoadFullScreenVideoAd(dto);
            isLoadingAd = true;
        }

        /// <summary>
        /// Assigns this instance's handlers to the static interaction delegates, replacing any
        /// earlier ones.
        /// </summary>
        private void RegisterFullScreenVideoAdInteractionListener() {
            AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdShow_Interaction = onFullVideoAdShow;
            AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClick_Interaction = onFullVideoAdClick;
            AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnFullVideoAdClosed_Interaction = onFullVideoAdClosed;
            AbsMediationFullScreenVideoAd.MediationFullScreenVideoAd_OnVideoError_Interaction = onVideoError;
            AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnSkippedVideo_Interaction = Android_onSkippedVideo;
            AbsMediationFullScreenVideoAd.Android_MediationFullScreenVideoAd_OnVideoComplete_Interaction = Android_onVideoComplete;
            AbsMediationFullScreenVideoAd.iOS_MediationFullScreenVideoAd_OnVideoWillPresentFullScreenModal_Interaction = iOS_OnVideoWillPresentFullScreenModal;
        }

        private void onFullVideoAdShow()
        {
            PrintD("onFullVideoAdShow");
            ToastManager.Instance.ShowToast("onFullVideoAdShow");
        }

        /// <summary>
        /// Click, close, error, skip, completion and the iOS will-present event all release the
        /// held ad, so a new load is accepted after any of them; only onFullVideoAdShow keeps it.
        /// </summary>
        private void onFullVideoAdClick()
        {
            PrintD("onFullVideoAdClick");
            ToastManager.Instance.ShowToast("onFullVideoAdClick");
            ReleaseAdObject();
        }

        private void onFullVideoAdClosed()
        {
            PrintD("onFullVideoAdClosed");
            ToastManager.Instance.ShowToast("onFullVideoAdClosed");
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

        private void Android_onSkippedVideo()
        {
            PrintD("onSkippedVideo");
            ToastManager.Instance.ShowToast("onSkippedVideo");
            ReleaseAdObject();
        }

        private void iOS_OnVideoWillPresentFullScreenModal()
        {
            PrintD("OnVideoWillPresentFullScreenModal");
            ToastManager.Instance.ShowToast("OnVideoWillPresentFullScreenModal");
            ReleaseAdObject();
        }

        /// <summary>
        /// Public, so callers can drop the held ad and re-enable loading without waiting for an
        /// interaction callback.
        /// </summary>
        public void ReleaseAdObject() {
            _mediationFullScreenVideoAd = null;
        }

        /// <summary>
        /// Debug log lines carry a fixed tag, the same one the reward video demo uses.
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
