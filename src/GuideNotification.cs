/**
 * auto generate don't modify manually.
 **/
public class GuideNotification
{

 	/// <summary>
 	/// Each value equals its constant's name, so the posted name matches the identifier. When sent
 	/// through GuideDataHandler.PostNotification, these reach observers only while a guide is
 	/// running.
 	/// </summary>
 	public const string PopupWindowOnShowNotification = "PopupWindowOnShowNotification";
	public const string PopupWindowOnHideNotification = "PopupWindowOnHideNotification";
	public const string PopupWindowWillHideNotification = "PopupWindowWillHideNotification";
	public const string TouchGuideLayerMaskNotification = "TouchGuideLayerMaskNotification";
	public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";
	public const string GuideStepInTouchBlockButtonNotification = "GuideStepInTouchBlockButtonNotification";
	public const string GuideTouchBossBtnNotification = "GuideTouchBossBtnNotification";
	public const string GuideTouchScoutBtnNotification = "GuideTouchScoutBtnNotification";
	public const string GuideTouchCalenderBtnNotification = "GuideTouchCalenderBtnNotification";
	public const string GuideTouchPrizeBtnNotification = "GuideTouchPrizeBtnNotification";
	public const string GuideTouchActivityBtnNotification = "GuideTouchActivityBtnNotification";
	public const string GuideClaimActivityNotification = "GuideClaimActivityNotification";
	public const string GuideUpdateGoldNotification = "GuideUpdateGoldNotification";
	public const string GuideTouchScoutCellBtnNotification = "GuideTouchScoutCellBtnNotification";
	/// <summary>
	/// When posted through GuideDataHandler.PostNotificationGuide, a guide check notification is
	/// dropped once the guide id passed with it has a completed record in user data.
	/// </summary>
	public const string Guide2CheckNotification = "Guide2CheckNotification";
	public const string Guide3CheckNotification = "Guide3CheckNotification";
	public const string Guide8CheckNotification = "Guide8CheckNotification";
	public const string Guide9CheckNotification = "Guide9CheckNotification";
}
