using System;
namespace FenvaDex.Union
{

    /// <summary>
    /// Reward incentive video advertising.
    /// </summary>
    public abstract class AbsMediationRewardVideoAd : BaseMediationAd
    {
        /// <summary>
        /// The ad bar is triggered immediately after it is exposed.
        /// </summary>
        public static Action MediationRewardAd_OnRewardedAdShow_Interaction;
        /// <summary>
        /// Ad closed
        /// </summary>
        public static Action MediationRewardAd_OnRewardedAdClosed_Interaction;
        /// <summary>
        /// After the reward verification is completed, you can get the result of the reward verification.
        /// </summary>
        public static Action<bool, float, string> MediationRewardAd_OnRewardVerify_Interaction;
        /// <summary>
        /// Play failed.
        /// </summary>
        public static Action MediationRewardAd_OnVideoError_Interaction;
        /// <summary>
        /// Clicked.
        /// </summary>
        public static Action MediationRewardAd_OnRewardClick_Interaction;
        /// <summary>
        /// Video playback complete.
        /// Android Only.
        /// </summary>
        public static Action Android_MediationRewardAd_OnVideoComplete_Interaction;
        /// <summary>
        /// Skip playing.
        /// Android Only.
        /// </summary>
        public static Action Android_MediationRewardAd_onSkippedVideo_Interaction;

        /// <summary>
        /// Call only on an ad passed to a load or cached handler. Interaction events for every
        /// reward ad go to the same static handlers above, so set them before showing.
        /// </summary>
        public abstract void showRewardVideoAd();
    }
}
