using System;
using System.IO;
using System.Linq;
using System.Threading;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Newtonsoft.Json.Linq;
using VoiceAttackHost;
using Xunit;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign, unit, map and airport jobs as the host runs them: VA_Init1, InitProfile (the
    /// theater's airport data generated from the simulator stand-in's TE file and stations), then
    /// VA_Invoke1 with the shipped command table and the segments of the spoken phrase. The simulator
    /// stand-in flies at Osan and writes a quick-save of its campaign when the plug-in presses the
    /// quick-save key. Behind the licence check: the flag and the tier are set here, after InitProfile.
    /// </summary>
    public class JobTests : IDisposable
    {
        private static readonly string MapPng = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");
        private readonly VaProxy _proxy;
        private readonly SimEnv _sim;
        private readonly string _theaterDataFolder = Globals.TheaterDataFolder;

        public JobTests()
        {
            _proxy = PluginEnv.Start();
            _sim = new SimEnv();
            _sim.StartFalcon();
            ConfigFile.AddEntry("checkForUpdates", false);
            ConfigFile.AddEntry("KeyFile", _sim.KeyFile);
            ConfigFile.AddEntry("BmsVersion", _sim.Version);
            ConfigFile.AddEntry("autoGenMissingTheaters", true);
            ConfigFile.AddEntry("OK_Path", Path.Combine(SimEnv.RepoDir, "stubs", "OpenKneeboard", "Install", "OpenKneeboardApp.exe"));
            VoiceAttackPlugin.VA_Init1(_proxy);
            Invoke("InitProfile");
            Globals.IsDraroNoBmsRegistered = true;
            Globals.LicenseType = Licensing.LicenseType.Pro;
        }

        public void Dispose()
        {
            VoiceAttackPlugin.VA_Exit1(_proxy);
            Globals.IsDraroNoBmsRegistered = false;
            Globals.LicenseType = Licensing.LicenseType.Normal;
            Globals.IsProfileLoaded = false;
            Globals.CallBacks.Clear();
            Globals.TheaterDataFolder = _theaterDataFolder;
            _sim.Dispose();
        }

        /// <summary>The quick-save key makes the simulator stand-in save; the save is read, then deleted.</summary>
        [Fact]
        public void NearestGroundThreat()
        {
            Assert.Equal(new[] { "Hold on", "Be advised", "s a 2,  bearing 0 7 1, 18 miles" }, Say(3, "nearest ground threat"));
            Assert.Equal(new[] { "down 0x1D", "down 0x38", "down 0x1F", "up 0x1F", "up 0x38", "up 0x1D" }, _sim.Record("key").Take(6));
            Assert.Empty(Directory.GetFiles(Path.Combine(_sim.FalconDir, "Data", "Campaign"), "*QuickSave*"));
        }

        [Fact]
        public void NearestGroundThreatByName()
        {
            Assert.Equal(new[] { "Hold on", "Be advised", "s a 2,  bearing 0 7 1, 18 miles" }, Say(3, "nearest ground threat", "s a 2"));
            Assert.Equal(new[] { "Hold on", "No SA-6 found within 20 miles." }, Say(2, "nearest ground threat", "s a 6"));
        }

        [Fact]
        public void NearestAirThreat()
        {
            Assert.Equal(new[] { "Hold on", "Be advised", "f 16,  0 8 7, 11 miles, 20 thousand, 2 ship" }, Say(3, "nearest air threat"));
            Assert.Equal(new[] { "Hold on", "No MiG-29 found within 80 miles." }, Say(2, "nearest air threat", "mig 29"));
        }

        [Fact]
        public void NearestNavalThreat()
        {
            Assert.Equal(new[] { "Hold on", "Be advised", "osa,  bearing 2 4 7, 19 miles" }, Say(3, "nearest naval threat", "osa"));
        }

        /// <summary>Campaign commands in a row in one session: each reads the fresh save of the simulator.</summary>
        [Fact]
        public void WhereIsTheTankerThenTuneIt()
        {
            Assert.Equal(new[] { "Hold on", "Be advised", "s a 2,  bearing 0 7 1, 18 miles" }, Say(3, "nearest ground threat"));
            Assert.Equal(new[] { "Searching for tanker", "Texaco 1,  1 9 5, 15 miles, 25 thousand" }, Say(2, "where is the tanker"));
            _sim.ClearRecord();

            Assert.Equal(new[] { "Searching for tanker", "Texaco 1,  1 9 5, 15 miles, 25 thousand" }, Say(2, "tune nearest tanker"));
            Assert.Equal("29Y", Globals.NearestTanker.Tacan);
            Assert.Equal("255.500", Globals.NearestTanker.Uhf);
            Assert.True(_sim.Record("key").Count > 12);
        }

        /// <summary>The MARK point on the SA-2 battalion; the search radius is in feet, the distances in nautical miles.</summary>
        [Fact]
        public void Declare()
        {
            Mark("37^ 11.256'");
            Assert.Equal(new[] { "Hold on", "Target is a DPRK threat. ID is Air Defense, 2 vehicles." }, Say(2, "declare"));

            ConfigFile.AddEntry("SearchRadius", "7000");
            Mark("37^ 12.456'");
            Assert.Equal(new[] { "Hold on", "No unit found within 7000 feet. Closest is a DPRK threat, ID is Air Defense, 2 vehicles, 1.20 miles away." },
                Say(2, "declare"));
        }

        /// <summary>Air watch, run by the background checks that InitDynamic starts.</summary>
        [Fact]
        public void AirWatch()
        {
            ConfigFile.AddEntry("EnableStatusReport", true);
            ConfigFile.AddEntry("enableAirWatch", true);
            // as an earlier pass of the checks left it, one interval (a minute of game time) ago
            Globals.SessionState["DraroNoBmsLastAirWatchCheck"] = 45015 / 60 - 1;
            File.Delete(PluginEnv.SpeechRecord);

            Invoke("InitDynamic");

            Assert.Equal(new[] { "Be advised", "f 16,  0 8 7, 11 miles, 20 thousand, 2 ship" }, Spoken(2));
        }

        [Fact]
        public void ThreatAndTheaterMaps()
        {
            File.Delete(MapPng);
            Say(0, "show nearest threats");
            Assert.True(File.Exists(MapPng));
            Assert.Equal(new[] { "SetTabByName {\"Name\": \"DraroNo Maps\"}", "RemoteUserAction SHOW" }, _sim.Record("kneeboard"));

            File.Delete(MapPng);
            Assert.Equal(new[] { "Generating map, hold on" }, Say(1, "generate theater map"));
            Assert.True(File.Exists(MapPng));
        }

        [Fact]
        public void NearestAndSecondNearestAirport()
        {
            Assert.Equal(new[] { "Nearest Airfield is osan,  Bearing 1 0 7 at 0 miles" }, Say(1, "nearest airport"));
            Assert.Equal("Second is kunsan,  Bearing 1 9 5 at 73 miles", Say(2, "second nearest airport").Last());
        }

        [Fact]
        public void TuneNearestAirport()
        {
            Assert.Equal(new[] { "Tuning for osan", "94 X" }, Say(2, "tune nearest airport"));
            Assert.NotEmpty(_sim.Record("key"));
        }

        [Fact]
        public void RunwaysIlsAndDistanceOfAnAirport()
        {
            Assert.Equal(new[] { "Runways for osan are (09L-27R) or (09R-27L)" }, Say(1, "runways at", "osan"));
            Assert.Equal(new[] { "Runway 09 left, ILS 109 point 90, course 094", "Runway 09 right, ILS 110 point 30, course 094" }, Say(2, "say ils"));
            Assert.Equal(new[] { "kunsan,  Bearing 1 9 5 at 73 miles" }, Say(1, "distance", "to", "airport", "kunsan"));
        }

        /// <summary>The data card: the campaign read fills the player's flight (Viper 1); the briefing is written.</summary>
        [Fact]
        public void CreateDataCardWritesTheBriefing()
        {
            string briefing = Path.Combine(Globals.PluginMiscFolder, "Briefing", "DraroNo_Briefing_Briefing_1.html");
            File.Delete(briefing);
            try
            {
                Say(1, "create data card");

                var rows = BridaVex.Reports.HtmlTableParser.Parse(briefing).Rows;
                string[] Cells(string label, int count) => rows.Single(r => r.Cells[0].Text == label).Cells.Skip(1).Take(count).Select(c => c.Text).ToArray();
                Assert.StartsWith("Viper 1 - ", rows[1].Cells[1].Text);
                Assert.Equal(new[] { "Takeoff", "08:40:00" }, Cells("1", 2));
                Assert.Equal(new[] { "Viper 1", "305.000", "[15]", "133.650", "[15]" }, Cells("Intra flight", 5));
                Assert.Contains("<img src=\"data:image/png;base64,", File.ReadAllText(briefing));
            }
            finally
            {
                Globals.DataCard = null;
                Globals.Briefing = null;
            }
        }

        [Fact]
        public void CreateDataCardWithoutBattalionsWritesTheBriefing()
        {
            foreach (string te in new[] { "TE_NEW.TAC", "TE_NEW_NT.TAC" })
            {
                File.WriteAllBytes(Path.Combine(_sim.FalconDir, "Data", "Campaign", te), BridaVex.Tests.Campaign.QuickSave.StandIn(battalion: false));
            }
            string briefing = Path.Combine(Globals.PluginMiscFolder, "Briefing", "DraroNo_Briefing_Briefing_1.html");
            File.Delete(briefing);
            try
            {
                Say(1, "create data card");

                Assert.StartsWith("Viper 1 - ", BridaVex.Reports.HtmlTableParser.Parse(briefing).Rows[1].Cells[1].Text);
            }
            finally
            {
                Globals.DataCard = null;
                Globals.Briefing = null;
            }
        }

        /// <summary>A flight that the radio map doesn't list gets no radios; its IDM and TACAN are still set.</summary>
        [Fact]
        public void CreateDataCardWithAFlightMissingFromTheRadioMap()
        {
            File.WriteAllText(Path.Combine(_sim.FalconDir, "Data", "Campaign", "Save", "radiomap.dat"), "Texaco1, 255500, 133650, 305000\n");
            try
            {
                Say(1, "create data card");

                Assert.Equal("XMT 10", Globals.DataCard.Packages[0].IDM);
            }
            finally
            {
                Globals.DataCard = null;
                Globals.Briefing = null;
            }
        }

        /// <summary>The MARK page of the cockpit display at the given latitude, longitude E 127 23.304.</summary>
        private void Mark(string latitude)
        {
            _sim.EditFlightData(j => j["DEDLines"] = new JArray("   MARK   HUD", "   MARK 26", $"  LAT N {latitude}", "  LNG E 127^ 23.304'", "  ELEV 0FT"));
        }

        private void Invoke(string context, params string[] segments) => PluginEnv.Invoke(_proxy, context, segments);

        /// <summary>Speaks a sim command and gives what was spoken for it, once count lines are there.</summary>
        private string[] Say(int count, params string[] segments)
        {
            File.Delete(PluginEnv.SpeechRecord);
            Invoke("SimComm", segments);
            return Spoken(count);
        }

        /// <summary>
        /// What was spoken, waiting for speech that the job did not wait for (read without blocking
        /// the speech stand-in's appends).
        /// </summary>
        private static string[] Spoken(int count)
        {
            var lines = new string[0];
            for (int i = 0; i < 400 && lines.Length < count; i++)
            {
                if (File.Exists(PluginEnv.SpeechRecord))
                {
                    using (var reader = new StreamReader(new FileStream(PluginEnv.SpeechRecord, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    {
                        lines = reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
                if (lines.Length < count) Thread.Sleep(50);
            }
            return lines;
        }
    }
}
