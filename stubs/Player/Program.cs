// Stand-in for the Unity player: holds the build's scene list, loads scene 0, runs frames at about 60 a second
// and, between frames, takes the commands typed on standard input (one a frame).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    // The build's scenes: name and the components of the one GameObject each scene holds (destroyed in this order, so
    // PretreatEducationController releases the hub before the UI goes).
    static readonly string[] SceneNames = { "Start", "Loading", "Education", "LoadingTransitionScene" };
    static readonly string[][] SceneComponents =
    {
        new[] { "FairyGUI.UIPanel", "StartController" },
        new[] { "LoadingController" },
        new[] { "PretreatEducationController", "FairyGUI.UIPanel", "EducationController" },
        new[] { "TransitionController" },
    };
    /// <summary>
    /// The pace here is fixed at 60 frames a second and does not follow Application.targetFrameRate
    /// or the vSync setting, which set the frame rate of a Unity player.
    /// </summary>
    const double FrameSeconds = 1.0 / 60;

    /// <summary>
    /// A Unity player runs until the app closes, but this loop also ends when standard input
    /// closes, on a quit command, or when EngineHost reports a quit request, and Main then returns
    /// 0 in each case.
    /// </summary>
    static int Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Console.InputEncoding = new UTF8Encoding(false);
        var commands = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("[Player] Scene loaded: " + scene.name + " (" + scene.buildIndex + ")");
        EngineHost.SetScenes(SceneNames, BuildScene);
        EngineHost.LoadFirstScene();

        var clock = System.Diagnostics.Stopwatch.StartNew();
        double waitUntil = 0, nextFrame = 0;
        while (true)
        {
            EngineHost.RunFrame();
            if (EngineHost.QuitRequested) break;
            double now = clock.Elapsed.TotalSeconds;
            if (now >= waitUntil)
            {
                string command;
                if (commands.TryTake(out command))
                {
                    if (!Run(command.Trim(), now, ref waitUntil)) break;
                }
                else if (commands.IsCompleted) break;
            }
            nextFrame = Math.Max(nextFrame + FrameSeconds, clock.Elapsed.TotalSeconds - FrameSeconds);
            int sleep = (int)((nextFrame - clock.Elapsed.TotalSeconds) * 1000);
            if (sleep > 0) Thread.Sleep(sleep);
        }
        EngineHost.Quit();
        Console.Out.Flush();
        return 0;
    }

    /// <summary>Builds scene <paramref name="index"/>: one GameObject with the scene's components.</summary>
    static void BuildScene(int index)
    {
        // A Unity player loads a scene's saved objects from the build; here a scene is only this
        // one new GameObject, given the listed components in order, and any type that cannot be
        // found is logged and left out.
        var go = new GameObject(SceneNames[index]);
        foreach (string name in SceneComponents[index])
        {
            Type type = name.StartsWith("FairyGUI.") ? typeof(UnityEngine.Object).Assembly.GetType(name) : GameType(name);
            if (type == null)
            {
                Debug.LogException(new TypeLoadException("component " + name.Substring(name.LastIndexOf('.') + 1) + " is not in the build"));
                continue;
            }
            go.AddComponent(type);
        }
    }

    static Type GameType(string name)
    {
        try { return Assembly.Load(new AssemblyName("Game")).GetType(name); }
        catch (Exception) { return null; }
    }

    /// <summary>Runs one command; false when the player is to quit.</summary>
    static bool Run(string command, double now, ref double waitUntil)
    {
        if (command.Length == 0) return true;
        int space = command.IndexOf(' ');
        string verb = space < 0 ? command : command.Substring(0, space);
        string rest = space < 0 ? "" : command.Substring(space + 1).Trim();
        try
        {
            switch (verb)
            {
                case "screen":
                    string screen = PlayerConsole.Dump();
                    Console.Write(screen.Length == 0 || screen.EndsWith("\n") ? screen : screen + "\n");
                    return true;
                case "tap":
                    Report(PlayerConsole.Tap(rest));
                    return true;
                case "where":
                    Console.WriteLine("[Player] " + PlayerConsole.Where(rest));
                    return true;
                case "type":
                    int sp = rest.IndexOf(' ');
                    Report(PlayerConsole.Type(sp < 0 ? rest : rest.Substring(0, sp), sp < 0 ? "" : rest.Substring(sp + 1)));
                    return true;
                case "wait":
                    double s;
                    if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) break;
                    waitUntil = now + s;
                    return true;
                case "back":
                    EngineHost.PressKey(KeyCode.Escape);
                    return true;
                case "pause":
                    EngineHost.Broadcast("OnApplicationPause", true);
                    EngineHost.Broadcast("OnApplicationFocus", false);
                    // What the device's notification service holds while the game is in the background.
                    foreach (UTNotifications.ScheduledNotification n in UTNotifications.Manager.Instance.Scheduled)
                    {
                        Console.WriteLine("[Player] Notification " + n.id + " at " + n.triggerAt.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
                            + (n.intervalSeconds > 0 ? ", every " + n.intervalSeconds + " s" : "") + ": " + n.text);
                    }
                    return true;
                case "resume":
                    EngineHost.Broadcast("OnApplicationPause", false);
                    EngineHost.Broadcast("OnApplicationFocus", true);
                    return true;
                case "quit":
                    return false;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return true;
        }
        Console.WriteLine("[Player] Unknown command: " + command);
        return true;
    }

    static void Report(string error)
    {
        if (error != null) Console.WriteLine("[Player] " + error);
    }
}
