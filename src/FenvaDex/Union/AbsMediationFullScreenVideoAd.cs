using System;
namespace FenvaDex.Union
{
    /// <summary>
    /// Interstitial advertising.
    /// </summary>
    public abstract class AbsMediationFullScreenVideoAd : BaseMediationAd
    {
        /// <summary>
        /// Video advertising begins to play. Only execution marks that the ad has been exposed.
        /// </summary>
        public static Action MediationFullScreenVideoAd_OnFullVideoAdShow_Interaction;
        /// <summary>
        /// Play error.
        /// </summary>
        public static Action MediationFullScreenVideoAd_OnVideoError_Interaction;
        /// <summary>
        /// Clicked.
        /// </summary>
        public static Action MediationFullScreenVideoAd_OnFullVideoAdClick_Interaction;
        /// <summary>
        /// Interstitial advertising closed, execution closes, play the next interstitial ad, or cache is lost, you need to request an interstitial ad again.
        /// </summary>
        public static Action MediationFullScreenVideoAd_OnFullVideoAdClosed_Interaction;
        /// <summary>
        /// The video has been played.
        /// Android Only.
        /// </summary>
        public static Action Android_MediationFullScreenVideoAd_OnVideoComplete_Interaction;
        /// <summary>
        /// Video skipped.
        /// Android Only.
        /// </summary>
        public static Action Android_MediationFullScreenVideoAd_OnSkippedVideo_Interaction;
        /// <summary>
        /// It is triggered before the advertising page displays, and is not a full-screen advertising page by default.
        /// iOS Only
        /// </summary>
        public static Action iOS_MediationFullScreenVideoAd_OnVideoWillPresentFullScreenModal_Interaction;

        /**
         * Show full screen video ad
         */
        public abstract void showFullScreenVideoAd();
    }
}
