/*
 * Plays the hub's jobs through scripted player runs: activities, scouting, training, a
 * competition, energy, the company window, the scene's units, the back key and pausing. Most
 * scripts begin with HireFirstIdol and EarnFromFirstSlot so that a new save reaches a known state.
 * Tests that need a later state write save tables with SaveTables.Write between two runs on one
 * save folder. Each test cuts the run's output into prints with HubTests.Screens, checks them by
 * index, and finds lines with Line and their quoted text with Text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hub's jobs, each played through the player from a new save.</summary>
    [Collection("jobs")]
    public class JobTests
    {
        const string Main = "EducationAdapterNode/adapterNode/mainNode/";
        const string Slots = Main + "selectActivityNode/";
        const string SelectIdol = "SelectIdolWindow/SelectIdolMainNode/adapterNode/mainNode/";
        const string Scene = Main + "worldNode/touchNode/sceneNode/";
        const string EnergyAdd = "EnergyAddWindow/EnergyAddMainNode/adapterNode/mainNode/";
        const string Alert = "SimpleAlertWindow/AlertNode/adapterNode/contentNode/";

        // The first guide as a new player follows it: the first scout (500 gold) hires its first candidate, 林小雪
        // (beauty 15), then the activity tab opens. The first slot then holds 商场站台: 1 idol, 5 energy, 2 days, beauty
        // 10, 500 gold + 30 company exp + 20 exp, 2 gems more when the team meets the beauty.
        const string HireFirstIdol = "wait 5\ntap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab5\nwait 1\n"
            + "tap " + Main + "scoutNode/scoutBtn1/getBtn\nwait 1\n"
            + "tap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode1\nwait 1\n"
            + "tap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab1\nwait 1\n";
        // 商场站台 begun with the hired idol and claimed once its two days (2 s each) are over.
        const string EarnFromFirstSlot = "tap " + Slots + "node1\nwait 0.5\ntap " + SelectIdol + "confirmBtn\nwait 5\n"
            + "tap " + Slots + "node1\nwait 1\n";

        [Fact]
        public void Activity_begins_from_SelectIdolWindow_finishes_after_its_days_and_pays_when_claimed()
        {
            // Slots 3 and 4 are locked at company 1: a tap on them does nothing.
            string script = HireFirstIdol + "tap " + Slots + "node3\nwait 0.5\ntap " + Slots + "node4\nwait 0.5\n"
                + "tap " + Slots + "node1\nwait 0.5\nscreen\n"
                + "tap " + SelectIdol + "confirmBtn\nwait 0.5\nscreen\n"
                // The only idol is working now: the second slot has nobody to send.
                + "tap " + Slots + "node2\nwait 0.5\ntap " + SelectIdol + "confirmBtn\nscreen\n"
                + "tap SelectIdolWindow/SelectIdolMainNode/adapterNode/closeButton\nwait 4.5\nscreen\n"
                + "tap " + Slots + "node1\nwait 1\nscreen\n";
            // There are five screen commands, so five prints; the taps on the locked slots 3 and 4
            // add none.
            var run = PlayerRun.Run(script);
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 5, run.Output);
            Assert.DoesNotContain("[Exception]", run.Output);
            // Print 0 comes after the taps on slots 3, 4 and 1, so slot 3 still shows its lock and
            // slot 1's idol window is open.
            Assert.Contains("[page=lock]", Line(screens[0], "node3"));

            Assert.Equal("商场站台", Text(Line(screens[0], "SelectIdolWindow", "titleLabel")));
            Assert.NotNull(Line(screens[0], "SelectIdolWindow", "list", "SelectIdolIconNode"));
            // Confirming spends the 5 energy that 商场站台 asks for: 30 − 5 = 25.
            Assert.Equal("25/30", Text(Line(screens[1], "energyNode")));
            Assert.Contains("[page=working]", Line(screens[1], "node1"));
            // Two days to go, or one if a day has passed since.
            Assert.Contains(Text(Line(screens[1], "node1", "timeBar", "titleLabel")), new[] { "2天", "1天" });
            // With the only idol at work, confirming slot 2 gives the notice, leaves the window
            // open and does not begin the slot.
            Assert.Equal("艺人不满足活动要求", Text(Line(screens[2], "NoticeInformationNode", "titleLabel")));
            Assert.NotNull(Line(screens[2], "SelectIdolWindow"));
            Assert.Contains("[page=normal]", Line(screens[2], "node2"));
            // After the close and 4.5 s the two days are over; gold is still 0 after the scout's
            // 500.
            Assert.Contains("[page=finish]", Line(screens[3], "node1"));
            Assert.Equal("0", Text(Line(screens[3], "goldNode")));

            // The claim pays 0 + 500 gold and 20 + 2 gems, since beauty 15 meets the 10 asked for,
            // plus 30 of the 100 company exp.
            Assert.Equal("500", Text(Line(screens[4], "goldNode")));
            Assert.Equal("22", Text(Line(screens[4], "gemNode")));
            Assert.Equal("30/100", Text(Line(screens[4], "companyNode", "bar")));
            Assert.Contains("[page=normal]", Line(screens[4], "node1"));
        }

        [Fact]
        public void Scout_offers_its_candidates_again_after_a_restart_and_hires_the_picked_one()
        {
            string save = PlayerRun.NewSaveFolder();
            // The first run pays the scout and stops with the pick window still open.
            var first = PlayerRun.Run("wait 5\ntap GuideNodeLayer/touchGuideNode\nwait 1\ntap " + Main + "tab5\nwait 1\nscreen\n"
                + "tap " + Main + "scoutNode/scoutBtn1/getBtn\nwait 1\nscreen\n", save);
            // The game is quit with the pick still open, then started again.
            var second = PlayerRun.Run("wait 5\nscreen\n"
                + "tap PickIdolWindow/PickIdolMainNode/adapterNode/mainNode/idolNode3\nwait 1\n"
                + "tap " + Main + "tab4\nwait 0.5\nscreen\n"
                + "tap " + Main + "tab5\nwait 0.5\ntap " + Main + "scoutNode/scoutBtn1/getBtn\nscreen\n", save);
            List<string[]> before = HubTests.Screens(first.Lines), after = HubTests.Screens(second.Lines);
            Assert.True(before.Count == 2, first.Output);
            Assert.True(after.Count == 3, second.Output);

            // There are 500 gold before the scout and 0 after it, and no idol stands in the scene
            // while the pick is open.
            Assert.Equal("500", Text(Line(before[0], "goldNode")));
            Assert.Equal("0", Text(Line(before[1], "goldNode")));
            Assert.NotNull(Line(before[1], "PickIdolWindow", "idolNode3"));
            Assert.Null(Line(before[1], "sceneNode", "IdolUnitNode"));

            // After the restart the pick is offered again without a second charge, so gold stays
            // 0.
            Assert.NotNull(Line(after[0], "PickIdolWindow", "idolNode3"));
            Assert.Equal("0", Text(Line(after[0], "goldNode")));
            // The third candidate of the first scout: scout.json draws idols 1, 2, 3 first, and idol 3 is 王甜甜.
            Assert.Null(Line(after[1], "PickIdolWindow"));
            Assert.Equal("王甜甜", Text(Line(after[1], "idolNode", "detailNode", "nameLabel")));
            Assert.Equal("王甜甜", Text(Line(after[1], "idolNode", "list", "nameLabel")));
            // Picking idol 3 shows her in the idol tab's detail and list and puts her unit in the
            // scene.
            Assert.NotNull(Line(after[1], "sceneNode", "IdolUnitNode"));

            // A second scout with 0 gold gives the notice in place of a new pick.
            Assert.Equal("钞票不足，先让艺人做活动赚取钞票吧", Text(Line(after[2], "NoticeInformationNode", "titleLabel")));
            Assert.Null(Line(after[2], "PickIdolWindow"));
        }

        [Fact]
        public void Training_spends_its_cost_and_raises_the_property_after_its_days()
        {
            string detail = Main + "idolNode/detailNode/";
            // After HireFirstIdol and EarnFromFirstSlot the idol has beauty 15 and gold is back at
            // 500.
            string script = HireFirstIdol + EarnFromFirstSlot
                + "tap " + Main + "tab4\nwait 0.5\ntap " + detail + "propertyList/#1/upgradeBtn\nwait 0.5\nscreen\n"
                + "tap TrainIdolWindow/TrainIdolMainNode/adapterNode/mainNode/confirmBtn\nwait 0.5\n"
                + "tap " + Main + "idolNode/list/#0\nscreen\n"
                // 美容护理 takes 3 days of 2 s.
                + "wait 7\ntap " + Main + "idolNode/list/#0\nscreen\n";
            var run = PlayerRun.Run(script);
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 3, run.Output);

            Assert.Equal("500", Text(Line(screens[0], "goldNode")));
            Assert.Equal("15", Beauty(screens[0]));
            // The training window shows its cost of 100 on the confirm button.
            Assert.Equal("100", Text(Line(screens[0], "TrainIdolWindow", "confirmBtn")));
            Assert.Null(Line(screens[1], "TrainIdolWindow"));
            // Confirming spends it, 500 − 100 = 400, and the idol's status becomes training.
            Assert.Equal("400", Text(Line(screens[1], "goldNode")));
            Assert.Contains("[status=training]", Line(screens[1], "detailNode"));
            // Seven seconds cover the three days of 2 s each; beauty goes from 15 to 20 with no
            // further cost.
            Assert.Equal("20", Beauty(screens[2]));
            Assert.Contains("[status=normal]", Line(screens[2], "detailNode"));
            Assert.Equal("400", Text(Line(screens[2], "goldNode")));
        }

        [Fact]
        public void Competition_runs_from_the_cup_to_the_claim_of_its_rank_reward()
        {
            string save = PlayerRun.NewSaveFolder();
            // A first run of five seconds starts the save before three of its tables are written
            // over.
            PlayerRun.Run("wait 5\n", save);
            // Competitions come with company level 2 (100 company exp, upgraded to) and the first starts on day 90 of the
            // year; the competition asks for a female and a male idol. Reaching all that by play takes many game months, so
            // the save is given it: company 2 upgraded to, the calendar on day 90, 100 company exp (beside a new save's 500
            // gold and 20 gems), idols 1 (female) and 2 (male) hired.
            SaveTables.Write(save, "company", "{\"company\":{\"data\":[{\"id\":1,\"status\":3},{\"id\":2,\"status\":3}],\"time\":90}}");
            SaveTables.Write(save, "resource", "{\"resource\":{\"data\":[{\"id\":1,\"count\":500},{\"id\":2,\"count\":20},{\"id\":3,\"count\":0},"
                + "{\"id\":4,\"count\":100},{\"id\":5,\"count\":0},{\"id\":6,\"count\":0}]}}");
            SaveTables.Write(save, "idol", "{\"idol\":{\"data\":[{\"id\":1,\"status\":2},{\"id\":2,\"status\":2}]}}");

            string prize = "PrizeWindow/PrizeMainNode/adapterNode/", idols = "PrizeIdolWindow/PrizeIdolMainNode/adapterNode/mainNode/";
            string battle = Main + "battleNode/battleBtn", match = Main + "prizeNode/";
            // The competition's window opens by itself as it starts; it is closed to go by the cup.
            var run = PlayerRun.Run("wait 5\ntap " + prize + "closeButton\nwait 0.5\nscreen\n"
                + "tap " + Main + "cupNode/btn\nwait 0.5\nscreen\ntap " + prize + "mainNode/confirmBtn\nwait 0.5\n"
                + "tap " + idols + "list/#0\ntap " + idols + "list/#1\ntap " + idols + "confirmBtn\nwait 2\nscreen\n"
                + "tap " + battle + "\nwait 2\ntap " + battle + "\nwait 2\n"
                + "tap " + match + "presentNode/skipBtn\nwait 0.5\ntap " + match + "skipBtn\nwait 0.5\nscreen\n"
                + "tap " + match + "rewardNode/confirmBtn\nwait 1\nscreen\n", save);
            // There are five prints: after the window is closed, in the cup's window, on the
            // battle page, at the match result and after the claim.
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 5, run.Output);

            // The written company table brings the bar to LV.2 under a name other than LV.1's
            // 小小工作室, and the cup button shows with no window open.
            Assert.Equal("新星经纪公司", Text(Line(screens[0], "companyNode", "titleLabel")));
            Assert.Equal("LV.2", Text(Line(screens[0], "companyNode", "bar", "titleLabel")));
            Assert.NotNull(Line(screens[0], "cupNode", "btn"));
            Assert.Null(Line(screens[0], "PrizeWindow"));
            Assert.Equal("新人歌唱大赛", Text(Line(screens[1], "PrizeWindow", "titleLabel")));
            Assert.Contains("[page=1]", Line(screens[1], "PrizeWindow", "mainNode"));
            // Picking list entries #0 and #1 and confirming moves mainNode to the battle page and
            // closes the idol window.
            Assert.Contains("[page=battle]", Line(screens[2], "mainNode"));
            Assert.Null(Line(screens[2], "PrizeIdolWindow"));
            // Two battle taps and two skips reach the match page's result.
            Assert.Contains("[page=match]", Line(screens[3], "mainNode"));
            Assert.Contains("[page=result]", Line(screens[3], "prizeNode"));
            Assert.Contains("[page=mainScene]", Line(screens[4], "mainNode"));
            // The claim ends the competition: the cup no longer counts down.
            Assert.Equal("比赛已结束", Text(Line(screens[4], "cupNode", "timeLabel")));

            // prize.json's ranks of 新人歌唱大赛: 1st 3000 gold and 20 gems, 2nd 2000 and 10, 3rd 1000.
            string rankText = Text(Line(screens[3], "presentNode", "rankLabel"));
            // The rank sits between the first ] and the next [: "[b]2[/b]" splits to "2[/b", then
            // to "2".
            int rank = int.Parse(rankText.Split(']')[1].Split('[')[0]);
            var rewards = new Dictionary<int, int[]> { { 1, new[] { 3000, 20 } }, { 2, new[] { 2000, 10 } }, { 3, new[] { 1000, 0 } } };
            // A rank outside 1 to 3 fails, with the label text as the message.
            Assert.True(rewards.ContainsKey(rank), rankText);
            // The reward is checked in the saved table, not on screen: rank 2 gives 500 + 2000 =
            // 2500 gold and 20 + 10 = 30 gems.
            JsonElement resources = JsonDocument.Parse(SaveTables.Read(save, "resource")).RootElement.GetProperty("resource").GetProperty("data");
            Assert.Equal(500 + rewards[rank][0], Count(resources, 1));
            Assert.Equal(20 + rewards[rank][1], Count(resources, 2));
        }

        [Fact]
        public void Energy_is_spent_comes_back_over_time_and_is_refilled_by_the_day_s_ads()
        {
            string save = PlayerRun.NewSaveFolder();
            PlayerRun.Run(HireFirstIdol, save);
            // An energy point comes back every 180 s and an activity spends 5 of the 30: the save is given 3 points and a
            // refill that fell due a second ago, as after a few minutes away.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // A refreshTargetTime one second in the past makes a refill due at once.
            SaveTables.Write(save, "energy", "{\"energy\":{\"energy\":{\"currentCount\":3,\"refreshTargetTime\":" + (now - 1)
                + ",\"limitCount\":30},\"add\":{\"refreshTime\":0,\"adsCount\":0}}}");

            string energy = "tap " + Main + "topNode/barNode/energyNode\nwait 0.5\n", ad = "tap " + EnergyAdd + "adsBtn\nwait 1.5\n";
            var run = PlayerRun.Run("wait 5\nscreen\ntap " + Main + "tab1\nwait 0.5\n"
                + "tap " + Slots + "node1\nwait 0.5\ntap " + SelectIdol + "confirmBtn\nwait 0.5\nscreen\n"
                // The ad closes EnergyAddWindow; SelectIdolWindow is still open.
                + ad + "tap " + SelectIdol + "confirmBtn\nwait 0.5\nscreen\n"
                + energy + ad + energy + ad + energy + "screen\n"
                + "tap " + EnergyAdd + "adsBtn\nwait 1\nscreen\n", save);
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 5, run.Output);

            // The due refill adds one point: 3 + 1 = 4.
            Assert.Equal("4/30", Text(Line(screens[0], "energyNode")));
            // With 4 energy, under the 5 asked for, confirming opens EnergyAddWindow with 3 ads
            // left, each worth 10, and slot 1 is not begun.
            Assert.Equal("今日剩余[color=#4fb235]3[/color]次", Text(Line(screens[1], "EnergyAddWindow", "descLabel")));
            Assert.Equal("+10", Text(Line(screens[1], "EnergyAddWindow", "countLabel")));
            Assert.Contains("[page=normal]", Line(screens[1], "node1"));
            // One ad gives 4 + 10 = 14, then the activity takes 5, leaving 9, and both windows are
            // closed.
            Assert.Equal("9/30", Text(Line(screens[2], "energyNode")));
            Assert.Contains("[page=working]", Line(screens[2], "node1"));
            Assert.Null(Line(screens[2], "EnergyAddWindow"));
            Assert.Null(Line(screens[2], "SelectIdolWindow"));
            // Two more ads give 9 + 10 + 10 = 29 and use up the day's ads, so the third window
            // shows 0 left.
            Assert.Equal("29/30", Text(Line(screens[3], "energyNode")));
            Assert.Equal("今日剩余[color=#4fb235]0[/color]次", Text(Line(screens[3], "EnergyAddWindow", "descLabel")));
            // The player refuses a fourth tap on the ad button as not touchable, so energy stays
            // at 29/30.
            Assert.Contains("[Player] '" + EnergyAdd + "adsBtn' is not touchable (adsBtn is not touchable)", run.Lines);
            Assert.Equal("29/30", Text(Line(screens[4], "energyNode")));

            // Energy may pass its limit, up to 2000 (EnergyData.maxLimit); a restart keeps what is held.
            SaveTables.Write(save, "energy", "{\"energy\":{\"energy\":{\"currentCount\":1500,\"refreshTargetTime\":0,\"limitCount\":30},"
                + "\"add\":{\"refreshTime\":0,\"adsCount\":0}}}");
            var restart = PlayerRun.Run("wait 5\nscreen\n", save);
            Assert.Equal("1500/30", Text(Line(HubTests.Screens(restart.Lines).Last(), "energyNode")));
        }

        [Fact]
        public void Company_bar_opens_CompanyWindow_with_level_progress_and_idol_caps()
        {
            var run = PlayerRun.Run(HireFirstIdol + EarnFromFirstSlot + "tap " + Main + "topNode/companyNode\nwait 0.5\nscreen\n");
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 1, run.Output);

            string[] window = screens[0];
            // After the first claim the company is still LV.1, with 30 of the 100 exp it needs.
            Assert.Equal("小小工作室", Text(Line(window, "CompanyWindow", "mainNode", "titleLabel")));
            Assert.Equal("LV.1", Text(Line(window, "CompanyWindow", "lvLabel")));
            Assert.Equal("30/100", Text(Line(window, "CompanyWindow", "condition1", "countLabel")));
            Assert.Equal("30/100", Text(Line(window, "CompanyWindow", "condition1", "bar")));
            Assert.Equal("3人", Text(Line(window, "CompanyWindow", "idolLabel1")));
            Assert.Equal("5人", Text(Line(window, "CompanyWindow", "idolLabel2")));
        }

        [Fact]
        public void Boss_and_hired_idol_move_about_the_scene_and_speak_lines_of_dialogue_json()
        {
            // Each where command logs a "[Player] PATH at ..." line for the unit; there are three
            // rounds, four seconds apart.
            string where = "where " + Scene + "BossNode\nwhere " + Scene + "IdolUnitNode\n";
            var run = PlayerRun.Run(HireFirstIdol + "tap " + Main + "tab3\nwait 0.5\n" + where + "screen\nwait 4\n" + where + "screen\nwait 4\n" + where + "screen\n");
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 3, run.Output);

            foreach (string unit in new[] { "BossNode", "IdolUnitNode" })
            {
                string[] places = run.Lines.Where(l => l.StartsWith("[Player] " + Scene + unit + " at ")).ToArray();
                Assert.True(places.Length == 3, run.Output);
                // Each unit must log three places that are not all the same, so it moved at least
                // once.
                Assert.True(places.Distinct().Count() > 1, string.Join("\n", places));
            }
            // dialogue.json: the boss's lines (1) and the idols' (2).
            string[] boss = { "今天也要加油！", "大家辛苦了！", "下个月有大比赛。", "公司会越来越好的。" };
            string[] idol = { "我想上舞台！", "今天练了很久。", "好想出道啊～", "老板好！", "我会努力的！" };
            var said = new List<string>();
            foreach (string[] screen in screens)
            {
                for (int i = 0; i < screen.Length; i++)
                {
                    // Each dialog node's title is looked for from that node on, so Line takes the
                    // text below it and not an earlier node's.
                    if (screen[i].Trim() == "HumanDialogueNode1 dialogNode") said.Add(Text(Line(screen.Skip(i).ToArray(), "dialogNode", "title")));
                }
            }
            // Every line said comes from dialogue.json, and each speaker says at least one.
            Assert.All(said, line => Assert.Contains(line, boss.Concat(idol)));
            Assert.Contains(said, boss.Contains);
            Assert.Contains(said, idol.Contains);
        }

        [Fact]
        public void Back_key_closes_the_popup_then_asks_to_quit_the_game()
        {
            var run = PlayerRun.Run("wait 5\ntap " + Main + "topNode/companyNode\nwait 0.5\nscreen\nback\nwait 0.5\nscreen\n"
                + "back\nwait 0.5\nscreen\ntap " + Alert + "cancelButton\nwait 0.5\nscreen\n"
                + "back\nwait 0.5\ntap " + Alert + "confirmButton\nwait 10\nscreen\n");
            List<string[]> screens = HubTests.Screens(run.Lines);

            // The first back closes CompanyWindow without an alert, a second back asks to quit,
            // and cancel returns to the main scene.
            Assert.NotNull(Line(screens[0], "CompanyWindow"));
            Assert.Null(Line(screens[1], "CompanyWindow"));
            Assert.Null(Line(screens[1], "SimpleAlertWindow"));
            Assert.Equal("确定要退出游戏吗？", Text(Line(screens[2], "SimpleAlertWindow", "contentLabel")));
            Assert.Null(Line(screens[3], "SimpleAlertWindow"));
            Assert.Contains("[page=mainScene]", Line(screens[3], "mainNode"));
            // Confirming ends the player: the last screen command is never read.
            Assert.True(screens.Count == 4, run.Output);
            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void Pause_schedules_the_daily_notification_and_resume_brings_the_game_back()
        {
            var run = PlayerRun.Run("wait 5\nscreen\npause\nwait 1\nresume\nwait 1\ntap " + Main + "tab5\nwait 0.5\nscreen\n");
            List<string[]> screens = HubTests.Screens(run.Lines);
            Assert.True(screens.Count == 2, run.Output);

            // Pausing logs one notification, repeated every 86400 s, that is, once a day.
            int paused = Array.FindIndex(run.Lines, l => l.StartsWith("[Player] Notification "));
            Assert.True(paused >= 0, run.Output);
            Assert.EndsWith(", every 86400 s: 忙完了没，你的艺人都在摸鱼啦，快来压榨他们~", run.Lines[paused]);
            Assert.Single(run.Lines, l => l.StartsWith("[Player] Notification "));
            // Resuming loads no scene again: there is a single Education load line, the scout tab
            // opens and gold is unchanged.
            Assert.Single(run.Lines, l => l.StartsWith("[Player] Scene loaded: Education"));
            Assert.Contains("[page=scout]", Line(screens[1], "mainNode"));
            Assert.Equal(Text(Line(screens[0], "goldNode")), Text(Line(screens[1], "goldNode")));
        }

        static int Count(JsonElement resources, int id)
        {
            // GetDouble reads a count written as 2500 or as 2500.0, where GetInt32 would throw on
            // the latter; the cast then drops any fraction.
            return (int)resources.EnumerateArray().First(r => r.GetProperty("id").GetInt32() == id).GetProperty("count").GetDouble();
        }

        /// <summary>The beauty shown in tab 4's idol details.</summary>
        static string Beauty(string[] screen)
        {
            // The value is the line after the 颜值: label, and null comes back when there is no
            // label.
            int i = Array.FindIndex(screen, l => l.Trim() == "GTextField nameLabel \"颜值:\"");
            return i < 0 ? null : Text(screen[i + 1]);
        }

        /// <summary>
        /// The line of a screen print reached by NAMES: each name is looked for below the object of the name before
        /// it, the first one anywhere. Null when there is none.
        /// </summary>
        internal static string Line(string[] screen, params string[] names)
        {
            // at is the line of the last name found and depth its indent in spaces; -1 means none
            // has been found yet.
            int at = -1, depth = -1;
            foreach (string name in names)
            {
                int i = at + 1;
                for (; i < screen.Length; i++)
                {
                    int d = screen[i].Length - screen[i].TrimStart().Length;
                    // Once a name has been found, a line indented no deeper than it leaves that
                    // object's subtree, so the search fails.
                    if (at >= 0 && d <= depth) return null;
                    string[] parts = screen[i].Trim().Split(' ');
                    // A print line reads TYPE NAME and more, so the second word is compared: "  B
                    // node1 [page=x]" matches node1.
                    if (parts.Length > 1 && parts[1] == name) break;
                }
                // With "  B node1", "    C timeBar", "  B node2", the names node1 and timeBar give
                // the second line, while node1 and titleLabel stop at node2 and give null.
                if (i == screen.Length) return null;
                at = i;
                depth = screen[i].Length - screen[i].TrimStart().Length;
            }
            return screen[at];
        }

        /// <summary>The quoted text of a screen print's line, or null.</summary>
        internal static string Text(string line)
        {
            // The text lies between the first and last quote, so ResourceNode goldNode "500" gives
            // 500; a line without two quotes, or a null line, gives null.
            int start = line == null ? -1 : line.IndexOf('"'), end = line == null ? -1 : line.LastIndexOf('"');
            return end > start ? line.Substring(start + 1, end - start - 1) : null;
        }
    }
}
