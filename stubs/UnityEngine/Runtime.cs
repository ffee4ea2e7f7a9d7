// Stand-in for UnityEngine (engine): Time, Application, Screen, Input, SystemInfo, Debug on the real clock and console.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static float t, unscaledT, dt, unscaledDt;
        internal static float timeSinceLevelLoadStart;
        internal static void Advance(float realDelta)
        {
            unscaledDt = realDelta; unscaledT += realDelta;
            // deltaTime is the real step times timeScale with no cap, while Unity clamps it to
            // maximumDeltaTime, which this stub never reads.
            dt = realDelta * timeScale; t += dt;
            frameCount++;
        }
        public static float time { get { return t; } }
        public static float deltaTime { get { return dt; } }
        public static float unscaledTime { get { return unscaledT; } }
        public static float unscaledDeltaTime { get { return unscaledDt; } }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return Engine.realtime; } }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        static string dataPath;
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    // The path comes from the PERSISTENT_DATA_PATH variable or a folder beside the
                    // assembly and is created on first read, while Unity's path is fixed per
                    // platform.
                    dataPath = string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "PersistentData") : Path.GetFullPath(env);
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }
        /// <summary>
        /// Platform, systemLanguage and internetReachability are fixed at Android, Simplified
        /// Chinese and no network, whatever the machine, unlike Unity's live values.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string version { get { return "1.0.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
        public static void Quit() { Engine.quitRequested = true; }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1080×1920, unlike Unity, which reports the current display or
        /// window.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// No touch ever reaches this stub.
        /// </summary>
        public static int touchCount { get { return 0; } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319 }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string deviceUniqueIdentifier
        {
            get { return "standin-" + Math.Abs(Environment.MachineName.GetHashCode()).ToString("x8"); }
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        internal bool Allows(LogType t) { return logEnabled && (t == LogType.Exception || t <= filterLogType); }
    }

    public static class Debug
    {
        static readonly Logger logger = new Logger();
        static readonly object gate = new object();
        public static ILogger unityLogger { get { return logger; } }
        static void Write(LogType t, string tag, object message)
        {
            if (!logger.Allows(t)) return;
            lock (gate) Console.Out.WriteLine("[" + tag + "] " + (message == null ? "Null" : message.ToString()));
        }
        public static void Log(object message) { Write(LogType.Log, "Log", message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, "Warning", message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, "Error", message); }
        public static void LogException(Exception exception)
        {
            if (!logger.Allows(LogType.Exception)) return;
            lock (gate)
            {
                Console.Out.WriteLine("[Exception] " + exception.GetType().FullName + ": " + exception.Message);
                if (exception.StackTrace != null) Console.Out.WriteLine(exception.StackTrace);
            }
        }
    }
}
