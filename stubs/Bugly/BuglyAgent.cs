// Stand-in for Bugly (crash reporting SDK): BuglyAgent and LogSeverity. Keeps its settings; nothing is reported.
public enum LogSeverity { Log, LogDebug, LogInfo, LogWarning, LogAssert, LogError, LogException }

public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static string AppId { get; private set; }
    public static string Channel { get; private set; }
    public static string Version { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }

    public static void ConfigDebugMode(bool enable) { DebugMode = enable; }

    /// <summary>
    /// Only channel and version are kept here; user and delay are ignored.
    /// </summary>
    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
    }

    public static void InitWithAppId(string appId) { AppId = appId; }

    public static void EnableExceptionHandler() { ExceptionHandlerEnabled = true; }

    public static void PrintLog(LogSeverity level, string format, params object[] args) { }
}
