/*
 * Runs the player on a short script and checks its printed lines: the StartNode tree, with an
 * adapter child, must appear before the Loading scene is reported, and the run must exit with code
 * 0.
 */
using System;
using Xunit;

namespace Game.Tests
{
    [Collection("player")]
    public class StartTests
    {
        [Fact]
        public void Splash_shows_the_start_node_then_loads_the_loading_scene()
        {
            var run = PlayerRun.Run("screen\nwait 2\nscreen\n");
            string[] lines = run.Lines;

            int splash = Array.FindIndex(lines, l => l.StartsWith("StartNode StartNode"));
            int loading = Array.FindIndex(lines, l => l.Contains("[Player] Scene loaded: Loading (1)"));
            Assert.True(splash >= 0, run.Output);
            Assert.Contains(lines, l => l.StartsWith("  StartAdapterNode adapterNode"));
            // FindIndex returns -1 when no line matches, so this also fails if the Loading line
            // never appears.
            Assert.True(loading > splash, run.Output);
            Assert.Equal(0, run.ExitCode);
        }
    }
}
