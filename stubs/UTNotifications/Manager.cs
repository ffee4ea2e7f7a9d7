// Stand-in for UTNotifications (device notifications): Manager, ReceivedNotification, Button. Nothing is shown; the
// manager keeps the scheduled notifications, the badge and the enabled flag. The game's PushNotificationsProvider
// enum stays in src/UTNotifications.
#pragma warning disable CS0067 // click/receive events: no device delivers notifications here
using System;
using System.Collections.Generic;

namespace UTNotifications
{
    public class Button
    {
    }

    public class ReceivedNotification
    {
        public int id;
        public string title, text, notificationProfile;
        public IDictionary<string, string> userData;
        public int badgeNumber;
    }

    /// <summary>A notification waiting to be shown: first at `triggerAt`, then every `intervalSeconds` if repeating.</summary>
    public class ScheduledNotification : ReceivedNotification
    {
        public DateTime triggerAt;
        public int intervalSeconds;
    }

    public class Manager
    {
        static Manager instance;
        public static Manager Instance { get { return instance ?? (instance = new Manager()); } }

        public event Action OnInitialized;
        public event Action<string, string> OnSendRegistrationId;
        public event Action<ReceivedNotification> OnNotificationClicked;
        public event Action<IList<ReceivedNotification>> OnNotificationsReceived;

        public bool Initialized { get; private set; }
        public int Badge { get; private set; }
        public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();
        bool enabled = true;

        /// <summary>Local notifications only: no push provider registers, so OnSendRegistrationId is not raised.</summary>
        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            // Every argument is ignored and initialization always succeeds at once. The real
            // manager first sets up the device's notification service.
            Initialized = true;
            if (OnInitialized != null) OnInitialized();
            return true;
        }

        /// <summary>
        /// This is always true here. The real manager asks the device whether notifications are
        /// permitted.
        /// </summary>
        public bool NotificationsAllowed() { return true; }

        public bool NotificationsEnabled() { return enabled; }

        public void SetNotificationsEnabled(bool enabled)
        {
            this.enabled = enabled;
            if (!enabled) Scheduled.Clear();
        }

        public void SetBadge(int bandgeNumber) { Badge = bandgeNumber; }

        public void CancelAllNotifications() { Scheduled.Clear(); }

        public void CancelNotification(int id) { Scheduled.RemoveAll(n => n.id == id); }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1, ICollection<Button> buttons = null)
        {
            ScheduleNotificationRepeating(triggerInSeconds, 0, title, text, id, userData, notificationProfile, badgeNumber, buttons);
        }

        public void ScheduleNotificationRepeating(int firstTriggerInSeconds, int intervalSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1, ICollection<Button> buttons = null)
        {
            if (!Initialized || !enabled) return;
            CancelNotification(id);
            // Entries are only stored: nothing fires them, and nothing removes them once triggerAt
            // has passed.
            Scheduled.Add(new ScheduledNotification
            {
                id = id, title = title, text = text, userData = userData, notificationProfile = notificationProfile, badgeNumber = badgeNumber,
                triggerAt = DateTime.Now.AddSeconds(firstTriggerInSeconds), intervalSeconds = intervalSeconds,
            });
        }
    }
}
