using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BridaVex.commands;
using BridaVex.commands.other;
using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Background
{
    /// <summary>
    /// The background checks, the start-up sequence, music and system volume, with the simulator
    /// stand-in's flight data and the keyboard stand-in's record.
    /// </summary>
    public class BackgroundTests : IDisposable
    {
        private readonly VoiceAttackHost.VaProxy _proxy;
        private readonly SimEnv _sim;
        /// <summary>
        /// Maps a key code as the keyboard record writes it ("0x02") to the callback bound to it;
        /// filled by BindKeys and read by Pressed.
        /// </summary>
        private readonly Dictionary<string, string> _keys = new Dictionary<string, string>();

        public BackgroundTests()
        {
            _proxy = PluginEnv.Start();
            _sim = new SimEnv();
            // Registers SimEnv's key file under KeyFile, the same file BindKeys later writes and
            // has read in.
            ConfigFile.AddEntry("KeyFile", _sim.KeyFile);
        }

        public void Dispose()
        {
            // The dynamic checks are stopped before the Globals tables are cleared, and every
            // static table, counter and flag a test may have set is reset so the next test starts
            // empty.
            GameIO.StopDynamicChecks();
            Globals.CallBacks.Clear();
            Globals.CommandsRead = 0;
            Globals.SessionState.Clear();
            Globals.SimCommands.Clear();
            Globals.IcpCommands.Clear();
            Globals.CommCommands.Clear();
            Globals.DraroNoBmsDynamicCheckIsRunning = false;
            Environment.SetEnvironmentVariable("BRIDAVEX_VOLUME_FILE", null);
            _sim.Dispose();
        }

        /// <summary>
        /// A key file binding each callback alone to its own key, read in.
        /// </summary>
        private void BindKeys(IEnumerable<string> callbacks)
        {
            // Codes start at 0x02 and rise by one per distinct name: for {"A", "B", "A"}, A gets
            // 0x02 and B 0x03; Distinct matters because the cold-start list repeats names once per
            // knob step.
            var code = 0x02;
            var lines = new List<string>();
            foreach (var name in callbacks.Distinct())
            {
                _keys[$"0x{code:X2}"] = name;
                lines.Add($"{name} -1 0 0X{code:X2} 0 0 0 1 \"{name}\"");
                code++;
            }
            File.WriteAllLines(_sim.KeyFile, lines);
            // Read in straight after writing, so the plug-in's key bindings are the ones just
            // written.
            ImportKeys.ReadBmsKeyFile();
        }

        /// <summary>
        /// The callbacks pressed, by name, in order.
        /// </summary>
        private List<string> Pressed()
        {
            // Only key-down entries count, so each press is one entry: "down 0x03" loses its first
            // five characters to give "0x03", then its callback name; a code not bound by BindKeys
            // throws KeyNotFoundException.
            return _sim.Record("key").Where(k => k.StartsWith("down ")).Select(k => _keys[k.Substring(5)]).ToList();
        }

        /// <summary>
        /// currentTime is seconds since midnight: 45000 is 12:30.
        /// </summary>
        private void Flying(int currentTime)
        {
            _sim.EditFlightData(j =>
            {
                j["hsiBits"] = "Flying";
                j["lightBits3"] = "";
                j["currentTime"] = currentTime;
            });
        }

        /// <summary>
        /// The command tables from the plug-in's command table file ([start] joins this to the profile's start).
        /// </summary>
        private static void CommandTables()
        {
            // The tables start empty before GenAllCommand fills them, whatever an earlier call
            // left.
            Globals.SimCommands.Clear();
            Globals.IcpCommands.Clear();
            Globals.CommCommands.Clear();
            CommandGen.GenAllCommand();
        }

        /// <summary>
        /// Fills the proxy's command directly instead of going through SetCommand, so no wildcard
        /// matching takes place: the segments are exactly as given here.
        /// </summary>
        private void Say(string phrase, params string[] segments)
        {
            _proxy.Command.Phrase = phrase;
            _proxy.Command.Segments = segments.ToList();
            CmdSelect.Send("SimComm");
        }

        [Fact]
        public void InitDynamicStartsTheChecksOnceAndASecondCallDoesNot()
        {
            BindKeys(new[] { "SimAVTRSwitchOn" });
            ConfigFile.AddEntry("EnableStatusReport", true);
            ConfigFile.AddEntry("AutoAVTR", true);
            Flying(45000);
            _sim.StartFalcon();
            _proxy.Context = "InitProfile";
            // The profile is initialised with status reports and automatic recording on before the
            // dynamic checks start.
            VoiceAttackPlugin.VA_Invoke1(_proxy);

            // each pass of the checks turns the recorder on while it is off
            _proxy.Context = "InitDynamic";
            VoiceAttackPlugin.VA_Invoke1(_proxy);
            // Waits at most 100 × 50 ms = 5 s for the checks' first key press.
            for (int i = 0; i < 100 && Pressed().Count == 0; i++) Thread.Sleep(50);
            // the profile's variables are reset (another profile loaded): the plug-in calls again
            _proxy.Booleans.Clear();
            VoiceAttackPlugin.VA_Invoke1(_proxy);
            // Gives a second checks loop, if one had started, 1.5 s in which to press as well.
            Thread.Sleep(1500);
            VoiceAttackPlugin.VA_Exit1(_proxy);

            // One press in all means a single loop ran; the start message logged twice shows the
            // second call was still handled.
            Assert.Equal(new[] { "SimAVTRSwitchOn" }, Pressed());
            Assert.Equal(2, _proxy.LogLines.Count(l => l.Message == "Running dynamic reports in the background"));
        }

        [Fact]
        public void AutoSaveSavesWhenItsIntervalHasPassedAndNotBefore()
        {
            BindKeys(new[] { "CampaignQuickSave" });
            ConfigFile.AddEntry("EnableStatusReport", true);
            Config.InitProfile();
            GameIO.AutoSaveOn();
            GameIO.DynamicStatusOff();
            _sim.StartFalcon();
            // The checks are run one pass at a time through Check, not in the background.
            var checks = new DynamicChecks(0);

            // the first pass stamps the time (12:30), the interval (2 minutes) starts there
            Flying(45000);
            checks.Check();
            Flying(45000 + 119);
            // 45119 is 119 s after the stamp: still inside the 2-minute interval, so nothing is
            // pressed and the stamp stays 750 (12 × 60 + 30 minutes).
            checks.Check();
            Assert.Empty(Pressed());
            Assert.Equal(750, Globals.SessionState["DraroNoLastSave"]);

            // 45120 is 120 s after the stamp: the save is pressed and the stamp moves to 45120 /
            // 60 = 752 minutes.
            Flying(45000 + 120);
            checks.Check();
            Assert.Equal(new[] { "CampaignQuickSave" }, Pressed());
            Assert.Equal(752, Globals.SessionState["DraroNoLastSave"]);
        }

        [Fact]
        public void ColdStartPressesItsKeysInOrderForTheSettingsGiven()
        {
            // The expected presses, built in the order the sequence makes them.
            var expected = new List<string>
            {
                "SimMainPowerBatt", "SimSpotLight", "SimFuelPumpNorm", "SimMainPowerMain", "SimJfsStartDown",
                "SimAirSourceNorm", "SimThrottleIdleDetentForward", "AFCanopyClose", "SimFCCOn", "SimINSNorm", "SimSMSOn",
                "SimMFDOn", "SimUFCOn", "SimGPSOn", "SimDLOn", "SimMAPOn", "SimMIDSLVTOn", "SimLeftHptOn",
                "SimRightHptOn", "SimFCROn", "SimHmsOn"
            };
            // night (22:00): each knob down, then up to its night position
            var lights = new[]
            {
                ("SimInteriorLightCW", "SimInteriorLightCCW", "Interior", 3), ("SimInstrumentLightCW", "SimInstrumentLightCCW", "PrimaryInst", 1),
                ("SimDedBrightnessCW", "SimDedBrightnessCCW", "PrimaryData", 2), ("SimSymWheelUp", "SimSymWheelDn", "Hud", 0),
                ("SimHmsSymWheelUp", "SimHmsSymWheelDn", "Hmcs", 1), ("SimRetUp", "SimRetDn", "RetWheel", 0),
                ("SimFlirLevelUp", "SimFlirLevelDown", "Flir", 2)
            };
            // Each knob is first turned down 10 steps, then up to its night setting: Interior at 3
            // gives 10 presses of SimInteriorLightCCW, then 3 of SimInteriorLightCW; Hud at 0
            // gives only the 10 down presses.
            foreach (var (up, down, knob, night) in lights)
            {
                ConfigFile.AddEntryString(knob + "Night", night.ToString());
                expected.AddRange(Enumerable.Repeat(down, 10).Concat(Enumerable.Repeat(up, night)));
            }
            expected.AddRange(new[]
            {
                "SimSpotLight", "AFCanopyLock", "SimLandingLightDown", "SimRALTON", "SimAntiIceInc", "SimIFFMasterNorm",
                "SimAuxComUFC", "SimBupUhfBoth", "SimRwrPowerOn"
            });
            var volumes = new[]
            {
                ("SimStepComm1VolumeUp", "SimStepComm1VolumeDown", "Com1Volume", 2), ("SimStepComm2VolumeUp", "SimStepComm2VolumeDown", "Com2Volume", 1),
                ("SimILSUp", "SimILSDown", "IlsVolume", 0), ("SimStepMissileVolumeUp", "SimStepMissileVolumeDown", "mslVolume", 1),
                ("SimStepThreatVolumeUp", "SimStepThreatVolumeDown", "threatVolume", 3), ("SimStepIntercomVolumeUp", "SimStepIntercomVolumeDown", "intercomVolume", 0)
            };
            // Volume knobs go down 8 steps, then up to the setting: Com1Volume 2 gives 8
            // SimStepComm1VolumeDown then 2 SimStepComm1VolumeUp.
            foreach (var (up, down, knob, volume) in volumes)
            {
                ConfigFile.AddEntryString(knob, volume.ToString());
                expected.AddRange(Enumerable.Repeat(down, 8).Concat(Enumerable.Repeat(up, volume)));
            }
            expected.AddRange(new[]
            {
                "SimEWSRWROn", "SimEWSJammerOn", "SimEWSFlareOn", "SimEWSDispOn", "SimEWSMwsOn", "SimEWSChaffOn",
                "SimEWSModeMan", "SimEWSProgOne", "SimOxySupplyOn", "SimFuelTransNorm", "SimICPAG", "SimICPAG"
            });
            // Bound only once the whole list is built, so every name the sequence presses,
            // repeated or not, has one key.
            BindKeys(expected);
            // The expected list assumes all of these settings are on.
            foreach (var setting in new[] { "toggleSpotlight", "IsCloseCanopy", "TaxiLights", "IsRdrAlt", "setNavMode" })
            {
                ConfigFile.AddEntry(setting, true);
            }
            // 22 × 3600 = 79200 s is 22:00, so the night knob positions apply.
            _sim.EditFlightData(j => j["currentTime"] = 22 * 3600);
            _sim.StartFalcon();

            // The assertions follow with no wait: every press is expected to be recorded by the
            // time this returns.
            StartUp.InitSequence("coldStart");

            Assert.Equal(expected, Pressed());
            Assert.Contains("Startup sequence complete", PluginEnv.Spoken());
        }

        [Fact]
        public void MusicPlaysThePresetPlaylistUntilStopped()
        {
            // no sound device here: libvlc plays into ALSA's file plugin, which appends what it is given
            string music = Path.Combine(_sim.FalconDir, "Music");
            Directory.CreateDirectory(music);
            string played = Path.Combine(music, "played.raw");
            string alsaConf = Path.Combine(Path.GetTempPath(), "bridavex-alsa-file.conf");
            // The default ALSA device becomes a file device over a null output, so any sound
            // played is appended to played.raw, and that file growing is the proof of playback.
            File.WriteAllText(alsaConf, $"pcm.!default {{ type file slave {{ pcm {{ type null }} }} file \"{played}\" format \"raw\" }}\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsaConf);
            foreach (var song in new[] { "a", "c" })
            {
                // Two 20-second silent songs; the playlist names c before a.
                WriteSilence(Path.Combine(music, song + ".wav"), 20);
            }
            string playList = Path.Combine(music, "list.xspf");
            File.WriteAllText(playList, "<?xml version=\"1.0\"?><playlist version=\"1\" xmlns=\"http://xspf.org/ns/0/\"><trackList>"
                + $"<track><location>{new Uri(Path.Combine(music, "c.wav"))}</location></track>"
                + $"<track><location>{new Uri(Path.Combine(music, "a.wav"))}</location></track></trackList></playlist>");
            ConfigFile.AddEntryString("MusicPlaylistFilePreset", "2");
            // The playlist is stored in slot 2, the slot the preset number selects.
            ConfigFile.AddEntryArray("MusicPlaylistFile", playList, 2);
            CommandTables();

            try
            {
                Say("play playlist", "play playlist");
                // Waits at most 5 s for the first played bytes.
                for (int i = 0; i < 100 && !(File.Exists(played) && new FileInfo(played).Length > 0); i++) Thread.Sleep(50);
                Assert.True(new FileInfo(played).Length > 0);
                Say("next song", "next song");
                // While music plays, "next song" must not report that music is not playing.
                Assert.DoesNotContain("Music is not playing", PluginEnv.Spoken());

                Say("stop music", "stop music");
                Say("next song", "next song");
                Assert.Contains("Music is not playing", PluginEnv.Spoken());
            }
            finally
            {
                // Runs even when an assertion fails, so ALSA is pointed back at the repository's
                // null configuration and not left on this test's file.
                Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(SimEnv.RepoDir, "tests", "alsa-null.conf"));
            }
        }

        [Fact]
        public void PlaySongByNamePlaysOnlyTheSongsThatHoldTheWordsSpoken()
        {
            string music = Path.Combine(_sim.FalconDir, "Music");
            Directory.CreateDirectory(music);
            foreach (var song in new[] { "alpha", "bravo" })
            {
                WriteSilence(Path.Combine(music, song + ".wav"), 20);
            }
            ConfigFile.AddEntryString("MusicFolderPreset", "1");
            ConfigFile.AddEntryArray("MusicFolder", music, 1);
            // The profile is initialised after the folder settings are in the config.
            PluginEnv.Invoke(_proxy, "InitProfile");

            // Unlike Say, this path runs the spoken phrase through the wildcard matching of the
            // phrases set on the proxy.
            PluginEnv.Invoke(_proxy, "SimComm", "play song by name zulu");
            // "zulu" is in no file name, so the only reply is "No music found".
            Assert.Equal(new[] { "No music found" }, PluginEnv.Spoken());
            // "bravo" matches bravo.wav alone and nothing is spoken for it.
            PluginEnv.Invoke(_proxy, "SimComm", "play song by name bravo");
            // bravo alone: once it is deleted nothing is left to play
            PluginEnv.Invoke(_proxy, "SimComm", "delete song");
            PluginEnv.Invoke(_proxy, "SimComm", "next song");

            // Spoken returns everything spoken so far: the earlier "No music found" is still
            // first, and "Music is not playing" shows no song was left after the delete.
            Assert.Equal(new[] { "No music found", "Music is not playing" }, PluginEnv.Spoken());
        }

        [Fact]
        public void TheVolumeCommandSetsTheSpokenValue()
        {
            string volumeFile = Path.Combine(_sim.FalconDir, "volume.txt");
            File.WriteAllText(volumeFile, "70");
            // The system volume is read from and written to this text file, starting at 70.
            Environment.SetEnvironmentVariable("BRIDAVEX_VOLUME_FILE", volumeFile);
            CommandTables();

            Say("set system volume 35", "set", "system volume", "35");

            Assert.Equal("35", File.ReadAllText(volumeFile));
            // The new value is spoken back.
            Assert.Contains("35", PluginEnv.Spoken());

            // a value that the table does not offer is not a command
            Say("set system volume 37", "set", "system volume", "37");
            // The file still holds the earlier 35.
            Assert.Equal("35", File.ReadAllText(volumeFile));
        }

        [Fact]
        public void VolumeUpStepsFromTheDeviceVolumeAndStopsAtFull()
        {
            string volumeFile = Path.Combine(_sim.FalconDir, "volume.txt");
            File.WriteAllText(volumeFile, "95");
            Environment.SetEnvironmentVariable("BRIDAVEX_VOLUME_FILE", volumeFile);

            CommandTables();

            Say("set system volume up", "set", "system volume", "up");

            // Stepping up from 95 ends at 100, not above.
            Assert.Equal("100", File.ReadAllText(volumeFile));
            Assert.Contains("up", PluginEnv.Spoken());
        }

        [Fact]
        public void SpeedLimitIsTheSpokenSpeedOrElseThePresentOne()
        {
            // The present speed is 420.4 knots.
            _sim.EditFlightData(j => j["kias"] = 420.4);
            _sim.StartFalcon();
            CommandTables();
            // behind the licence check
            Globals.IsDraroNoBmsRegistered = true;
            try
            {
                Say("set speed limit 350", "set speed limit", "350");
                Assert.Equal(350, Globals.DraroNoSpeedLimit);
                Assert.True(Globals.DraroNoIsSpeedLimit);

                Say("speed limit on", "speed limit on");
                // Without a spoken value the present speed is taken, as the whole number 420.
                Assert.Equal(420, Globals.DraroNoSpeedLimit);
            }
            finally
            {
                Globals.DraroNoSpeedLimit = 0;
                Globals.DraroNoIsSpeedLimit = false;
                Globals.IsDraroNoBmsRegistered = false;
            }
        }

        [Fact]
        public void NightIsTheSunBelowTheSunsetAngleInSunMode()
        {
            ConfigFile.AddEntry("UseSunForDayNight", true);
            ConfigFile.AddEntry("UseTimeForDayNight", false);
            // afternoon: the sunset slider's angle holds (position 4 is -2 degrees)
            ConfigFile.AddEntryString("SunsetSlider", "4");
            _sim.EditFlightData(j => { j["currentTime"] = 19 * 3600; j["sunElevation"] = -1.0; });
            _sim.StartFalcon();
            // -1 degrees is above the slider's angle, so it is still day.
            Assert.False(DayNightHelper.IsNight());

            // Edited after StartFalcon, and IsNight sees the change, so the flight data is read
            // again on each call.
            _sim.EditFlightData(j => j["sunElevation"] = -3.0);
            Assert.True(DayNightHelper.IsNight());
        }

        [Fact]
        public void TheKneeboardBuilderCommandRunsTheBatchFileInItsFolder()
        {
            string folder = Path.Combine(_sim.FalconDir, "EzBoards");
            Directory.CreateDirectory(folder);
            string batFile = Path.Combine(folder, "build.bat");
            // Although named .bat, the file is a shell script with a shebang and is made
            // executable so it runs here; it writes built.txt into the working directory, so
            // finding that file in the folder shows the script ran there.
            File.WriteAllText(batFile, "#!/bin/sh\necho built > built.txt\n");
            Process.Start("chmod", $"+x \"{batFile}\"").WaitForExit();
            ConfigFile.AddEntryString("EzBoardsPath", batFile);
            CommandTables();

            Say("start kneeboard builder");

            string built = Path.Combine(folder, "built.txt");
            // Waits at most 5 s, since the builder is started and not waited for.
            for (int i = 0; i < 100 && !File.Exists(built); i++) Thread.Sleep(50);
            Assert.True(File.Exists(built));
        }

        private static void WriteSilence(string path, int seconds)
        {
            // A 16-bit mono PCM WAV of silence at 8000 Hz: 2 bytes per sample, so 20 s is 8000 × 2
            // × 20 = 320000 data bytes.
            const int rate = 8000;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                int bytes = rate * 2 * seconds;
                // The RIFF size counts everything after its own field: the 36 header bytes that
                // follow it plus the data.
                w.Write("RIFF".ToCharArray()); w.Write(36 + bytes); w.Write("WAVEfmt ".ToCharArray());
                // fmt chunk: 16 bytes long, format 1 (PCM), 1 channel, the rate, byte rate rate ×
                // 2, block align 2, 16 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(bytes); w.Write(new byte[bytes]);
            }
        }
    }
}
