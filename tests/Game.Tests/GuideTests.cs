using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Guide 1 restarted after a quit.</summary>
    [Collection("player")]
    public class GuideTests
    {
        const string Main = "EducationAdapterNode/adapterNode/mainNode/";

        [Fact]
        public void Guide_1_restarted_after_paying_the_first_scout_still_ends_with_the_calendar_running()
        {
            string save = PlayerRun.NewSaveFolder();
            // First run: pay the scout letter (all the gold), then quit before picking.
            PlayerRun.Run("wait 5\ntap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab5\nwait 1\ntap " + Main + "scoutNode/scoutBtn1/getBtn\nwait 1\n", save);
            // Second run: the pick is offered again, then guide 1 restarts; an activity earns the gold it waits for.
            var run = PlayerRun.Run("wait 5\ntap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode1\nwait 1\n"
                + "tap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab5\nwait 1\ntap GuideNodeLayer/touchGuideNode\nwait 1\n"
                + "tap " + Main + "tab1\nwait 1\ntap " + Main + "selectActivityNode/node1\nwait 1\n"
                + "tap SelectIdolWindow/SelectIdolMainNode/adapterNode/mainNode/confirmBtn\nwait 5\n"
                + "tap " + Main + "selectActivityNode/node1\nwait 1\ntap " + Main + "tab5\nwait 1\nscreen\nwait 3\nscreen\n", save);

            var screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 2, run.Output);
            Assert.DoesNotContain(screens[0], l => l.StartsWith("GuideNodeLayer"));
            string date = screens[0].First(l => l.Trim().StartsWith("GTextField titleLabel \"1-"));
            Assert.DoesNotContain(date, screens[1]);
            Assert.Contains("\"1\":{\"id\":1,\"triggerCount\":1,\"completeCount\":1,", DataTests.RunChild("get guide", save));
        }
    }
}
