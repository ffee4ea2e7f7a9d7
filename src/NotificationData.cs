/*
 * Wraps the UTNotifications plugin to keep one repeating local login reminder scheduled. Awake
 * hooks the plugin's events and initializes it when notifications are allowed; once it is
 * initialized, all pending notifications are cancelled. Registration, login, and a clicked or
 * received notification with the login id all lead to ScheduleLogin, which cancels that id and
 * schedules it again to repeat daily. A clicked notification is held in _clickedNotification until
 * HandleClickNotification consumes it. Every cancel and schedule call does nothing unless
 * notifications are allowed and the plugin reports Initialized.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Notification ids; ReceiveNotification switches on these to decide what to reschedule.
/// </summary>
public class UTNotificationId
{
    public const int  Login = 1;    
}

public sealed class NotificationManager : SingletonData<NotificationManager>
{
    /// <summary>
    /// 43200 seconds is 12 hours, used as an offset from ZeroTimeStamp in ScheduleLogin.
    /// </summary>
    public const int LocalNotificationLoginTime = 43200;

    /// <summary>
    /// Holds a clicked notification until HandleClickNotification handles it; it is set back to
    /// null afterwards so each click is handled once.
    /// </summary>
    private UTNotifications.ReceivedNotification _clickedNotification;

    public void HandleLogin()
    {
        // When notifications are not allowed, nothing is scheduled and any pending click stays
        // pending.
        if (!this.GetNotificationsAllowed())
            return;
        this.OnDidRegisterLocalNotification();
        this.HandleClickNotification();
    }

    public void HandleClickNotification()
    {
        if (this._clickedNotification == null)
            return;
        this.ReceiveNotification(this._clickedNotification);
        this._clickedNotification = null;
    }

    /// <summary>
    /// 推送角色
    /// </summary>
    public void ScheduleLogin()
    {
        // The old login reminder is cancelled before the early return, so when EducationNode is
        // missing no login reminder stays scheduled.
        CancelNotification(UTNotificationId.Login);
        if (EducationUI.EducationNode.Instance == null)
        {
            //数据还没加载  取消这周期的推送
            return;
        }
        string text = LocalizedUtils.StringForKey("忙完了没，你的艺人都在摸鱼啦，快来压榨他们~");
        //    发送时间20点，特殊逻辑： 如果当前时间大于 12点 并小于20点，应该在当天发送时间20点通知
        int time = 0;
        // Both marks count back from ZeroTimeStamp: zeroTimeStamp is 12 hours before it and
        // eightTimeStamp is 4 hours before it.
        int zeroTimeStamp = NTPManager.Instance.ZeroTimeStamp - LocalNotificationLoginTime;
        int eightTimeStamp = NTPManager.Instance.ZeroTimeStamp - 4 * 3600;
        // There are three cases for the delay in seconds: before the first mark, wait until it;
        // between the marks, wait until the second; after the second, wait until 12 hours past
        // ZeroTimeStamp. For example, with now 3 hours before ZeroTimeStamp, the delay is 43200 +
        // 10800 = 54000.
        if (NTPManager.Instance.time > zeroTimeStamp)
        {
            if (NTPManager.Instance.time > eightTimeStamp)
            {
                time = NTPManager.Instance.ZeroTimeStamp + LocalNotificationLoginTime - NTPManager.Instance.time;
                Debug.Log("取第二天 中午 12点 的时间差 " + time);
            }
            else
            {
                time = eightTimeStamp - NTPManager.Instance.time;
                Debug.Log("取当天 晚上 8点 的时间差 " + time);
            }
        }
        else
        {
            time = zeroTimeStamp - NTPManager.Instance.time;
            Debug.Log("取当天 中午 12点 的时间差 " + time);
        }
        // Repeats every 86400 seconds (24 hours); the empty title is replaced by the localized app
        // name inside CreateRepeatingScheduledNotifications.
        CreateRepeatingScheduledNotifications(time, 86400, string.Empty, text, UTNotificationId.Login);
    }

    public void ReceiveNotification(UTNotifications.ReceivedNotification notification)
    {
        Debug.Log("NotificationManager.ReceiveNotification : " + notification.id);
        // Only the login id is acted on; other ids are logged and ignored.
        switch ((int)notification.id)
        {
            case UTNotificationId.Login:
                this.ScheduleLogin();
                break;

            default:
                break;
        }
    }

    public void OnDidRegisterLocalNotification()
    {
        ScheduleLogin();
    }

    public void Register()
    {

    }

    protected override void OnInit()
    {

	}
    public void Awake()
	{
        // Handlers are attached before Initialize is called, so they are in place for any callback
        // the plugin raises from then on.
        var m = UTNotifications.Manager.Instance;
        m.OnInitialized += OnInitialized;
        m.OnSendRegistrationId += this.SendRegistrationId;
        m.OnNotificationClicked += this.OnNotificationClicked;
        m.OnNotificationsReceived += this.OnNotificationsReceived;

		// Initialize runs only when notifications are allowed; the schedule and cancel methods
		// also check Initialized on their own.
		if (this.GetNotificationsAllowed())
		{
			this.Initialize();
		}
    }


    private void Initialize()
	{
        var m = UTNotifications.Manager.Instance;
        // The result and the enabled state are only logged, not acted on.
        bool result = m.Initialize(true, 0, false);
		Debug.Log("NotificationManager.UTNotifications Initialize: " + result.ToString());
		
		var data = m.NotificationsEnabled();
		Debug.Log("NotificationManager.UTNotifications enabled: " + data.ToString());
	}

    private void SetBadge(int count)
    {
        UTNotifications.Manager.Instance.SetBadge(count);
    }

	public bool GetNotificationsAllowed()
	{
		return UTNotifications.Manager.Instance.NotificationsAllowed();
	}

    private void OnInitialized()
    {
        // As soon as the plugin reports it is initialized, every scheduled notification is
        // cancelled and the badge is reset to 0.
        this.CancelAllNotifications();
    }

    private void SendRegistrationId(string providerName, string registrationId)
    {
        // The identifier is built only for the log line; registrationId is not stored, and
        // registering just reschedules the login reminder.
        string uuID = DeviceUtils.GenerateGlobalUniqueIdentifier();
        Debug.Log("NotificationManager.Identifier " + uuID + " providerName " + providerName + " registrationId " + registrationId);
        this.OnDidRegisterLocalNotification();
    }

    private void OnNotificationClicked(UTNotifications.ReceivedNotification notification)
    {
        // Stored first so that HandleClickNotification finds it, handles it and then clears it.
        this._clickedNotification = notification;
        Debug.Log("NotificationManager.Click Notification id: " + this._clickedNotification.id);
        this.HandleClickNotification();
    }

    private void OnNotificationsReceived(IList<UTNotifications.ReceivedNotification> receivedNotifications)
    {
        // Only the first notification in a batch is handled; an empty list does nothing.
        if (receivedNotifications.Count > 0)
        {
            UTNotifications.ReceivedNotification notification = receivedNotifications[0];
            Debug.Log("NotificationManager.OnNotificationsReceived id: " + notification.id);
            this.ReceiveNotification(notification);
        }
    }

    public void UnregistersNotification()
    {
        // Turns notifications off in the plugin; notifications already scheduled are not cancelled
        // here.
        UTNotifications.Manager.Instance.SetNotificationsEnabled(false);
    }

    /// <summary>
    /// Cancels all notifications. This method should be called on game initialization.
    /// </summary>
    public void CancelAllNotifications()
	{
        // Both gates must pass, allowed and plugin initialized; otherwise the call is skipped
        // without a message.
        if (!(this.GetNotificationsAllowed() && UTNotifications.Manager.Instance.Initialized))
            return;
        UTNotifications.Manager.Instance.CancelAllNotifications();
        this.SetBadge(0);
        Debug.Log("NotificationManager.CancelAllNotifications");
    }

    /// <summary>
    /// Cancels notifications by id.
    /// </summary>
    public void CancelNotification(int id)
    {
        if (!(this.GetNotificationsAllowed() && UTNotifications.Manager.Instance.Initialized))
            return;
        UTNotifications.Manager.Instance.CancelNotification(id);
        Debug.Log("NotificationManager.CancelNotification:" + id);
    }

    /// <summary>
    /// Registers the notifications.
    /// </summary>
    private void RegisterNotifications()
    {
        this.Initialize();
    }

    /// <summary>
    /// Creates the scheduled notifications.
    /// </summary>
    /// <param name='time'>
    /// Time in seconds from now.
    /// </param>
    /// <param name='title'>
    /// Notification title.
    /// </param>
    /// <param name='text'>
    /// Notification text.
    /// </param>
    /// <param name='id'>
    /// Notification id.
    /// </param>
    public void CreateScheduledNotifications(int time, string title, string text, int id)
    {
        Debug.Log("NotificationManager.CreateScheduledNotifications in time: " + time);
        if (!(this.GetNotificationsAllowed() && UTNotifications.Manager.Instance.Initialized))
            return;
        // The title argument is always replaced by the localized "AppName", so a caller's title
        // has no effect; text is used as a localization key.
        title = LocalizedUtils.StringForKey("AppName");
        Debug.Log("NotificationManager.Manager.Instance.ScheduleNotification in time: " + time);
        UTNotifications.Manager.Instance.ScheduleNotification(time, title, LocalizedUtils.StringForKey(text), id, (IDictionary<string, string>)null, "default", 1, (ICollection<UTNotifications.Button>)null);
    }

    /// <summary>
    /// Creates the repeating scheduled notifications.
    /// </summary>
    /// <param name='firstTriggerInSeconds'>
    /// Delay until first notification is triggered in seconds from now.
    /// </param>
    /// <param name='intervalSeconds'>
    /// Interval (in seconds) between repeats of this notification.
    /// </param>
    /// <param name='title'>
    /// Notification title.
    /// </param>
    /// <param name='text'>
    /// Notification text.
    /// </param>
    /// <param name='id'>
    /// Notification id.
    /// </param>
    public void CreateRepeatingScheduledNotifications(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id)
    {
        Debug.Log("NotificationManager.CreateRepeatingScheduledNotifications in firstTriggerInSeconds: " + firstTriggerInSeconds);
        Debug.Log("NotificationManager.CreateRepeatingScheduledNotifications in intervalSeconds: " + intervalSeconds);
        if (!(this.GetNotificationsAllowed() && UTNotifications.Manager.Instance.Initialized))
            return;
        title = LocalizedUtils.StringForKey("AppName");
        // Same title override as the one-shot version; "default" and 1 are passed straight to the
        // plugin.
        UTNotifications.Manager.Instance.ScheduleNotificationRepeating(firstTriggerInSeconds, intervalSeconds, title, LocalizedUtils.StringForKey(text), id, (IDictionary<string, string>)null, "default", 1, (ICollection<UTNotifications.Button>)null);
	}

	public bool HasRegisterNotification()
	{
        // Reports only whether notifications are allowed, not whether anything has been scheduled.
        return this.GetNotificationsAllowed();
	}
}
