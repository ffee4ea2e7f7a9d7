using System;

/// <summary>
/// Pop-ups waiting to be shown on the home screen, as bit flags (PopupManager.TriggerPopupOption).
/// </summary>
[Flags]
public enum PopupNodeOption
{
    None = 0,
    URLScheme = 1 << 0,
    NotificationLink = 1 << 1,
    UpgradeCompany = 1 << 2,
    JoinPrize = 1 << 3,
    HireScout = 1 << 4,
    RateShow = 1 << 5,
}
