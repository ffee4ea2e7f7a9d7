/// <summary>
/// Popup notification.弹框通知
/// </summary>

public class PopupNotification
{
    /// <summary>
    /// Notification name used as an identifier. The value matches the field name.
    /// </summary>
    public const string OptionUpdate = "OptionUpdate";
}
