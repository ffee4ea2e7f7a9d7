/*
 * A class fixture edits a fresh save's guide, resource and activity tables, then runs the player
 * once with a script of taps, waits and eight screen prints. Every fact reads those shared screens
 * by index instead of starting its own run. Screens 0 to 7 follow the script: after loading, after
 * closing the level-up window, after confirming the reward, after tab5, after picking an idol,
 * after each of two guide taps, and after month 4 on tab2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One run from a save edited to the eve of company level 2 (tables resource, activity, guide): the level-up window,
    /// its reward, then guide 2 and guide 3, which both come with level 2.
    /// </summary>
    public sealed class LevelUpRun
    {
        /// <summary>
        /// Path prefix of the hub's main node, shared by the tab, scout and calendar taps in the
        /// script.
        /// </summary>
        const string Main = "EducationAdapterNode/adapterNode/mainNode/";

        public readonly PlayerRun Run;
        public readonly List<string[]> Screens;

        public LevelUpRun()
        {
            string save = PlayerRun.NewSaveFolder();
            // All three tables are read in one child run and written back in one more before the
            // player starts, so the run begins from the edited state.
            SaveTables.Edit(save,
                // Guide 1 done, so that it does not take the taps.
                ("guide", t => t["1"]["complete"] = true),
                // comexp 100 reaches company 2; gold 3000 pays scout 2, which guide 2 points at.
                ("resource", t => { t["resource"]["data"][0]["count"] = 3000; t["resource"]["data"][3]["count"] = 100; }),
                // A normal slot and a story slot on the board.
                ("activity", t =>
                {
                    t["activity"]["company"] = 1;
                    var slots = t["activity"]["data"];
                    // Both slots get the same status and entry id and differ only in type, so the
                    // level-up has to cope with a story slot beside a normal one.
                    slots[0]["status"] = 2; slots[0]["type"] = "normal"; slots[0]["entryId"] = 1;
                    slots[1]["status"] = 2; slots[1]["type"] = "story"; slots[1]["entryId"] = 1;
                }));

            // Each screen command prints one snapshot, eight in all, which Screen checks before
            // indexing; the waits give windows and guides time to appear after each tap.
            Run = PlayerRun.Run("wait 5\nscreen\n"
                + "tap CompanyUpgradeWindow/CompanyUpgradeMainNode/adapterNode/fullScreenCloseButton\nwait 1\nscreen\n"
                + "tap GetRewardWindow/GetRewardMainNode/adapterNode/mainNode/confirmBtn\nwait 2\nscreen\n"
                + "tap " + Main + "tab5\nwait 1\nscreen\ntap " + Main + "scoutNode/scoutBtn2/getBtn\nwait 1\n"
                + "tap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode1\nwait 2\nscreen\n"
                + "tap GuideNodeLayer/touchGuideNode\nwait 1\nscreen\ntap GuideNodeLayer/touchGuideNode\nwait 1\nscreen\n"
                + "tap " + Main + "tab2\nwait 1\ntap " + Main + "calenderNode/monthNode4\nwait 1\nscreen\n", save);
            Screens = HubTests.Screens(Run.Lines);
        }

        public string[] Screen(int index)
        {
            // A count other than eight means the script went off course, so the assertion fails
            // with the whole run output instead of an index error.
            Assert.True(Screens.Count == 8, Run.Output);
            return Screens[index];
        }

        public static bool Npc(string[] screen, string text)
        {
            // Compares the whole trimmed line, so text must be the full label and not a part of
            // it.
            return screen.Any(l => l.Trim() == "GRichTextField npcLabel \"" + text + "\"");
        }
    }

    [Collection("player")]
    public class LevelUpTests : IClassFixture<LevelUpRun>
    {
        readonly LevelUpRun _run;

        public LevelUpTests(LevelUpRun run)
        {
            _run = run;
        }

        [Fact]
        public void Level_up_with_a_story_slot_on_the_board_completes()
        {
            Assert.Contains(_run.Screen(0), l => l.Trim() == "GTextField lvLabel \"LV.2\"");
            Assert.DoesNotContain(_run.Screen(1), l => l.StartsWith("CompanyUpgradeWindow"));
            Assert.Contains(_run.Screen(1), l => l.Trim().StartsWith("ResourceNode gemNode \"30\""));
            Assert.DoesNotContain("Exception", _run.Run.Output);
        }

        [Fact]
        public void The_level_reward_window_shows_the_reward_and_closing_it_starts_guide_2()
        {
            string[] reward = _run.Screen(1);
            Assert.Contains(reward, l => l.StartsWith("GetRewardWindow"));
            Assert.Contains(reward, l => l.Trim() == "GTextField titleLabel \"升级奖励\"");
            Assert.Contains(reward, l => l.Trim() == "GTextField titleLabel \"钻石\"");
            Assert.DoesNotContain(_run.Screen(2), l => l.StartsWith("GetRewardWindow"));
            Assert.True(LevelUpRun.Npc(_run.Screen(2), "新的星探渠道开放了。"));
            Assert.True(LevelUpRun.Npc(_run.Screen(3), "试试看吧。"));
        }

        [Fact]
        public void Guide_3_runs_after_guide_2()
        {
            Assert.True(LevelUpRun.Npc(_run.Screen(4), "比赛开放了！"));
            Assert.True(LevelUpRun.Npc(_run.Screen(5), "这里是日期。"));
            Assert.True(LevelUpRun.Npc(_run.Screen(6), "去参加比赛吧。"));
            Assert.Contains(_run.Screen(7), l => l.StartsWith("PrizeWindow"));
            Assert.DoesNotContain(_run.Screen(7), l => l.StartsWith("GuideNodeLayer"));
        }
    }
}
