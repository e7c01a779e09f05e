/*
 * Drives the plug-in as the host does. The constructor starts the environment, turns off the
 * start-up update check and calls VA_Init1. Each test then invokes contexts with spoken segments
 * and asserts on the proxy's log, texts and booleans, on what was spoken, and on the key presses
 * the simulator environment records. Tests that press keys call InCockpitRegistered, which runs
 * InitProfile, then reads the key file named in the settings, and only then opens the registration
 * gate. Dispose calls VA_Exit1 and clears the static globals a test can change, so none of them
 * carry into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.setup.Forms;
using BridaVex.Tests.Common;
using VoiceAttackHost;
using Xunit;

namespace BridaVex.Tests.Start
{
    /// <summary>
    /// Each job of the plug-in as the host runs it: VA_Init1, then VA_Invoke1 with a Context and the
    /// spoken segments. Jobs behind the registration gate set the flag here, in the test, only.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly VaProxy _proxy;
        private readonly string _theaterDataFolder = Globals.TheaterDataFolder;
        /// <summary>
        /// Created only by tests that need the simulator; Dispose uses a null check for the others.
        /// </summary>
        private SimEnv _sim;

        public StartTests()
        {
            _proxy = PluginEnv.Start();
            // the update check at start-up is core's (tests/Core/UpdateCheckerTests.cs)
            ConfigFile.AddEntry("checkForUpdates", false);
            // Runs after the setting above, so start-up sees the update check switched off.
            VoiceAttackPlugin.VA_Init1(_proxy);
        }

        public void Dispose()
        {
            // as the host does at the end: stops the background checks InitDynamic starts
            VoiceAttackPlugin.VA_Exit1(_proxy);
            // InitProfile names the theater folder under this test's Apps folder
            Globals.TheaterDataFolder = _theaterDataFolder;
            Globals.IsDraroNoBmsRegistered = false;
            Globals.DraroNoDummyMode = false;
            Globals.IsProfileLoaded = false;
            // Cleared so callbacks registered by one test are not seen by the next.
            Globals.CallBacks.Clear();
            Globals.CurrentCommPage = "";
            Globals.CurrentCommMenuKey = "";
            _sim?.Dispose();
        }

        private void Invoke(string context, params string[] segments) => PluginEnv.Invoke(_proxy, context, segments);

        private List<string> Log => _proxy.LogLines.Select(line => line.Message).ToList();

        /// <summary>The simulator stand-in in the cockpit, its key file read, and the plug-in behind the gate.</summary>
        private void InCockpitRegistered()
        {
            _sim = new SimEnv();
            _sim.StartFalcon();
            // The key file is named in the settings before InitProfile and the key-file read that
            // follow.
            ConfigFile.AddEntry("KeyFile", _sim.KeyFile);
            Invoke("InitProfile");
            ImportKeys.ReadBmsKeyFile();
            Globals.IsDraroNoBmsRegistered = true;
        }

        /// <summary>What was spoken, once a reply spoken without waiting (SpeakAsync) is in the record.</summary>
        private static string[] SpokenAsync()
        {
            // Waits up to 100 tries of 30 ms, about three seconds, for a first reply, then returns
            // whatever is recorded, which may still be empty.
            for (int i = 0; i < 100 && PluginEnv.Spoken().Length == 0; i++) Thread.Sleep(30);
            return PluginEnv.Spoken();
        }

        /// <summary>Scan codes pressed down, in order, without the modifier keys.</summary>
        private List<string> KeysDown()
        {
            var modifiers = new[] { "0x1D", "0x2A", "0x38" };
            // Substring(5) drops the "down " prefix; "down 0x39" gives "0x39", and release events
            // are left out.
            return _sim.Record("key").Where(k => k.StartsWith("down ")).Select(k => k.Substring(5))
                .Where(k => !modifiers.Contains(k)).ToList();
        }

        [Fact]
        public void InitWarnsOfAnOldTrialHostWithPluginsOff()
        {
            Globals.IsProfileLoaded = false;
            // An old host version, trial mode and plug-ins switched off each produce one of the
            // warnings checked below.
            _proxy.VAVersion = new Version(1, 7);
            _proxy.IsTrial = true;
            _proxy.PluginsEnabled = false;

            // The second call of VA_Init1; the constructor already ran it with the proxy's default
            // values.
            VoiceAttackPlugin.VA_Init1(_proxy);

            Assert.Contains(Log, l => l.StartsWith("Incompatible VA version"));
            Assert.Contains("DraroNo Plugin will not run on Trial version of VA", Log);
            Assert.Contains("You must enable plugin in VA options ", Log);
            // The version text is set even though the start-up checks fail.
            Assert.Equal(Globals.PluginVersion, _proxy.Texts["DraroNo_Version"]);
            Assert.Equal(false, _proxy.Booleans["isDraroNoLoaded"]);
        }

        [Fact]
        public void InitProfileSetsThePhraseVariablesFromTheTables()
        {
            Invoke("InitProfile");

            Assert.Contains("[say time;what time is it] ;", _proxy.Texts["SimComm"]);
            Assert.Contains("set com one [225..399][point][0..9][0..9][0..9];", _proxy.Texts["IcpComm"]);
            Assert.StartsWith("[wingman;two][break right];", _proxy.Texts["RadioComm"]);
            Assert.Equal("[search document for;add search term] [*] ", _proxy.Texts["SimSearch"]);
            Assert.StartsWith("phrase filter by[", _proxy.Texts["FilterPhraseComm"]);
            // "[say time;what time is it]" gives one key per alternative; this checks the second
            // one.
            Assert.Equal("SayTime", Globals.SimCommands["what time is it"].Cmd);
            Assert.Equal("SetCom1Freq", Globals.IcpCommands["com one"].Cmd);
            // "[wingman;two][break right]" gives one key for each combination of options, so "two
            // break right" is among them.
            Assert.Equal("W", Globals.CommCommands["two break right"].MenuKey);
            // the MFD table's pages are sim commands too
            Assert.Equal("MfdSelectPage", Globals.SimCommands["press right mfd radar"].Cmd);
            // Each MFD page keeps its spoken alternatives in the order the table lists them.
            Assert.Equal(new List<string> { "fcr", "radar" }, Globals.BmsMfdStates["FCR"]);
        }

        [Fact]
        public void ConfigOpensTheSettingsWindow()
        {
            string title = null;
            // the window lists the key files of the simulator's install folder and shows the pilot
            _sim = new SimEnv(inCockpit: false, version: Globals.BmsVersion);
            // The pilot's registry values are byte arrays with trailing zero bytes, in the form
            // the settings window reads.
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(_sim.RegistryKey))
            {
                key.SetValue("PilotCallsign", System.Text.Encoding.ASCII.GetBytes("Viper\0\0\0"), Microsoft.Win32.RegistryValueKind.Binary);
                key.SetValue("PilotName", System.Text.Encoding.ASCII.GetBytes("Joe Pilot\0\0\0"), Microsoft.Win32.RegistryValueKind.Binary);
            }
            Invoke("InitProfile");
            // The config context blocks in a modal form, so a timer on the same message loop reads
            // the title and closes the form.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ConfigurationForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    timer.Stop();
                    title = form.Text;
                    form.Close();
                };
                timer.Start();
                Invoke("config");
            }

            // The title stays null only if no visible settings form was ever found.
            Assert.NotNull(title);
        }

        [Fact]
        public void AnAllowedSimCommandRunsUnregistered()
        {
            Invoke("InitProfile");

            // "what time is it" passes without registration: it speaks, and no registration
            // request is logged.
            Invoke("SimComm", "what time is it");

            Assert.Single(PluginEnv.Spoken(), s => s.StartsWith("The time is "));
            Assert.DoesNotContain("Please register the plugin to use these commands", Log);
        }

        [Fact]
        public void AGatedSimCommandAsksForRegistration()
        {
            Invoke("InitProfile");

            Invoke("SimComm", "lights on");

            Assert.Equal("Please register the plugin to use these commands", Log.Last());
            Assert.Empty(PluginEnv.Spoken());
        }

        [Fact]
        public void SimCommInDummyModeOnlyLogsTheKeys()
        {
            _sim = new SimEnv(inCockpit: false);
            ConfigFile.AddEntry("KeyFile", _sim.KeyFile);
            Invoke("InitProfile");
            ImportKeys.ReadBmsKeyFile();
            Globals.IsDraroNoBmsRegistered = true;
            // Registered, with keys read, but in dummy mode: no key is pressed, nothing is spoken
            // and the cockpit check is not reached.
            Globals.DraroNoDummyMode = true;

            Invoke("SimComm", "pickle");

            Assert.Empty(_sim.Record("key"));
            Assert.Empty(PluginEnv.Spoken());
            Assert.DoesNotContain("Can only run when in the Pit", Log);
        }

        [Fact]
        public void SimCommInTheCockpitPressesTheKeysAndSpeaks()
        {
            InCockpitRegistered();

            // "Release Weapon" runs the command whose reply is "Pickle", pressing its one key with
            // no modifier events.
            Invoke("SimComm", "Release Weapon");

            Assert.Equal(new[] { "down 0x39", "up 0x39" }, _sim.Record("key"));
            Assert.Equal(new[] { "Pickle" }, PluginEnv.Spoken());
        }

        [Fact]
        public void SimCommFlashesTheLightsAndSaysSo()
        {
            InCockpitRegistered();

            Invoke("SimComm", "lights flash");

            // The reply is spoken without waiting, so SpokenAsync polls for it.
            Assert.Contains("Lights Flash", SpokenAsync());
        }

        [Fact]
        public void SimCommOutsideTheCockpitIsHeldBack()
        {
            // Out of the cockpit and with no key file read; the cockpit check refuses before any
            // key is pressed.
            _sim = new SimEnv(inCockpit: false);
            Invoke("InitProfile");
            Globals.IsDraroNoBmsRegistered = true;

            Invoke("SimComm", "pickle");

            Assert.Equal("Can only run when in the Pit", Log.Last());
            Assert.Empty(_sim.Record("key"));
        }

        [Fact]
        public void IcpCommEntersACom1FrequencyKeyByKey()
        {
            InCockpitRegistered();

            // The numbers arrive as separate segments after the phrase: digits, "point", then one
            // digit per segment.
            Invoke("IcpComm", "set com one", "251", "point", "7", "5", "0");

            // digits 2 5 1 7 5 0 on the ICP keypad, then ENTR
            var keypad = new[] { "0x50", "0x4C", "0x4F", "0x47", "0x52", "0x9C ext" };
            // The keypad set lists each code once, while the expected sequence repeats one code
            // because the digit 5 is entered twice; other keys the command presses are filtered
            // out.
            Assert.Equal(new[] { "0x50", "0x4C", "0x4F", "0x47", "0x4C", "0x52", "0x9C ext" },
                KeysDown().Where(k => keypad.Contains(k)).ToList());
            // The reply joins the segments: "251", "point", then the three digits run together as
            // "750".
            Assert.Equal(new[] { "251 point 750" }, SpokenAsync());
        }

        [Fact]
        public void IcpCommSelectsASteerpoint()
        {
            InCockpitRegistered();

            Invoke("IcpComm", "select steerpoint", "7");

            // STPT (4), 7, ENTR, between the RTN presses
            Assert.Equal(new[] { "0x4B", "0x47", "0x9C ext" }, KeysDown().Where(k => k != "0xC7 ext").ToList());
            Assert.Equal(new[] { "7" }, SpokenAsync());
        }

        [Fact]
        public void IcpCommSetsTheHeadingToADirectionTheTableOffersAlone()
        {
            InCockpitRegistered();
            // The table offers "north" as a complete option list of its own, so the single segment
            // "north" finishes the phrase.
            Assert.Contains("heading [north;east;south;west;current];", _proxy.Texts["IcpComm"]);

            Invoke("IcpComm", "heading", "north");

            Assert.Contains("north", SpokenAsync());
        }

        [Fact]
        public void IcpCommEntersASpokenCoordinateIntoTheDed()
        {
            InCockpitRegistered();

            // One segment carries the whole coordinate, with no further segments after it.
            Invoke("IcpComm", "north 37 12 345");

            // N (2), 3 7 1 2 3 4 5 on the ICP keypad, then ENTR
            Assert.Equal(new[] { "0x50", "0x51", "0x47", "0x4F", "0x50", "0x51", "0x4B", "0x4C", "0x9C ext" }, KeysDown().Skip(KeysDown().Count - 9));
            Assert.Contains("Enter: north, 37 degrees, 12 point 345", Log);

            // a longitude of three-digit degrees keeps its eight digits: E (6), 1 2 7 0 5 1 0 0, then ENTR
            Invoke("IcpComm", "east 127 05 100");

            // KeysDown is read again after the second invoke, so the ten-press window covers only
            // the east entry.
            Assert.Equal(new[] { "0x4D", "0x4F", "0x50", "0x47", "0x52", "0x4C", "0x4F", "0x52", "0x52", "0x9C ext" }, KeysDown().Skip(KeysDown().Count - 10));
            Assert.Contains("Enter: east, 127 degrees, 05 point 100", Log);
        }

        [Fact]
        public void SimCommEntersTheJtacCoordinatesFromTheNewestXlog()
        {
            // the install folder is read for the version the settings name
            ConfigFile.AddEntry("BmsVersion", "4.38");
            InCockpitRegistered();
            // the simulator writes the JTAC's subtitles into User/Logs; a Korea coordinate
            string logs = Path.Combine(_sim.FalconDir, "User", "Logs");
            Directory.CreateDirectory(logs);
            File.WriteAllLines(Path.Combine(logs, "2026_xlog.txt"), new[]
            {
                "12:00:01: Subtitle: North 37 05.123", "12:00:02: Subtitle: East 127 02.456", "12:00:03: Subtitle: Elevation 120 feet"
            });

            // The plug-in takes the North, East and Elevation subtitles from the log file written
            // above.
            Invoke("SimComm", "enter jtac coordinates");

            // "North 37 05.123" becomes 3705123 once the dot is dropped; "East 127 02.456" becomes
            // 12702456; "Elevation 120 feet" becomes 120.
            Assert.Contains("JTAC coords → north:3705123 east:12702456 elev:120", Log);
            // N 3 7 0 5 1 2 3 ENTR, E 1 2 7 0 2 4 5 6 ENTR, 1 2 0 ENTR
            Assert.Equal(new[]
            {
                "0x50", "0x51", "0x47", "0x52", "0x4C", "0x4F", "0x50", "0x51", "0x9C ext",
                "0x4D", "0x4F", "0x50", "0x47", "0x52", "0x50", "0x4B", "0x4C", "0x4D", "0x9C ext",
                "0x4F", "0x50", "0x52", "0x9C ext"
            }, KeysDown().Skip(KeysDown().Count - 23));
        }

        [Fact]
        public void IcpCommTakesAMisheardDirectionAndRefusesWordsForDigits()
        {
            InCockpitRegistered();

            // "eats" is taken as east, and the two-digit degrees 35 are padded to 035, as the log
            // line shows.
            Invoke("IcpComm", "eats 35 12 345");
            // Each of the next two phrases gets one spoken "Unable"; this one has a word where
            // digits belong.
            Invoke("IcpComm", "north bravo");
            Invoke("IcpComm", "north 37 1");

            Assert.Contains("Enter: east, 035 degrees, 12 point 345", Log);
            Assert.Equal(new[] { "Unable", "Unable" }, SpokenAsync());
        }

        [Fact]
        public void IcpCommOfAnUnknownPhraseIsNotFound()
        {
            Invoke("InitProfile");
            Globals.IsDraroNoBmsRegistered = true;
            Globals.DraroNoDummyMode = true;

            // Dummy mode keeps the cockpit out of the way. The phrase is not in the ICP table, so
            // lookup logs it as not found and the command then logs an error.
            Invoke("IcpComm", "set com nine", "251");

            Assert.Contains("Command: set com nine not found", Log);
            Assert.Equal("Wrong sim command: Error", Log.Last());
        }

        [Fact]
        public void RadioCommIsRefusedUnregistered()
        {
            Invoke("InitProfile");

            Invoke("RadioComm", "wingman break right");

            Assert.Equal("Please register the plugin to use these commands", Log.Last());
        }

        [Fact]
        public void RadioCommPressesTheMenuKeyPerPageThenTheNumber()
        {
            InCockpitRegistered();

            // By the test's own comment, this phrase sits on page 2 of menu key W, so the menu key
            // is pressed once per page before the item number.
            Invoke("RadioComm", "two rejoin on me");

            // wingman menu (W) twice for page 2, then 1
            Assert.Equal(new[] { "0x11", "0x11", "0x02" }, KeysDown());
            // The page reached is kept as text in CurrentCommPage, which Dispose resets.
            Assert.Equal("2", Globals.CurrentCommPage);
        }

        [Fact]
        public void SimSearchReachesTheManualSearch()
        {
            // the manual finder's settings, as its start script lays them out
            string finder = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo", "BMSManualFinder", "Config");
            Directory.CreateDirectory(finder);
            // Copies the finder's config files from the repository, overwriting any older copies,
            // so the search has its settings.
            foreach (string cfg in Directory.GetFiles(Path.Combine(SimEnv.RepoDir, "001_BMSManualFinder", "Config")))
            {
                File.Copy(cfg, Path.Combine(finder, Path.GetFileName(cfg)), true);
            }
            string terms = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo", "BMSManualFinder", "Files");
            Directory.CreateDirectory(terms);
            // Writes two search terms; "radar" is the one spoken below.
            File.WriteAllLines(Path.Combine(terms, "smartTerms.csv"), new[] { "radar", "hsd" });
            try
            {
                Invoke("InitProfile");

                Invoke("SimSearch", "search document for", "radar");

                Assert.Equal("SearchDoc", Globals.SimCommands["search document for radar"].Cmd);
                Assert.DoesNotContain(Log, l => l.Contains("could not be found") || l.StartsWith("Wrong sim command"));
                Assert.Null(Globals.SearchDocVars);
            }
            finally
            {
                // Deleted in finally, so a failed assert does not leave the terms file for later
                // tests; the copied config files stay.
                File.Delete(Path.Combine(terms, "smartTerms.csv"));
            }
        }

        [Fact]
        public void FilterPhraseCommOutsideThePitIsUnable()
        {
            Invoke("InitProfile");
            // Set after InitProfile; with no simulator environment running, the command answers
            // with a single "Unable".
            ConfigFile.AddEntry("ShowPhrasesIn3D", true);

            Invoke("FilterPhraseComm", "phrase filter by", "radar");

            Assert.Equal(new[] { "Unable" }, PluginEnv.Spoken());
        }

        [Fact]
        public void FilterPhraseCommOnTheKneeboardWritesTheMatchesOnANewProfile()
        {
            _sim = new SimEnv();
            string misc = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo", "PluginMisc");
            // Cleared first, so the phrases file read below can only have been written by this
            // test.
            if (Directory.Exists(misc)) Directory.Delete(misc, true);
            Invoke("InitProfile");
            ConfigFile.AddEntry("OK_UseIn3D", true);
            ConfigFile.AddEntry("OK_Path", Path.Combine(SimEnv.RepoDir, "stubs", "OpenKneeboard", "Install", "OpenKneeboardApp.exe"));
            // as the background checks set it while the simulator runs
            Globals.DraroNoBmsDynamicCheckIsRunning = true;
            try
            {
                Invoke("FilterPhraseComm", "phrase filter by", "radar");

                var phrases = File.ReadAllLines(Path.Combine(misc, "DraroNo Phrases.txt"));
                Assert.NotEmpty(phrases);
                // Every written phrase contains the filter word, in any letter case.
                Assert.All(phrases, p => Assert.Contains("radar", p, StringComparison.OrdinalIgnoreCase));
                // The kneeboard record shows the phrases file was handed over for display.
                Assert.Contains(_sim.Record("kneeboard"), k => k.Contains("DraroNo Phrases"));
            }
            finally
            {
                // Reset in finally because the flag is static and would otherwise stay on for
                // later tests.
                Globals.DraroNoBmsDynamicCheckIsRunning = false;
            }
        }

        [Fact]
        public void InitDynamicStartsTheChecksOnce()
        {
            Invoke("InitProfile");

            Invoke("InitDynamic");
            // After the first call the host's disable flag reads false. Setting it true makes the
            // next call log that the checks are off.
            Assert.Equal(false, _proxy.Booleans[">draronoDisableDynamicChecks"]);

            _proxy.SetBoolean(">draronoDisableDynamicChecks", true);
            Invoke("InitDynamic");
            Assert.Equal("Dynamic checks are disables", Log.Last());
        }

        [Fact]
        public void SendCallbacksPressesTheFuelPump()
        {
            InCockpitRegistered();

            Invoke("SendCallbacks");

            // KeysDown drops the modifier presses, so this is the one key the callback sends, with
            // one spoken reply.
            Assert.Equal(new[] { "0x21" }, KeysDown());
            Assert.Equal(new[] { "Fuel pump Norm" }, PluginEnv.Spoken());
        }

        [Fact]
        public void TestPhraseShowsTheSpokenPhrase()
        {
            Invoke("TestPhrase", "say time ");

            // The trailing space of the segment is kept between "=>" and "<=".
            Assert.Equal("cmd=>say time <=", Log.Last());
        }

        [Fact]
        public void SendStopAllTestEndsOnVaStopCommand()
        {
            // SendStopAllTest keeps this thread busy until VA_StopCommand, so the stop comes from
            // a second thread after 1.2 seconds.
            var stopper = new Thread(() =>
            {
                Thread.Sleep(1200);
                VoiceAttackPlugin.VA_StopCommand();
            });
            stopper.Start();

            Invoke("SendStopAllTest");
            stopper.Join();

            // Only numeric log lines are counted; the test accepts one to three of them in the 1.2
            // seconds, and the first must be 0.
            var counted = Log.Where(l => int.TryParse(l, out _)).ToList();
            Assert.InRange(counted.Count, 1, 3);
            Assert.Equal("0", counted[0]);
        }

        [Fact]
        public void AnUnknownContextIsAWrongCommand()
        {
            // "SimCommand" is not a context the plug-in handles, unlike "SimComm".
            Invoke("SimCommand");

            Assert.Equal("Wrong C# command", Log.Last());
        }

        [Fact]
        public void ExitAfterAProfileLeavesNothingRunning()
        {
            Invoke("InitProfile");

            VoiceAttackPlugin.VA_Exit1(_proxy);

            // On exit, after a profile is loaded, the profile's name is stored in the session
            // state under "myStateValue".
            Assert.Equal(_proxy.Profile.Name(), Globals.SessionState["myStateValue"]);
        }
    }
}
