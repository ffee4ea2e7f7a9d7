using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The loading screen: from the splash to the main scene, creating or logging in the player.</summary>
    [Collection("player")]
    public class LoadingTests
    {
        // Frames of screen prints while the loading window is up, then time to reach the main scene.
        static readonly string Script = "wait 0.5\n" + string.Concat(Enumerable.Repeat("screen\n", 120)) + "wait 4\n";

        [Fact]
        public void First_run_shows_the_loading_window_creates_a_player_and_opens_the_main_scene()
        {
            string save = PlayerRun.NewSaveFolder();
            var run = PlayerRun.Run(Script, save);

            Assert.Contains(run.Lines, l => l == "LoadingWindow LoadingWindow");
            Assert.Contains(run.Lines, l => l.Trim() == "GTextField versionLabel \"v1.0.0\"");
            Assert.Contains(run.Lines, l => l.Contains("[Player] Scene loaded: Education (2)"));
            string[] user = Player(save);
            Assert.Equal(32, user[1].Length);
        }

        [Fact]
        public void Second_run_logs_the_same_player_in_with_the_name_of_the_first()
        {
            string save = PlayerRun.NewSaveFolder();
            string greeting = PlayerRun.Run("wait 5\nscreen\n", save).Lines.First(l => l.Contains("npcLabel"));
            string[] first = Player(save);
            var run = PlayerRun.Run("wait 5\nscreen\n", save);
            string[] second = Player(save);

            Assert.Contains(run.Lines, l => l.Contains("[Player] Scene loaded: Education (2)"));
            Assert.Equal(first[1], second[1]);
            Assert.Equal(first[2], second[2]);
            Assert.Contains("欢迎你，" + first[4] + "！", greeting);
            Assert.Equal(first[4], second[4]);
            Assert.Contains(greeting, run.Lines);
            Assert.True(int.Parse(second[3]) > int.Parse(first[3]), string.Join(" ", first) + " / " + string.Join(" ", second));
        }
    
        /// <summary>The save's player: "player", user id, register time, last login time, name.</summary>
        static string[] Player(string save)
        {
            return DataTests.Line(DataTests.RunChild("user", save), "player ").Split(' ');
        }
    }
}
