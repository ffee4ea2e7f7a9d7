/*
 * Starts the built player under dotnet in a child process, writes the whole command script to its
 * standard input and closes it, then returns the combined output and exit code. The save folder
 * reaches the player through the PERSISTENT_DATA_PATH environment variable, and the player binary
 * is found by walking up from the test directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Game.Tests
{
    /// <summary>Runs the built player (stubs/Player) in a child process with a command script, as a player would.</summary>
    public sealed class PlayerRun
    {
        public string Output { get; private set; }
        public int ExitCode { get; private set; }

        public static string NewSaveFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static PlayerRun Run(string script, string saveFolder = null, int timeoutSeconds = 120)
        {
            var info = new ProcessStartInfo("dotnet", "\"" + PlayerDll() + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            info.Environment["PERSISTENT_DATA_PATH"] = saveFolder ?? NewSaveFolder();
            using (var process = Process.Start(info))
            {
                // Both output streams are drained asynchronously before the script is written, so
                // a child that fills a pipe cannot block the write or the wait.
                var stderr = process.StandardError.ReadToEndAsync();
                var stdout = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(script.Replace("\r\n", "\n"));
                // Closing input marks the end of the script.
                process.StandardInput.Close();
                if (!process.WaitForExit(timeoutSeconds * 1000))
                {
                    process.Kill(true);
                    throw new TimeoutException("player did not end:\n" + stdout.Result);
                }
                // Stderr is appended after all of stdout, not interleaved with it.
                return new PlayerRun { Output = stdout.Result + stderr.Result, ExitCode = process.ExitCode };
            }
        }

        /// <summary>The run's output, a line each.</summary>
        public string[] Lines => Output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

        static string PlayerDll()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "Player")))
            {
                dir = dir.Parent;
            }
            string bin = Path.Combine(dir.FullName, "stubs", "Player", "bin");
            // Player.dll may sit in several build folders under bin; the most recently written one
            // wins.
            return Directory.GetFiles(bin, "Player.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
        }
    }
}
