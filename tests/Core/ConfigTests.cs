using System.IO;
using System.Windows.Forms;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Microsoft.Win32;
using Xunit;

namespace BridaVex.Tests.Core
{
    public class ConfigTests
    {
        [Fact]
        public void SaySomethingSpeaksThroughTheSpeechDevice()
        {
            PluginEnv.Start();

            // The extra arguments do not change the recorded text, and both calls land in the
            // record in call order.
            Config.SaySomething("Fuel check, say state", true, 70);
            Config.SaySomethingN("Be advised");

            Assert.Equal(new[] { "Fuel check, say state", "Be advised" }, PluginEnv.Spoken());
        }

        [Fact]
        public void NoisySpeechIsPlayedThroughTheRadioEffect()
        {
            PluginEnv.Start();
            ConfigFile.AddEntry("AddNoiseToSpeech", true);

            Config.SaySomething("Radio check");

            Assert.Equal(new[] { "Radio check" }, PluginEnv.Spoken());
            // The output device is closed (and records) on the playback thread right after playing stops.
            for (int i = 0; i < 100 && !File.Exists(PluginEnv.AudioRecord); i++)
                System.Threading.Thread.Sleep(20);
            // The wait above gives up after 100 × 20 ms, about 2 s. If the record is still missing
            // then, reading it throws and the test fails.
            string played = File.ReadAllText(PluginEnv.AudioRecord);
            // The record must show 22050 Hz mono with a byte count whose first digit is 1 to 9,
            // which rules out an empty buffer.
            Assert.Matches(@"^audio 22050 Hz \d+ bit 1 ch [1-9]\d* bytes", played);
        }

        [Fact]
        public void CommandsRunOnlyOnAFullHostOfTheMinimumVersion()
        {
            var proxy = PluginEnv.Start();
            // A fresh proxy counts as a full host at an acceptable version.
            Assert.True(Config.CheckContinue());

            proxy.IsTrial = true;
            Assert.False(Config.CheckContinue());

            proxy.IsTrial = false;
            proxy.VAVersion = new System.Version(1, 7, 9);
            // Version 1.7.9 is refused even for a full host.
            Assert.False(Config.CheckContinue());
        }

        [Fact]
        public void InitProfileSeedsTheSessionState()
        {
            var proxy = PluginEnv.Start();

            Config.InitProfile();

            var state = Globals.SessionState;
            // Start cleared the session state first, so every key checked here was put there by
            // InitProfile.
            Assert.False(state["DraroNoIsAutoSave"]);
            Assert.False(state["DraroNoIsStatusReport"]);
            Assert.Equal(9999, state["DraroNoLastSave"]);
            Assert.Equal(9999, state["DraroNoLastCheck"]);
            Assert.Equal(9999, state["DraroNoBmsLastAirWatchCheck"]);
            Assert.Equal(Globals.PluginVersion, state["DraroNo_Version"]);
            Assert.Equal(Globals.FalconDir, state["FalconDir"]);
            // The key directory is FalconDir with User\Config\ appended, using Windows separators.
            Assert.Equal(Globals.FalconDir + @"\User\Config\", state["FalconKeyDir"]);
            Assert.False(state["isDraroNoBMSRegistered"]);
            Assert.False(state["DraroNoBmsFilterPhraseIsRunning"]);
            foreach (var key in new[] { "DraroNo_Theater", "draronoDebug", "myStateValue" })
            {
                Assert.True(state.ContainsKey(key), key);
            }
            Assert.Equal(proxy.Profile.Name(), Globals.ProfileName);
            // 4.37 matches the BmsVersion default from the shipped config.
            Assert.Equal("4.37", Globals.BmsVersion);
        }

        [Fact]
        public void RegistrationReadsUnregisteredWhenNoCodeIsStored()
        {
            PluginEnv.Start();
            // Passing false keeps the delete from throwing when the key is already absent, so the
            // test always starts with no stored code.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\DraroNo\" + Globals.LicenseRegKey, false);

            Assert.False(Licensing.IsDraroNoBmsRegistered());
            // With no productCode stored, the registry helper answers the word unregistered.
            Assert.Equal("unregistered", MyRegistry.GetRegKeyVal("productCode"));
            Assert.False(Globals.IsDraroNoBmsRegistered);
        }

        [Fact]
        public void FormLocationFallsBackToTheFirstScreen()
        {
            PluginEnv.Start();
            // Screen indices run from 0 to Length - 1, so a monitor number equal to the count
            // names no screen.
            ConfigFile.AddEntry("ConfigDefaultMonitor", Screen.AllScreens.Length.ToString());

            var location = Config.GenFormLocation("ConfigDefaultMonitor");

            var first = Screen.AllScreens[0].WorkingArea;
            // The fallback places the form 100 pixels right of and below the top-left corner of
            // the first screen's working area.
            Assert.Equal(new System.Drawing.Point(first.X + 100, first.Y + 100), location);
        }
    }
}
