/*
 * Exercises the settings form end to end. Each test opens it through SettingsEnv's Show, drives
 * controls fetched with Get and private handlers invoked with Call, and then checks what reached
 * the config file, the registry, the simulator's user config and its backups. Setup and Cleanup
 * bracket every test, so settings written by one test do not carry into the next. Saving tests
 * call ApplyClose inside the Show callback and assert once it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BridaVex.setup;
using BridaVex.setup.Forms;
using Xunit;
using static BridaVex.Tests.Settings.SettingsEnv;

namespace BridaVex.Tests.Settings
{
    public class ConfigurationFormTests : IDisposable
    {
        public ConfigurationFormTests()
        {
            Setup();
        }

        public void Dispose()
        {
            Cleanup();
        }

        [Fact]
        public void Opens_at_the_saved_monitor_on_the_registration_tab_with_the_key_files()
        {
            Show(form =>
            {
                // The expected location comes from Config.GenFormLocation with the
                // ConfigDefaultMonitor setting rather than a fixed point.
                Assert.Equal(Config.GenFormLocation("ConfigDefaultMonitor"), form.Location);
                Assert.Equal("DraroNo ProfileFile", form.Text);
                Assert.Equal("Reg", Get<TabControl>(form, "regTab").SelectedTab.Name);
                Assert.Equal("Unregistered", Get<Label>(form, "RegLableTop").Text);
                var keyFiles = Get<ComboBox>(form, "keyFileList").Items.Cast<string>().ToList();
                Assert.Equal(new[] { "BMS - Auto", "BMS - Full" }, keyFiles);
                Assert.Equal("Call Sign: Viper", Get<Label>(form, "callSignLbl").Text);
            });
        }

        [Fact]
        public void Apply_writes_the_changed_settings_and_reopening_shows_them()
        {
            Show(form =>
            {
                Get<CheckBox>(form, "IsCloseCanopy").Checked = true;
                Get<CheckBox>(form, "useRadioCallbacks").Checked = true;
                Get<ComboBox>(form, "IdleRpm").SelectedItem = "25";
                Get<CheckBox>(form, "cmdsProg1").Checked = true;
                Get<TextBox>(form, "cmdsChaffSalvoQty1").Text = "7";
                Get<TextBox>(form, "cmdsChaffBurstIntv1").Text = "0.5";
                Get<ComboBox>(form, "navLeftOsb12").SelectedItem = "WPN";
                Call(form, "ApplyClose");
            });

            Assert.True(ConfigFile.IsTrue("IsCloseCanopy"));
            // The checkbox useRadioCallbacks is stored under the key UseRadioCallbacks, with a
            // capital U.
            Assert.True(ConfigFile.IsTrue("UseRadioCallbacks"));
            Assert.Equal("25", ConfigFile.GetEntry("IdleRpm"));
            Assert.True(ConfigFile.IsTrue("cmdsProg1"));
            // Values are stored normalised: the salvo quantity is padded to two digits (7 becomes
            // 07) and the burst interval to two integer digits and three decimals (0.5 becomes
            // 00.500).
            Assert.Equal("07", ConfigFile.GetEntry("cmdsChaffSalvoQty1"));
            Assert.Equal("00.500", ConfigFile.GetEntry("cmdsChaffBurstIntv1"));
            Assert.Equal("WPN", ConfigFile.GetEntry("navLeftOsb12"));

            Show(form =>
            {
                Assert.True(Get<CheckBox>(form, "IsCloseCanopy").Checked);
                Assert.Equal("25", Get<ComboBox>(form, "IdleRpm").SelectedItem);
                Assert.Equal("07", Get<TextBox>(form, "cmdsChaffSalvoQty1").Text);
                Assert.True(Get<TextBox>(form, "cmdsChaffSalvoQty1").Enabled);
                Assert.Equal("WPN", Get<ComboBox>(form, "navLeftOsb12").SelectedItem);
            });
        }

        [Fact]
        public void Apply_and_close_leave_the_default_mfd_buttons_as_they_were()
        {
            // Every default option key containing Osb is compared before and after an apply with
            // no edits, so opening and applying must leave the MFD button entries unchanged.
            var keys = DefaultConfigurationJson.ConfigOptions.Keys.Where(k => k.Contains("Osb")).ToList();
            var before = keys.Select(ConfigFile.GetEntry).ToList();

            Show(form => Call(form, "ApplyClose"));

            Assert.Equal(before, keys.Select(ConfigFile.GetEntry).ToList());
        }

        [Fact]
        public void Backup_copies_the_simulator_files_and_restore_brings_them_back()
        {
            Show(form =>
            {
                // Handlers are called with the form as sender and EventArgs.Empty.
                Call(form, "backupBtn_Click", form, EventArgs.Empty);
                Assert.True(File.Exists(UserCfg + ".bak"));
                Assert.True(File.Exists(Path.Combine(ConfigDir, "Viper.pop.bak")));

                var saved = File.ReadAllText(UserCfg);
                // Overwriting the user config between backup and restore shows that restore really
                // writes the saved content back.
                File.WriteAllText(UserCfg, "changed by the simulator");
                Call(form, "restoreBtn_Click", form, EventArgs.Empty);
                Assert.Equal(saved, File.ReadAllText(UserCfg));
            });
        }

        [Fact]
        public void A_wrong_registration_code_is_refused_and_stays_unregistered()
        {
            // Starting as registered shows that a refused code also clears the flag.
            Globals.IsDraroNoBmsRegistered = true;
            Show(form =>
            {
                Get<TextBox>(form, "registrationCode").Text = "AAAA-BBBB-CCCC-DDDD-EEEE";
                Assert.True(Get<Button>(form, "registerButton").Enabled);
                Call(form, "registerKey_Click", form, EventArgs.Empty);

                Assert.Equal("Wrong license key.", Get<Label>(form, "confirmationLabel").Text);
                Assert.Equal("Unregistered", Get<Label>(form, "RegLableTop").Text);
            });
            Assert.False(Globals.IsDraroNoBmsRegistered);
            // The refused code must not end up stored as productCode.
            Assert.NotEqual("AAAA-BBBB-CCCC-DDDD-EEEE", MyRegistry.GetRegKeyVal("productCode"));
        }

        [Fact]
        public void Phrase_duration_rewrites_the_simulator_user_cfg_and_keeps_a_backup()
        {
            Show(form =>
            {
                Get<CheckBox>(form, "ShowPhrasesIn3D").Checked = true;
                Get<ComboBox>(form, "PhraseDuration").SelectedItem = "30";
                Call(form, "ApplyClose");
            });

            var lines = File.ReadAllLines(UserCfg);
            // The new line carries the marker comment, and no line with the old value 15 stays in
            // the live file. The .bck copy keeps that old line, tagged as old.
            Assert.Contains("set g_nMessageScrollTime 30 // Set By DraroNo", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("set g_nMessageScrollTime 15"));
            Assert.Contains("set g_nMessageScrollTime 15 // old",
                File.ReadAllLines(Path.Combine(ConfigDir, "Falcon BMS User.cfg.bck")));
        }

        [Fact]
        public void Adding_the_knob_acceleration_entry_asks_for_a_restart_then_the_briefing_setting_follows()
        {
            ConfigFile.AddEntry("briefingHtml", true);

            // The first call is expected to return true when it adds the entry and the second
            // false, since the entry is then present. The briefingHtml setting made beforehand
            // appears as g_bBriefHTML 1.
            Assert.True(FalconCfgFile.AddCftEntries());
            Assert.False(FalconCfgFile.AddCftEntries());
            Assert.Contains("set g_bBriefHTML 1 // ", File.ReadAllLines(UserCfg));
        }

        [Fact]
        public void Turning_free_speech_on_resets_the_profile_on_apply()
        {
            Show(form =>
            {
                Get<CheckBox>(form, "UseFreeSpeech").Checked = true;
                Call(form, "ApplyClose");
            });

            // Exactly one profile reset is expected from this single apply.
            Assert.Equal(1, Proxy.Profile.ResetCount);
            Assert.True(ConfigFile.IsTrue("UseFreeSpeech"));
        }

        [Fact]
        public void A_page_chosen_on_one_osb_is_taken_off_the_other_osbs_of_that_mode()
        {
            Show(form =>
            {
                Assert.Equal("FCR", Get<ComboBox>(form, "navLeftOsb14").SelectedItem);
                // Choosing FCR on another OSB of the nav mode turns the earlier FCR on
                // navLeftOsb14 into BLANK. The air-to-air mode's OSB 14 keeps FCR, so the
                // exclusion applies within one mode only.
                Get<ComboBox>(form, "navRightOsb13").SelectedItem = "FCR";

                Assert.Equal("BLANK", Get<ComboBox>(form, "navLeftOsb14").SelectedItem);
                Assert.Equal("FCR", Get<ComboBox>(form, "aaLeftOsb14").SelectedItem);
            });
        }

        [Fact]
        public void The_cmds_tab_cancel_closes_without_saving_and_apply_saves()
        {
            Show(form =>
            {
                Get<TabControl>(form, "regTab").SelectedTab = Get<TabPage>(form, "CMDS");
                Get<TextBox>(form, "cmdsFlareSalvoQty2").Text = "33";
                // button20 hides the form without saving, so the typed 33 is dropped and the entry
                // stays 10; button21 in the second pass saves it.
                Get<Button>(form, "button20").PerformClick();
                Assert.False(form.Visible);
            });
            Assert.Equal("10", ConfigFile.GetEntry("cmdsFlareSalvoQty2"));

            Show(form =>
            {
                Get<TabControl>(form, "regTab").SelectedTab = Get<TabPage>(form, "CMDS");
                Get<TextBox>(form, "cmdsFlareSalvoQty2").Text = "33";
                Get<Button>(form, "button21").PerformClick();
            });
            Assert.Equal("33", ConfigFile.GetEntry("cmdsFlareSalvoQty2"));
        }
    }
}
