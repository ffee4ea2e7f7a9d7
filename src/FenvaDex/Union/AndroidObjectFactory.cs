/*
 * Holds the fully qualified Java class and interface names used by the JNI proxies and object
 * constructors, plus shared access to the SDK entry class and the Unity activity. Names containing
 * a dollar sign refer to nested Java types, the form JNI expects.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public static class AndroidObjectFactory
    {
        /// <summary>
        /// These strings are resolved by name at runtime, so a typo only surfaces when the proxy or
        /// object that uses it is created or called.
        /// </summary>
        public const string Interface_NotificationClickListener = "com.ss.union.sdk.push.callback.OnNotificationClickListener";
        public const string Interface_PushMessageArriveListener = "com.ss.union.sdk.push.callback.OnPushMessageArriveListener";
        public const string Interface_OpenCustomerSystemCallback = "com.ss.union.sdk.customer_system.OpenCustomerSystemCallback";
        public const string Interface_FindUnReadMessageCountCallback = "com.ss.union.sdk.customer_system.FindUnReadMessageCountCallback";
        public const string Object_MediationAd_FullScreenVideoDTO = "com.ss.union.sdk.ad_mediation.dto.LGMediationAdFullScreenVideoAdDTO";
        public const string Object_MediationAd_RewardVideoAdDTO = "com.ss.union.sdk.ad_mediation.dto.LGMediationAdRewardVideoAdDTO";
        public const string Object_MediationAd_ImageSizeDTO = "com.ss.union.sdk.ad_mediation.dto.LGMediationAdBaseConfigAdDTO$ExpectedImageSize";
        public const string Interface_MediationFullScreenVideoAdLoadListener = "com.ss.union.sdk.ad_mediation.LGMediationAdService$MediationFullScreenVideoAdListener";
        public const string Interface_MediationRewardVideoAdLoadListener = "com.ss.union.sdk.ad_mediation.LGMediationAdService$MediationRewardVideoAdListener";
        public const string Interface_MediationRewardVideoAd_InteractionCallback = "com.ss.union.sdk.ad_mediation.type.LGMediationAdRewardVideoAd$InteractionCallback";
        public const string Interface_MediationFullScreenVideoAd_InteractionCallback = "com.ss.union.sdk.ad_mediation.type.LGMediationAdFullScreenVideoAd$InteractionCallback";
        public const string Interface_LoginGlobalCallback = "com.ss.union.login.sdk.callback.LGGlobalLoginCallback";
        public const string Interface_Redemption_InquireCallback = "com.ss.union.sdk.redeemcode.LGRedemptionCodeInquireCallback";
        public const string Interface_Redemption_ConfirmCallback = "com.ss.union.sdk.redeemcode.LGRedemptionCodeConfirmCallback";
        public const string Interface_Feedback_FeedbackCallback = "com.ss.union.login.sdk.callback.LGUserFeedbackCallback";

        /// <summary>
        /// Created when the class is first used; the service constructors call static getters on
        /// it.
        /// </summary>
        public readonly static AndroidJavaClass LGSDK = new AndroidJavaClass("com.ss.union.game.sdk.LGSDK");

        /// <summary>
        /// Cache for GetActivity; it stays null until a lookup returns an object.
        /// </summary>
        static AndroidJavaObject activity;

        /// <summary>
        /// Reads UnityPlayer.currentActivity on first use and returns the cached object after that.
        /// If the lookup returns null the cache stays empty, so the next call queries again and
        /// logs again.
        /// </summary>
        public static AndroidJavaObject GetActivity()
        {
            if (activity == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:" + unityPlayer);
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }
            return activity;
        }
    }
}
