/*
 * Each fact opens the settings window on a fresh save with the Open script, drives one control and
 * checks the printed screens. The language and name facts start a second run on the same save to
 * check that the choice survives a restart, and the support fact reads the shop table through a
 * child run.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>The settings window opened from the hub: language, the player's name, support and purchases.</summary>
    [Collection("player")]
    public class SettingTests
    {
        /// <summary>
        /// Five seconds to reach the hub, then half a second for the settings window to open.
        /// </summary>
        const string Open = "wait 5\ntap EducationAdapterNode/adapterNode/mainNode/settingBtn\nwait 0.5\n";
        const string Node = "SettingWindow/SettingMainNode/adapterNode/mainNode/";

        [Fact]
        public void Choosing_english_reloads_through_the_loading_scene_and_stays_after_a_restart()
        {
            string save = PlayerRun.NewSaveFolder();
            var run = PlayerRun.Run(Open + "tap " + Node + "languageBtn\nwait 0.3\nscreen\n"
                + "tap LanguageComboBoxNodePopup/list/en\nwait 6\nscreen\n", save);
            string[] lines = run.Lines;

            int list = Array.IndexOf(lines, "LanguageComboBoxNodePopup LanguageComboBoxNodePopup");
            Assert.True(list >= 0, run.Output);
            Assert.Equal("    LanguageComboBoxNodeItem en \"en\"", lines.Skip(list).First(l => l.Contains(" en ")));
            // The search starts at the popup, so only a Loading scene load after the language list
            // counts as the reload.
            int reload = Array.FindIndex(lines, list, l => l.Contains("[Player] Scene loaded: Loading (1)"));
            Assert.True(reload > list, run.Output);
            Assert.Contains(lines.Skip(reload), l => l.Trim() == "GTextField yearLabel \"Year 1\"");

            var next = PlayerRun.Run("wait 5\nscreen\n", save);
            Assert.Contains(next.Lines, l => l.Trim() == "GTextField yearLabel \"Year 1\"");
        }

        [Fact]
        public void A_typed_name_is_kept_and_an_empty_one_is_refused()
        {
            string save = PlayerRun.NewSaveFolder();
            string name = Node + "userNameNode/userNameLabel";
            // The second type line leaves the field empty, which must bring up the refusal tip
            // rather than replace Mia.
            var run = PlayerRun.Run(Open + "screen\ntype " + name + " Mia\ntype " + name + " \nscreen\n", save);
            string greeting = run.Lines.First(l => l.Contains("npcLabel"));
            // The name in the greeting must match the one shown in the field on the first screen
            // print, which is taken before any typing.
            Assert.Contains(run.Lines, l => l.Trim() == "GTextInput userNameLabel \"" + Regex.Match(greeting, "欢迎你，(.+)！").Groups[1].Value + "\"");
            Assert.Contains(run.Lines, l => l.Trim() == "GTextField tipsLabel \"名字不能为空\"");

            var next = PlayerRun.Run(Open + "screen\n", save);
            Assert.Contains(next.Lines, l => l.Trim() == "GRichTextField npcLabel \"欢迎你，Mia！一起来经营偶像公司吧。\"");
            Assert.Contains(next.Lines, l => l.Trim() == "GTextInput userNameLabel \"Mia\"");
        }

        [Fact]
        public void Support_restore_and_cancel_subscription_tell_what_the_sdk_answered_and_buy_nothing()
        {
            string save = PlayerRun.NewSaveFolder();
            var run = PlayerRun.Run(Open + "tap " + Node + "supportBtn\nscreen\nwait 2\ntap " + Node + "restireBtn\nscreen\nwait 2\n"
                + "tap " + Node + "cancelSubscriptionBtn\nscreen\n", save);
            string[] notices = run.Lines.Where(l => l.StartsWith("    GTextField titleLabel ")).ToArray();

            // Order matters: support, restore, then cancel subscription, each showing the failure
            // the sdk reported.
            Assert.Equal(new[]
            {
                "    GTextField titleLabel \"open onFail: code=-1,msg=customer service not available\"",
                "    GTextField titleLabel \"没有可恢复的购买\\ncode = -1 error=payment not available\"",
                "    GTextField titleLabel \"没有订阅\\ncode = -1 error=payment not available\"",
            }, notices);
            // No currentCount in the shop table may begin with a digit from 1 to 9.
            Assert.DoesNotMatch("\"currentCount\":[1-9]", DataTests.Line(DataTests.RunChild("get shop", save), "table shop "));
        }
    }
}
