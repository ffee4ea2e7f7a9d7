namespace UTNotifications
{
    /// <summary>
    /// APNS is 0, so default(PushNotificationsProvider) is APNS.
    /// </summary>
    public enum PushNotificationsProvider
    {
        APNS,   // Apple Push Notification Service
        FCM,    // Firebase Cloud Messaging
        ADM,    // Amazon Device Messaging
        WNS     // Windows Notification Service
    }
}
