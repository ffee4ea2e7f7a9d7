/// <summary>
/// Holds constant tables used across the code: integer ids under EduUI, string keys for modules and
/// scenes, event names and parameter keys for analytics calls, and coded values for logout causes,
/// stat directions, item types, and task and battle outcomes. None of these classes carries state
/// or behaviour. Callers compare or send the values directly, so changing a string or number
/// changes every comparison or message that uses it.
/// </summary>
public class EduUI {
    public const int User = 1;
    public const int Gold = 2;
    public const int Gem = 3;
    public const int Energy = 4;
    public const int Popularity = 5;
}
public class EduModule {
    public const string UserBase = "userBase";
    public const string User = "user";
    public const string UnlockSystem = "unlockSystem";
    public const string Resource = "resource";
    public const string Guide = "guide";
    public const string Chapter = "chapter";
    public const string Account = "account";
    public const string Battle = "battle";
    public const string Energy = "energy";
    public const string Company = "company";
    public const string Activity = "activity";
    public const string Idol = "idol";
    public const string Market = "market";
    public const string Scout = "scout";
    public const string Train = "train";
    public const string Prize = "prize";
    public const string Dialogue = "dialogue";
    public const string Story = "story";
}
public class EduScene {
    public const string Main = "main";
    public const string Event = "event";
}
/// <summary>
/// Declares no members and exists only as a type name.
/// </summary>
public class EducationNotification {
    
}
public class CustomInAppEvents
{
    /// <summary>
    /// Event names; most carry an af_ prefix, while SCREEN_VIEW and its SCREEN_NAME key do not.
    /// </summary>
    public const string CLICK_BUTTON = "af_click_button";
    public const string ALIVE_TIME = "af_alive_time";
    public const string EVENT_LEVEL_ACHIEVED = "af_event_level_achieved";
    public const string SCREEN_VIEW = "screen_view";
    public const string AD_VIEW = "af_ad_view";
    public const string POPUP = "af_popup";
    public const string SUBSCRIBE = "af_subscribe";
    public const string BINDING = "af_binding";
    /// <summary>
    /// Parameter keys sent alongside the event names above.
    /// </summary>
    public const string BUTTON_NAME = "af_button_name";
    public const string TIME = "af_time";
    public const string EVENT_ID = "af_event_id";
    public const string SCREEN_NAME = "screen_name";
    public const string AD_TYPE = "af_adrev_ad_type";
    public const string AD_SCENE = "af_ad_scene";
    public const string VIEW = "af_view";
    public const string IS_FREE_TRIAL = "af_is_free_trial";
    public const string SOCIAL_TYPE = "af_social_type";
    /// <summary>
    /// Plain parameter values rather than keys; SOCIAL_FACEBOOK repeats the string held by
    /// SocialType.SOCIAL_FACEBOOK.
    /// </summary>
    public const string AD_REWARDED_VIDEO = "rewarded_video";
    public const string AD_USD = "USD";
    public const string SOCIAL_FACEBOOK = "facebook";
}
public class SocialType
{
    public const string SOCIAL_FACEBOOK = "facebook";
}
/// <summary>
/// Codes are 1, 3 and 4, with no value 2 defined here, so a receiver must not assume a contiguous
/// range.
/// </summary>
public class LogoutMethod {
    //正常退出游戏
    public const int Normal = 1;
    //退后台时长用户自己杀进程
    public const int Kill = 3;
    //退后台游戏进程超时被操作系统杀掉
    public const int Timeout = 4;
}
/// <summary>
/// Result labels are fixed Chinese text and are not looked up through LocalizedUtils.
/// </summary>
public class EduStatKey {
    public const string SuccResult = "成功";
    public const string FailResult = "失败";
}
public class EduReason {
    public const string Upgrade = "升级";
}
/// <summary>
/// Direction of a resource change: 0 for a decrease, 1 for an increase.
/// </summary>
public class EduStatMethod {
    public const int Reduce = 0;
    public const int Add = 1;
}
public class StatItemType {
    public const int ItemResource = 0;
    public const int ItemEquip = 1;
}
public class StatItemId {
    public const int Energy = 1;
}
public class StatItemName {
    public const string Energy = "能量";
}
public class EduContentType {
    public const string Talent = "天赋升级";
    public const string Npc = "好感升级";
}
public class EduTaskType {
    public const string Normal = "日常任务";
    public const string Special = "特殊任务";
}
/// <summary>
/// Outcome codes start at 0 with Start, so an int left at its default reads as Start.
/// </summary>
public class EduTaskResult {
    //任务开始
    public const int Start = 0;
    //任务完成
    public const int Complete = 1;
    //任务部分完成
    public const int PartComplete = 2;
}
public class EduBattleType
{
    public const string Normal = "普通";
}
/// <summary>
/// Codes 0 to 5 follow a battle from start to revive; as with task results, an unset int equals
/// Start.
/// </summary>
public class EduBattleResult {
    //战斗开始
    public const int Start = 0;
    //暂停
    public const int Pause = 1;
    //继续
    public const int Continue = 2;
    //成功
    public const int Success = 3;
    //失败
    public const int Failed = 4;
    //复活
    public const int Revive = 5;
}
/// <summary>
/// Integer flag, 0 for no and 1 for yes, rather than a bool.
/// </summary>
public class EduBattlePassed {
    public const int NO = 0;
    public const int YES = 1;
}
