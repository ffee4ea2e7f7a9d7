using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One run from a save edited to a later state (tables idol, activity, scout, guide), so that in a few seconds the
    /// player can pick a scouted idol who is already hired, claim a two-idol activity and play a story slot.
    /// </summary>
    public sealed class ActivityRulesRun
    {
        const string Main = "EducationAdapterNode/adapterNode/mainNode/";
        const string Story = "StoryWindow/StoryMainNode/adapterNode/mainNode/";

        public readonly PlayerRun Run;
        public readonly List<string[]> Screens;

        public ActivityRulesRun()
        {
            string save = PlayerRun.NewSaveFolder();
            SaveTables.Edit(save,
                // Guide 1 done, so that it does not take the taps.
                ("guide", t => t["1"]["complete"] = true),
                // Idols 1 and 3 (act 10 each) hired and at work on slot 1.
                ("idol", t => { foreach (var idol in t["idol"]["data"].AsArray()) if ((int)idol["id"] % 2 == 1 && (int)idol["id"] < 5) idol["status"] = 3; }),
                // Slot 1: 综艺节目 (two idols, act 20, extra +5 gem) finished by idols 1 and 3; slot 2: a story.
                ("activity", t =>
                {
                    t["activity"]["company"] = 1;
                    var slots = t["activity"]["data"];
                    slots[0]["status"] = 4; slots[0]["type"] = "normal"; slots[0]["entryId"] = 5; slots[0]["idolId"] = new System.Text.Json.Nodes.JsonArray(1, 3);
                    slots[1]["status"] = 2; slots[1]["type"] = "story"; slots[1]["entryId"] = 1;
                }),
                // A paid scout whose candidates include idol 1, who is already hired.
                ("scout", t => { t["scout"]["data"][0]["status"] = 3; t["scout"]["data"][0]["idolId"] = new System.Text.Json.Nodes.JsonArray(1, 2, 4); }));

            Run = PlayerRun.Run("wait 4\n"
                + "tap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode1\nwait 1\ntap " + Main + "tab4\nwait 1\nscreen\n"
                + "tap " + Main + "tab1\nwait 1\ntap " + Main + "selectActivityNode/node1\nwait 1\nscreen\n"
                + "tap " + Main + "selectActivityNode/node2\nwait 1\ntap " + Story + "selectBtn1\nwait 1\ntap " + Story + "bg\nwait 1\nscreen\n", save);
            Screens = HubTests.Screens(Run.Lines);
        }
    }

    [Collection("player")]
    public class ActivityRulesTests : IClassFixture<ActivityRulesRun>
    {
        readonly ActivityRulesRun _run;

        public ActivityRulesTests(ActivityRulesRun run)
        {
            _run = run;
            Assert.True(run.Screens.Count == 3, run.Run.Output);
        }

        [Fact]
        public void Picking_an_already_hired_idol_never_lists_her_twice()
        {
            string[] idols = _run.Screens[0];
            Assert.Equal(2, idols.Count(l => l.Trim() == "IdolManageIconNode IdolManageIconNode [page=star1]"));
            Assert.Equal(2, idols.Count(l => l.Trim() == "IdolUnitNode IdolUnitNode"));
        }

        [Fact]
        public void A_team_whose_summed_property_meets_the_requirement_gets_the_extra_reward()
        {
            Assert.Contains(_run.Screens[1], l => l.Trim().StartsWith("ResourceNode gemNode \"25\""));
        }

        [Fact]
        public void A_finished_story_gives_its_slot_the_next_activity()
        {
            Assert.Contains(_run.Screens[2], l => l.Trim().StartsWith("SelectActivityCellNode node2 ") && l.EndsWith("[typePage=normal]"));
            Assert.DoesNotContain("Exception", _run.Run.Output);
        }
    }
}
