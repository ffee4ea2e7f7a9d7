/*
 * Checks the game's configs and saves through its real handlers, partly in child processes. The
 * first test loads the module list and then each module's config in this process. The other two
 * start the test assembly again through RunChild, pointing every child of a test at one save
 * folder, so that a later child reads what an earlier one stored; Line picks single lines of their
 * output to compare.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Configs and saves through the real handlers.</summary>
    [Collection("game")]
    public class DataTests
    {
        [Fact]
        public void Every_module_of_module_json_loads_from_the_shipped_files()
        {
            var modules = ConfigHandler<ModuleManager>.Instance;
            modules.LoadConfig();
            Assert.True(modules.configLoaded);
            Assert.Contains("idol", modules.moduleConfigs.Keys);
            foreach (var pair in modules.moduleConfigs)
            {
                pair.Value.LoadConfig();
                Assert.True(pair.Value.configLoaded, pair.Key);
            }
            Assert.Equal(500, DataHandler<ResourceDataHandler>.Instance.configRoot.getConfig(1).count);
            Assert.Equal(9, DataHandler<IdolDataHandler>.Instance.configRoot.configList.Count);
            Assert.Equal(3, DataHandler<ScoutDataHandler>.Instance.configRoot.configList.Count);
            Assert.True(DataHandler<CompanyDataHandler>.Instance.configRoot.configList.Count >= 3);
        }

        [Fact]
        public void Progress_of_one_process_is_read_back_by_the_next()
        {
            string save = PlayerRun.NewSaveFolder();
            string first = RunChild("play", save);
            string second = RunChild("read", save);

            // A new save holds 500 gold and 20 gems; play takes 120 gold and adds 5 gems, so 500 −
            // 120 = 380 and 20 + 5 = 25.
            Assert.Contains("gold 380 gem 25", first);
            string hired = first.Split('\n').First(l => l.StartsWith("hired "));
            // play hires an unhired idol, so the list must hold at least one id.
            Assert.NotEqual("hired ", hired.Trim());
            Assert.Equal(Line(first, "user "), Line(second, "user "));
            Assert.Contains("gold 380 gem 25", second);
            Assert.Equal(hired, Line(second, "hired "));
        }

        [Fact]
        public void An_unreadable_table_is_reset_from_the_config()
        {
            string save = PlayerRun.NewSaveFolder();
            RunChild("play", save);
            using (var db = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(save, "game.db")))
            {
                db.Open();
                var command = db.CreateCommand();
                // The resource row of the save's kv table is overwritten with text that is not
                // JSON; a count of 1 proves the first run stored that row.
                command.CommandText = "UPDATE kv SET value = $value WHERE key = $key";
                command.Parameters.AddWithValue("$value", "not a table");
                command.Parameters.AddWithValue("$key", "resource");
                Assert.Equal(1, command.ExecuteNonQuery());
            }
            // The next run shows the config's starting 500 gold and 20 gems in place of the 380
            // and 25 that play saved.
            Assert.Contains("gold 500 gem 20", RunChild("read", save));
        }

        internal static string Line(string output, string prefix)
        {
            return output.Split('\n').First(l => l.StartsWith(prefix)).Trim();
        }

        internal static string RunChild(string mode, string save, string input = "")
        {
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            info.ArgumentList.Add(typeof(ChildProgram).Assembly.Location);
            // Splitting on spaces turns a mode such as "get guide" into the separate arguments
            // ChildProgram.Main reads.
            foreach (string arg in mode.Split(' ')) info.ArgumentList.Add(arg);
            info.Environment["PERSISTENT_DATA_PATH"] = save;
            using (var process = Process.Start(info))
            {
                // Input is written and the stream closed before any reading, so the ReadLine loop
                // of a set child meets the end of input and returns.
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                // Standard error drains in the background while standard output is read to its
                // end, so neither pipe can fill up and stall the child.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output + error.Result);
                return output;
            }
        }
    }
}
