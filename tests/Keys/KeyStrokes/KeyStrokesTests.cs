/*
 * Tests reading the simulator's key file into the global callback table and pressing those
 * callbacks. Each test starts the plugin host and a simulator environment, and points the KeyFile
 * entry at that environment's key file. Reading fills Globals.CallBacks and CommandsRead, which
 * persist between tests, so Dispose clears them and restores BmsVersion. Key presses and window
 * activations are checked from the records kept under "key" and "front".
 */
using System;
using System.IO;
using System.Linq;
using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Keys
{
    /// <summary>
    /// The key file is read into the callbacks, and pressing one sends its keys through the keyboard
    /// stand-in (stubs/native), with the simulator stand-in running.
    /// </summary>
    public class KeyStrokesTests : IDisposable
    {
        private readonly VoiceAttackHost.VaProxy _proxy;
        private readonly SimEnv _sim;
        /// <summary>
        /// Captured so Dispose can undo MissingCallbacksAreTheRequiredOnesNotBound's change.
        /// </summary>
        private readonly string _bmsVersion = Globals.BmsVersion;

        public KeyStrokesTests()
        {
            _proxy = PluginEnv.Start();
            _sim = new SimEnv();
            ConfigFile.AddEntry("KeyFile", _sim.KeyFile);
        }

        public void Dispose()
        {
            Globals.CallBacks.Clear();
            Globals.CommandsRead = 0;
            Globals.BmsVersion = _bmsVersion;
            _sim.Dispose();
        }

        [Fact]
        public void KeyFileGivesTheBoundCallbacks()
        {
            ImportKeys.ReadBmsKeyFile();

            // 53 bound keyboard lines; headers, unbound and device (7-field) lines are left out
            Assert.Equal(53, Globals.CallBacks.Count);
            Assert.Equal(53, Globals.CommandsRead);
            Assert.True(Globals.Callbacks.HasCallback("SimPickle"));
            Assert.False(Globals.Callbacks.HasCallback("SimEject"));
            Assert.False(Globals.Callbacks.HasCallback("SimDoNothing"));
            Assert.False(Globals.Callbacks.HasCallback("SimTriggerSecondDetent"));
            // the device line of SimTMSUp doesn't replace its keyboard binding
            Assert.Equal("0xC8", Globals.CallBacks["SimTMSUp"].KeyFileKey);
            // a scan code written with one hex digit
            Assert.Equal("0", Modifiers.GetKeyFromScanCode("0xB"));
        }

        [Fact]
        public void ALineWithTooFewFieldsIsPassedOver()
        {
            // Appends a four-field line and a whitespace-only line; neither adds a callback or
            // changes the count of 53.
            File.AppendAllText(_sim.KeyFile, "SimBroken -1 0 0X10\n \t \n");

            ImportKeys.ReadBmsKeyFile();

            Assert.Equal(53, Globals.CommandsRead);
            Assert.False(Globals.Callbacks.HasCallback("SimBroken"));
        }

        [Fact]
        public void PressSendsComboThenKeyWithModifiersDownFirstAndUpLast()
        {
            ImportKeys.ReadBmsKeyFile();
            // Pressing needs the simulator running, and each activation of its window is recorded
            // under "front".
            _sim.StartFalcon();

            // SimICPCom1: combo Ctrl+Alt+L (0x26), then key 1 (0x02)
            Globals.Callbacks.Press("SimICPCom1");

            // Modifiers go down in order and come up in reverse, and the combo is released in full
            // before the key is pressed.
            Assert.Equal(new[]
            {
                "down 0x1D", "down 0x38", "down 0x26", "up 0x26", "up 0x38", "up 0x1D",
                "down 0x02", "up 0x02"
            }, _sim.Record("key"));
            Assert.Equal(new[] { "Falcon BMS", "Falcon BMS" }, _sim.Record("front"));
        }

        [Fact]
        public void ModifierEightAddsTheWindowsKeyAndExtendedKeysAreMarked()
        {
            ImportKeys.ReadBmsKeyFile();

            // SimICPFAck: modifier 8 (Shift, Ctrl, Alt and left Windows), key F
            Globals.Callbacks.Press("SimICPFAck", repeat: 2);

            var once = new[]
            {
                "down 0x2A", "down 0x1D", "down 0x38", "down 0xDB ext", "down 0x21",
                "up 0x21", "up 0xDB ext", "up 0x38", "up 0x1D", "up 0x2A"
            };
            Assert.Equal(once.Concat(once), _sim.Record("key"));
        }

        [Fact]
        public void ACallbackNotInTheKeyFileIsReportedAndNothingIsSent()
        {
            ImportKeys.ReadBmsKeyFile();

            Globals.Callbacks.Press("SimEject");

            Assert.Empty(_sim.Record("key"));
            // A missing callback is only logged in red; no key is sent.
            Assert.Contains(_proxy.LogLines, line => line.Color == "red" && line.Message == "=> SimEject <= callback is missing in keyfile");
        }

        [Fact]
        public void MissingCallbacksAreTheRequiredOnesNotBound()
        {
            Globals.BmsVersion = "4.38";
            ImportKeys.ReadBmsKeyFile();

            ImportKeys.ShowMissingCallbacks();

            var listed = _proxy.LogLines.Select(line => line.Message).ToList();
            Assert.Contains("SimEject", listed);
            Assert.DoesNotContain("SimPickle", listed);
            // Bound counts each listed callback once, even if the list repeats it. For example, if
            // 4.38 required R callbacks and B distinct ones were bound, the log reports R - B
            // missing.
            int bound = AllCallbacks.CallBackLists["4.38"].Distinct().Count(Globals.CallBacks.ContainsKey);
            Assert.Contains($"{AllCallbacks.RequiredCallbackCount("4.38") - bound} callbacks missing in the key file", listed);
        }
    }
}
