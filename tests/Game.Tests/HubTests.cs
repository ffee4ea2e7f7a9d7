/*
 * Drives one scripted player run through guide 1, the first scout and every tab, then checks the
 * six screen prints it logs, in order. Screens cuts those prints out of a run's lines; the other
 * player tests use it as well and pick lines from its results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The company hub in scene 2: top bar, company scene, the five tabs and the game calendar.</summary>
    [Collection("player")]
    public class HubTests
    {
        const string Main = "EducationAdapterNode/adapterNode/mainNode/";

        [Fact]
        public void Hub_shows_its_tabs_pages_and_the_calendar_advances()
        {
            // The first guide asks to scout an idol from the scout page, then pauses the calendar until the activity tab.
            string script = "wait 5\nscreen\n"
                + "tap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab5\nwait 1\nscreen\n"
                + "tap " + Main + "scoutNode/scoutBtn1/getBtn\nwait 1\n"
                + "tap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode1\nwait 1\n"
                + "tap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab1\nwait 1\nscreen\n"
                + "tap " + Main + "tab2\nwait 0.5\nscreen\n"
                + "tap " + Main + "tab4\nwait 0.5\nscreen\n"
                + "tap " + Main + "tab3\nwait 5\nscreen\n";
            var run = PlayerRun.Run(script);
            List<string[]> screens = Screens(run.Lines);
            // The script has six screen commands; on a mismatch the whole player output becomes
            // the failure message.
            Assert.True(screens.Count == 6, run.Output);

            // The first print, five seconds after start, shows year 1, day 1-1, 500 gold, 20 gems
            // and a full 30/30 energy.
            string[] hub = screens[0];
            Assert.Contains("    EducationNode mainNode [page=mainScene]", hub);
            Assert.Contains(hub, l => l.Trim() == "GTextField yearLabel \"第 1 年\"");
            Assert.Contains(hub, l => l.Trim() == "GTextField titleLabel \"1-1\"");
            Assert.Contains(hub, l => l.Trim().StartsWith("ResourceNode goldNode \"500\""));
            Assert.Contains(hub, l => l.Trim().StartsWith("ResourceNode gemNode \"20\""));
            Assert.Contains(hub, l => l.Trim().StartsWith("ResourceNode energyNode \"30/30\""));
            Assert.Contains(hub, l => l.Trim() == "CompanyBarNode companyNode");
            Assert.Contains(hub, l => l.Trim() == "BossNode BossNode");
            for (int tab = 1; tab <= 5; tab++)
            {
                Assert.Contains(hub, l => l.Trim().StartsWith("TabButton tab" + tab + " "));
            }

            // Prints 1 to 4 follow the taps on tabs 5, 1, 2 and 4, so tab 2 shows the prize page
            // that holds the calendar.
            AssertPage(screens[1], "scout", "ScoutNode scoutNode");
            AssertPage(screens[2], "selectActivity", "SelectActivityNode selectActivityNode");
            Assert.Contains(screens[2], l => l.Trim() == "IdolUnitNode IdolUnitNode");
            AssertPage(screens[3], "prize", "CalendarNode calenderNode");
            AssertPage(screens[4], "idol", "IdolManageNode idolNode");
            // After tab 3 and five more seconds, the main scene no longer shows day 1-1, so the
            // calendar has moved on.
            Assert.Contains("    EducationNode mainNode [page=mainScene]", screens[5]);
            Assert.DoesNotContain(screens[5], l => l.Trim() == "GTextField titleLabel \"1-1\"");
        }

        static void AssertPage(string[] screen, string page, string content)
        {
            // The page line sits at four spaces and the content at six, so the content must be
            // exactly one level below mainNode.
            Assert.Contains("    EducationNode mainNode [page=" + page + "]", screen);
            Assert.Contains(screen, l => l.StartsWith("      " + content));
        }

        /// <summary>The screen prints of a run, each from the hub's root line to the next print or the next player line.</summary>
        internal static List<string[]> Screens(string[] lines)
        {
            const string Root = "EducationAdapterNode EducationAdapterNode";
            var screens = new List<string[]>();
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] != Root) continue;
                // A print runs from a root line until the next root line or a line that opens with
                // "[" at column 0, such as a [Player] line; other unindented lines, like popup
                // windows, stay in it. For example "[Player] a", root, "  x", "PickIdolWindow p",
                // "[Player] b" give one print of three lines.
                int end = i + 1;
                while (end < lines.Length && lines[end] != Root && (lines[end].StartsWith(" ") || !lines[end].StartsWith("["))) end++;
                screens.Add(lines.Skip(i).Take(end - i).ToArray());
            }
            return screens;
        }
    }
}
