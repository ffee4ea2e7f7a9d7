using System;

/// <summary>
/// Build-wide switches and device facts, with the values of a release (production) build.
/// </summary>
public static class CommonConfig
{
    // A release build: production on, test helpers (FPS overlay, guide skip prompt) off.
    private const bool kProduction = true;

    public static bool canShowFPS = false;
    public static bool canSkipGuide = false;
    public static bool DataHandlerCanUseTimer = true;
    public static bool TapticEngine = true;

    public const string StatTestUsedTimeKey = "StatTestUsedTime";

    // The channel the SDK is started with (LGSDKManager.Start).
    private const string kChannel = "jrtt";

    // No server or IP-info address ships with this code: the NTP request is never sent
    // (NTPManager.synchronizeTime keeps the device time) and GetIpInfo has no caller.
    private const string kProductionServerUrl = "";
    private const string kDevServerUrl = "";
    public static string GetIPInfoURL = string.Empty;

    public static string ServerUrl { get; private set; }

    public static string Device { get; set; }

    /// <summary>JSON array of ISO3 country codes, e.g. ["USA"]; set in Global.Awake.</summary>
    public static string MobileRegionJson { get; set; } = "[]";

    /// <summary>Whole hours of the device's standard offset; Global.Awake sets it from the device.</summary>
    public static int TimeZone { get; set; } = TimeZoneInfo.Local.BaseUtcOffset.Hours;

    public static bool IsProduction()
    {
        return kProduction;
    }

    public static bool IsDev()
    {
        return !kProduction;
    }

    public static string GetChannel()
    {
        return kChannel;
    }

    public static void InitServerUrl()
    {
        ServerUrl = IsProduction() ? kProductionServerUrl : kDevServerUrl;
    }
}
