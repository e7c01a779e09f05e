/*
 * Tests the command tables end to end. Resource.ReadFile splits rows into cells, and
 * CommandGen.GenAllCommand sorts rows by kind into the sim, ICP and radio tables and the phrase
 * texts. Spoken phrases are then looked up through the host proxy. Each test starts the plug-in
 * environment and, where needed, writes table files into its data folder before they are read.
 * Dispose puts back the theater folder and resets user-command filtering and registration, because
 * these globals are static and outlive a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaVex.commands;
using BridaVex.setup;
using BridaVex.Tests.Common;
using VoiceAttackHost;
using Xunit;

namespace BridaVex.Tests.Start
{
    /// <summary>
    /// The command table as CommandGen reads it, and how a spoken phrase finds its command.
    /// </summary>
    public class CommandTableTests : IDisposable
    {
        private readonly VaProxy _proxy;
        /// <summary>
        /// Saved when the test is built, so Dispose can restore it after InitProfile changes it.
        /// </summary>
        private readonly string _theaterDataFolder = Globals.TheaterDataFolder;

        public CommandTableTests()
        {
            _proxy = PluginEnv.Start();
        }

        public void Dispose()
        {
            // InitProfile names the theater folder under this test's Apps folder
            Globals.TheaterDataFolder = _theaterDataFolder;
            Globals.FilterUserCommands = false;
            Globals.UserDisabledCommands = new List<string>();
            Globals.IsDraroNoBmsRegistered = false;
        }

        private void Invoke(string context, params string[] segments) => PluginEnv.Invoke(_proxy, context, segments);

        /// <summary>
        /// Rebuilt on every access, so it holds every line logged up to that moment.
        /// </summary>
        private List<string> Log => _proxy.LogLines.Select(line => line.Message).ToList();

        [Fact]
        public void RowsAreReadWithEveryCellKept()
        {
            File.WriteAllLines(Path.Combine(PluginEnv.DataDir, "MFDs.txt"), new[] { "FCR|[fcr;radar]|", "SMS||Stores page" });

            // Empty cells at the end or in the middle are kept, so each row below has three cells.
            var rows = Resource.ReadFile("MFDs", "");

            Assert.Equal(new[] { "FCR", "[fcr;radar]", "" }, rows[0]);
            Assert.Equal(new[] { "SMS", "", "Stores page" }, rows[1]);
        }

        [Fact]
        public void EachRowKindGoesToItsTableAndAWrongKindIsReported()
        {
            File.WriteAllLines(Path.Combine(PluginEnv.DataDir, "vaCommands.txt"), new[]
            {
                "Lights||||||||||",
                "SimCmd|LightsOn|[lights;lamps] on||||Lights On|Turns the lights on||false|Lights",
                "",
                "IcpCmd|SetNavPreset|[steerpoint]|[1..99]|||Select a steerpoint|false|false||ICP",
                "RadioCmd|WingmanRejoin|W|2|1|[wingman]|[rejoin]|false|Rejoin||Wingman",
                "SimCmd|SearchDoc|[search for]|searchWordList||false||Search the manuals||false|Documents",
                "SimCmnd|Typo|[typo]||||||||x"
            });
            File.WriteAllLines(Path.Combine(PluginEnv.DataDir, "MFDs.txt"), new[] { "FCR|[fcr]|" });

            CommandGen.GenAllCommand();

            // Each alternative in a bracketed list becomes its own key: "[lights;lamps] on" gives
            // both "lights on" and "lamps on", mapped to the same command.
            Assert.Equal("LightsOn", Globals.SimCommands["lamps on"].Cmd);
            Assert.False(Globals.SimCommands["lights on"].IsCallBack);
            // For an IcpCmd row, the fourth cell becomes the post-phrase list of the phrase in the
            // third cell.
            Assert.Equal(new List<string> { "[1..99]" }, Globals.IcpCommands["steerpoint"].PostPhrases);
            // For a RadioCmd row, the fourth cell, 2, is the page, and the sixth and seventh cells
            // join to form the phrase "wingman rejoin".
            Assert.Equal(2, Globals.CommCommands["wingman rejoin"].Page);
            Assert.Contains("\nLights", Globals.AllPhraseCommands);
            // A row of unknown kind is logged as a header line, then its cells joined by spaces;
            // the seven empty cells between "[typo]" and "x" leave eight spaces.
            Assert.Equal(new[] { "Cannot create the following command:", "SimCmnd Typo [typo]        x" },
                Log.Skip(Log.IndexOf("Cannot create the following command:")).Take(2));
            // Only the single IcpCmd row feeds the ICP phrase text: its phrase, a space, then its
            // post-phrase.
            Assert.Equal("steerpoint [1..99]", _proxy.Texts["IcpComm"]);
        }

        [Fact]
        public void TheSpokenNameIsLookedUpInLowerCase()
        {
            Invoke("InitProfile");

            // The first phrase is lowered to "say time" before lookup. The second phrase is not in
            // the table and is logged as not found.
            Invoke("SimComm", "Say Time");
            Invoke("SimComm", "say the time");

            // Only one reply is spoken, so only the capitalised phrase reached the command.
            Assert.Single(PluginEnv.Spoken(), s => s.StartsWith("The time is "));
            Assert.Equal("SimComm say the time could not be found", Log.Last());
        }

        [Fact]
        public void AnIcpPhraseWithoutSegmentsFallsBackToTheWildcard()
        {
            Invoke("InitProfile");

            Invoke("IcpComm", "north 37 12 345");

            // The phrase has no table row of its own, but no not-found line is logged: it reaches
            // a command, which then stops at the registration gate.
            Assert.DoesNotContain(Log, l => l.EndsWith(" not found"));
            Assert.Equal("Please register the plugin to use these commands", Log.Last());
        }

        [Fact]
        public void ADisabledCommandIsRefusedOnlyWhenFilteringIsOn()
        {
            // The JSON array names the commands the user disabled. Filtering is switched on before
            // InitProfile runs.
            File.WriteAllText(Path.Combine(PluginEnv.DataDir, "disabledCmd.json"), "[\"SayTime\"]");
            ConfigFile.AddEntry("FilterUserCommands", true);
            Invoke("InitProfile");

            Invoke("SimComm", "say time");

            Assert.Equal("SayTime command is disabled", Log.Last());
            Assert.Empty(PluginEnv.Spoken());
        }
    }
}
