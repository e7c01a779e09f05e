using BridaVex.setup.Audio;
using Microsoft.Win32;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Speech.AudioFormat;
using System.Speech.Synthesis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BridaVex.setup
{
    /// <summary>
    /// Profile start-up, speech and the small checks the commands share.
    /// </summary>
    public static partial class Config
    {
        private const int Unset = 9999;

        /// <summary>
        /// Runs before every command: the load messages say the plug-in does not run on a trial
        /// host or on a host older than Globals.MinVersion.
        /// </summary>
        public static bool CheckContinue()
        {
            Version vaVersion = Globals.vaProxy.VAVersion;
            if (Globals.vaProxy.IsTrial || vaVersion.CompareTo(Globals.MinVersion) < 0)
            {
                WellaVo.WriteToVaLog("DraroNo Plugin cannot run on this VA version", "red");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the profile's variables from the settings; the settings window calls it again when
        /// the free-speech or call-sign settings change.
        /// </summary>
        public static void SetAllVars()
        {
            Globals.FilterUserCommands = ConfigFile.IsTrue("FilterUserCommands");
            // The tables are built afresh from the command table, so a changed setting leaves no stale phrase.
            Globals.SimCommands.Clear();
            Globals.IcpCommands.Clear();
            Globals.CommCommands.Clear();
            Globals.AllPhraseCommands.Clear();
            commands.CommandGen.GenAllCommand();
        }

        /// <summary>
        /// Seeds the plug-in's state for the loaded profile: settings, simulator folders,
        /// registration, the session keys the background checks and forms read, and the tables.
        /// </summary>
        public static void InitProfile()
        {
            Globals.ProfileName = Globals.vaProxy.Profile.Name();
            ConfigFile.IsConfigExist();
            Globals.BmsVersion = ConfigFile.GetEntry("BmsVersion");
            Globals.DraroNoDebug = ConfigFile.IsTrue("SetDebugMode");
            Globals.TheaterDataFolder = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data\\Theaters";
            SetFalconDir(Globals.BmsVersion);

            string disabledCmdFile = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data\\disabledCmd.json";
            Globals.UserDisabledCommands = File.Exists(disabledCmdFile)
                ? JsonObject.LoadObjectFromFile<List<string>>(disabledCmdFile)
                : new List<string>();

            Globals.IsDraroNoBmsRegistered = Licensing.IsDraroNoBmsRegistered();

            keyStrokes.ImportKeys.ReadBmsKeyFile();
            map.AirportsData.DefineTheater(GetSimTheater());

            var state = Globals.SessionState;
            state["DraroNoIsAutoSave"] = ConfigFile.IsTrue("IsAutoSave");
            state["DraroNoIsStatusReport"] = ConfigFile.IsTrue("EnableStatusReport");
            state["DraroNoLastSave"] = Unset;
            state["DraroNoLastCheck"] = Unset;
            state["DraroNoBmsLastAirWatchCheck"] = Unset;
            state["DraroNo_Version"] = Globals.PluginVersion;
            state["DraroNo_Theater"] = Globals.DraroNoTheater;
            state["draronoDebug"] = Globals.DraroNoDebug;
            state["isDraroNoBMSRegistered"] = Globals.IsDraroNoBmsRegistered;
            state["DraroNoBmsFilterPhraseIsRunning"] = false;
            state["myStateValue"] = Globals.ProfileName;

            SetAllVars();
        }

        public static void SaySomethingN(string somethingToSay, bool isWait = true)
        {
            SaySomething(somethingToSay, isWait);
        }

        /// <summary>
        /// Speaks with the VoiceName voice when it is installed; with AddNoiseToSpeech the speech
        /// is captured and played through the radio effect instead.
        /// </summary>
        public static void SaySomething(string somethingToSay, bool isWait = true, int volume = 100)
        {
            var synth = new SpeechSynthesizer();
            try
            {
                string voiceName = ConfigFile.GetEntry("VoiceName");
                if (synth.GetInstalledVoices().Any(v => v.VoiceInfo.Name == voiceName))
                {
                    synth.SelectVoice(voiceName);
                }
                synth.Volume = volume;

                if (ConfigFile.IsTrue("AddNoiseToSpeech"))
                {
                    SayOverRadio(synth, somethingToSay, isWait);
                }
                else if (isWait)
                {
                    synth.SetOutputToDefaultAudioDevice();
                    synth.Speak(somethingToSay);
                    synth.Dispose();
                }
                else
                {
                    synth.SetOutputToDefaultAudioDevice();
                    Task.Run(() =>
                    {
                        synth.Speak(somethingToSay);
                        synth.Dispose();
                    });
                }
            }
            catch (Exception ex)
            {
                synth.Dispose();
                WellaVo.LogError(ex);
            }
        }

        private static void SayOverRadio(SpeechSynthesizer synth, string somethingToSay, bool isWait)
        {
            var capture = new SynthAudioCaptureStream();
            synth.SetOutputToAudioStream(capture, new SpeechAudioFormatInfo(22050, AudioBitsPerSample.Sixteen, AudioChannel.Mono));
            synth.Speak(somethingToSay);
            synth.Dispose();

            var wav = new RawSourceWaveStream(new MemoryStream(capture.GetBuffer()), new WaveFormat(22050, 16, 1));
            var output = new WaveOutEvent();
            output.PlaybackStopped += (s, e) =>
            {
                output.Dispose();
                wav.Dispose();
            };
            output.Init(RadioEffects.Apply(wav));
            output.Play();
            while (isWait && output.PlaybackState == PlaybackState.Playing)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Top-left of the screen saved under monitorKey (a screen index); screen 0 when the
        /// saved one is not attached.
        /// </summary>
        public static Point GenFormLocation(string monitorKey)
        {
            var screens = Screen.AllScreens;
            if (!int.TryParse(ConfigFile.GetEntry(monitorKey), out int index) || index < 0 || index >= screens.Length)
            {
                index = 0;
            }
            var area = screens[index].WorkingArea;
            return new Point(area.X + 100, area.Y + 100);
        }

        /// <summary>
        /// Full paths of the simulator's key files.
        /// </summary>
        public static List<string> GetKeyFileList()
        {
            if (!Directory.Exists(Globals.FalconKeyDir))
            {
                WellaVo.WriteToVaLog("Cannot find key files in " + Globals.FalconKeyDir, "orange");
                return new List<string>();
            }
            return Directory.GetFiles(Globals.FalconKeyDir, "*.key").OrderBy(f => f).ToList();
        }

        /// <summary>
        /// Reads the simulator's install folder for a version from the registry.
        /// </summary>
        public static void SetFalconDir(string bmsVersion)
        {
            string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + bmsVersion;
            string falconDir = (string)Registry.GetValue(key, "baseDir", null) ?? @"c:\Program Files\Falcon BMS " + bmsVersion;

            Globals.FalconDir = falconDir;
            Globals.FalconKeyDir = falconDir + @"\User\Config\";
            Globals.SessionState["FalconDir"] = Globals.FalconDir;
            Globals.SessionState["FalconKeyDir"] = Globals.FalconKeyDir;
        }

        public static bool IsFalconRunning(bool isQuiet = false)
        {
            bool isRunning = IsProcessRunning("Falcon BMS");
            if (!isRunning && !isQuiet)
            {
                WellaVo.WriteToVaLog("Falcon BMS is not running", "orange");
            }
            return isRunning;
        }

        public static bool IsProcessRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        /// <summary>
        /// A flag kept in the session state, or else the Globals flag of that name; dflt when
        /// neither holds it.
        /// </summary>
        public static bool CheckIfFlagIsSet(string flagName, bool dflt)
        {
            if (Globals.SessionState.TryGetValue(flagName, out dynamic value) && value is bool sessionFlag)
            {
                return sessionFlag;
            }
            return typeof(Globals).GetField(flagName)?.GetValue(null) is bool flag ? flag : dflt;
        }

        /// <summary>
        /// Opens the newest briefing the simulator saved as html.
        /// </summary>
        public static void ShowBriefing()
        {
            var briefingDir = new DirectoryInfo(Path.Combine(Globals.FalconDir, "User", "Briefings"));
            var lastBriefing = briefingDir.Exists
                ? briefingDir.GetFiles("*.html")
                    .Where(f => f.Name.IndexOf("briefing", StringComparison.OrdinalIgnoreCase) >= 0)
                    .OrderByDescending(f => f.LastWriteTime)
                    .FirstOrDefault()
                : null;

            if (lastBriefing == null)
            {
                WellaVo.WriteToVaLog("No briefing found. Make sure that Briefings are saved as html.", "orange");
                SaySomething("unable", true, 70);
                return;
            }
            Process.Start(new ProcessStartInfo { FileName = lastBriefing.FullName, UseShellExecute = true });
        }

        /// <summary>
        /// Opens a text file in the selected editor, or with the shell when that is not found.
        /// </summary>
        public static void ShowTextFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                WellaVo.WriteToVaLog(filePath + " could not be located", "orange");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                return;
            }
            string editor = ConfigFile.GetEntry("SelectedEditor");
            var psi = File.Exists(editor)
                ? new ProcessStartInfo { FileName = editor, Arguments = "\"" + filePath + "\"", UseShellExecute = true }
                : new ProcessStartInfo { FileName = filePath, UseShellExecute = true };
            Process.Start(psi);
        }

        public static void SayTime()
        {
            DateTime now = DateTime.Now;
            SaySomething($"The time is {now.Hour} {now.Minute:00}", true, 70);
        }
    }
}
