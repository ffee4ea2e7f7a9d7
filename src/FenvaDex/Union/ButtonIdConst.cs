/*
 * Holds the string ids of the SDK demo's menu items. They are grouped as sharing, support, float
 * ball, ad personalization, diagnostics, redeeming, a start/pause/continue/end set, and mail.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// Menu item ids of the SDK demo, as FunctionDispatcher passes them to the function scripts.
    /// </summary>
    public static class ButtonIdConst
    {
        /// <summary>
        /// The sharing ids cover pictures, video, a quality video share and a Douyin share.
        /// </summary>
        public const string SHARE_PICTURES = "share_pictures";
        public const string SHARE_VIDEO = "share_video";
        public const string ON_CLICK_QUALITY_VIDEO_SHARING = "on_click_quality_video_sharing";
        public const string ON_CLICK_SHARING_OF_DOU_YIN = "on_click_sharing_of_dou_yin";
        public const string USER_FEEDBACK = "user_feedback";
        public const string CUSTOMER_SYSTEM = "customer_system";
        /// <summary>
        /// Float ball ids cover creating the ball and entering or leaving the rewarded-ad page.
        /// </summary>
        public const string FLOAT_BALL_CREATE = "float_ball_create";
        public const string FLOAT_BALL_ENTER_REWARD_AD_PAGE = "float_ball_enter_reward_ad_page";
        public const string FLOAT_BALL_EXIT_REWARD_AD_PAGE = "float_ball_exit_reward_ad_page";
        public const string CUSTOM_EVENT_SENDING = "custom_event_sending";
        /// <summary>
        /// These two ids turn personalized ads off and back on.
        /// </summary>
        public const string BLOCK_PERSONALIZED_ADS = "block_personalized_ads";
        public const string UNBLOCK_PERSONALIZED_ADS = "unblock_personalized_ads";
        /// <summary>
        /// Diagnostics ids cover a deliberate crash, the SDK version, the IDFA request and the did
        /// lookup.
        /// </summary>
        public const string TRIGGER_CRASH = "trigger_crash";
        public const string SDK_VERSION = "sdk_version";
        public const string REQUIRE_IDFA = "require_idfa";
        public const string GET_DID = "get_did";
        public const string REDEEM = "redeem";
        /// <summary>
        /// START through END form one set of four ids: start, pause, continue and end.
        /// </summary>
        public const string START = "start";
        public const string PAUSE = "pause";
        public const string CONTINUE = "continue";
        public const string END = "end";
        public const string EMAIL_SYSTEM = "email_system";
    }
}
