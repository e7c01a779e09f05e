using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BridaVex.BmsUnits;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign jobs of BmsUnits.Command, started behind the licence check: each test runs what
    /// RunBmsOperation runs after it (BmsDbGen, UpdateOwnPosition, the job's action) over the
    /// stand-in quick-save. The compiler keeps each action as a method of a class nested in
    /// Command, named after the job, with the job's arguments as fields.
    /// </summary>
    public class JobTests
    {
        private static bool Run(string job, object arguments = null)
        {
            var bmsDbGen = new BmsDbGen("Hold on", false, true, true, true);
            bmsDbGen.UpdateOwnPosition();
            setup.Globals.BmsDbGen = bmsDbGen;

            var action = typeof(Command).GetNestedTypes(BindingFlags.NonPublic)
                .SelectMany(t => t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic))
                .Single(m => m.Name.StartsWith("<" + job + ">b__") && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(BmsDbGen) }));
            var holder = action.DeclaringType.GetField("<>9", BindingFlags.Static | BindingFlags.Public)?.GetValue(null)
                         ?? Activator.CreateInstance(action.DeclaringType);
            foreach (var argument in arguments?.GetType().GetProperties() ?? new PropertyInfo[0])
            {
                action.DeclaringType.GetField(argument.Name).SetValue(holder, argument.GetValue(arguments));
            }
            return (bool)action.Invoke(holder, new object[] { bmsDbGen });
        }

        /// <summary>
        /// What was spoken, waiting for speech that the job did not wait for (read without blocking
        /// the speech stand-in's appends).
        /// </summary>
        private static string[] Spoken(int count)
        {
            var lines = new string[0];
            for (int i = 0; i < 400; i++)
            {
                if (File.Exists(PluginEnv.SpeechRecord))
                {
                    using (var reader = new StreamReader(new FileStream(PluginEnv.SpeechRecord, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    {
                        lines = reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
                if (lines.Length >= count) break;
                System.Threading.Thread.Sleep(50);
            }
            return lines;
        }

        private static readonly string MapPng = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");

        [Fact]
        public void GetNearestGroundThreatByName()
        {
            using (new UnitsEnv())
            {
                Assert.True(Run("NearestGroundCommand", new { cmdName = "GetNearestGroundThreat", isDebug = false, unitNameToSearch = "s a 2", useVoiceThreatName = true }));

                Assert.Equal(new[] { "Be advised", "s a 2,  bearing 0 7 1, 18 miles" }, Spoken(2));
            }
        }

        /// <summary>"All" (spoken in any case) searches the air defences, not names containing "all".</summary>
        [Fact]
        public void GetNearestGroundThreatAll()
        {
            using (new UnitsEnv())
            {
                Assert.True(Run("NearestGroundCommand", new { cmdName = "GetNearestGroundThreat", isDebug = false, unitNameToSearch = "All", useVoiceThreatName = true }));

                Assert.Equal(new[] { "Be advised", "s a 2,  bearing 0 7 1, 18 miles" }, Spoken(2));
            }
        }

        [Fact]
        public void GroundThreatNameMatchingNoUnitSaysSo()
        {
            using (new UnitsEnv())
            {
                Assert.False(Run("NearestGroundCommand", new { cmdName = "GetNearestGroundThreat", isDebug = false, unitNameToSearch = "s a 99", useVoiceThreatName = true }));

                Assert.Equal(new[] { "No s a 99 found within 50 miles." }, Spoken(1));
            }
        }

        /// <summary>Nearest ground unit and additional tasking search the configured ground threat types.</summary>
        [Fact]
        public void RequestAdditionalTasking()
        {
            using (new UnitsEnv())
            {
                Assert.True(Run("NearestGroundCommand", new { cmdName = "RequestAdditionalTasking", isDebug = false, unitNameToSearch = (string)null, useVoiceThreatName = false }));

                Assert.Equal(new[] { "New tasking available", "s a 2,  bearing 0 7 1, 18 miles" }, Spoken(2));
            }
        }

        [Fact]
        public void ShowNearestGroundThreatDrawsTheMap()
        {
            using (new UnitsEnv())
            {
                File.Delete(MapPng);

                Assert.True(Run("NearestGroundCommand", new { cmdName = "ShowNearestGroundThreat", isDebug = false, unitNameToSearch = "s a 2", useVoiceThreatName = true }));

                Assert.True(File.Exists(MapPng));
            }
        }

        [Fact]
        public void NearestNavalThreatNoneNear()
        {
            using (new UnitsEnv())
            {
                Assert.False(Run("NearestNavalThreat", new { cmdName = "GetNearestNavalThreat", unitNameToSearch = "osa" }));

                Assert.Equal(new[] { "No Osa found within 69.52 miles." }, Spoken(1));
            }
        }

        [Fact]
        public void NearestAirThreatNoneNear()
        {
            using (new UnitsEnv())
            {
                Assert.False(Run("NearestAirThreat", new { cmdName = "GetNearestAirThreat", isDebug = false, unitNameToSearch = "Not set" }));

                Assert.Equal(new[] { "No near air threats." }, Spoken(1));
            }
        }

        [Fact]
        public void GetNearestAirThreat()
        {
            using (new UnitsEnv(redFlight: true))
            {
                Assert.True(Run("NearestAirThreat", new { cmdName = "GetNearestAirThreat", isDebug = false, unitNameToSearch = "Not set" }));

                Assert.Equal(new[] { "Be advised", "f 16,  0 8 7, 11 miles, 20 thousand, 2 ship" }, Spoken(2));
            }
        }

        /// <summary>A spoken type that none of the air units near is.</summary>
        [Fact]
        public void NearestAirThreatOfAnotherType()
        {
            using (new UnitsEnv(redFlight: true))
            {
                Assert.False(Run("NearestAirThreat", new { cmdName = "GetNearestAirThreat", isDebug = false, unitNameToSearch = "mig 29" }));

                Assert.Equal(new[] { "No MiG-29 found within 80 miles." }, Spoken(1));
            }
        }

        [Fact]
        public void ShowNearestAirThreatDrawsTheMap()
        {
            using (new UnitsEnv(redFlight: true))
            {
                File.Delete(MapPng);

                Assert.True(Run("NearestAirThreat", new { cmdName = "ShowNearestAirThreat", isDebug = false, unitNameToSearch = "Not set" }));

                Assert.True(File.Exists(MapPng));
            }
        }

        [Fact]
        public void AirWatchReportsAirThreats()
        {
            using (new UnitsEnv(redFlight: true))
            {
                File.Delete(MapPng);

                Assert.True(Run("AirWatch", new { cmdName = "AirWatch", isDebug = false }));

                Assert.Equal(new[] { "Be advised", "f 16,  0 8 7, 11 miles, 20 thousand, 2 ship" }, Spoken(2));
                Assert.False(File.Exists(MapPng));
            }
        }

        [Fact]
        public void NearestTankerNoneAvailable()
        {
            using (new UnitsEnv())
            {
                Assert.False(Run("NearestTanker"));

                Assert.Equal(new[] { "No tanker available." }, Spoken(1));
            }
        }

        /// <summary>Without air threats, "show nearest threats" still draws the ground threats.</summary>
        [Fact]
        public void ShowNearestThreatsWithoutAirThreats()
        {
            using (new UnitsEnv())
            {
                File.Delete(MapPng);

                Assert.True(Run("AirWatch", new { cmdName = "ShowNearestThreats", isDebug = false }));

                Assert.Equal(new[] { "No near air threats." }, Spoken(1));
                Assert.True(File.Exists(MapPng));
            }
        }

        [Fact]
        public void AirWatchWithoutAirThreats()
        {
            using (new UnitsEnv())
            {
                File.Delete(MapPng);

                Assert.False(Run("AirWatch", new { cmdName = "AirWatch", isDebug = false }));

                Assert.False(File.Exists(MapPng));
            }
        }

        /// <summary>
        /// Declare: the MARK point (read before the licence check) on the SA-2 battalion; the DED is
        /// reset afterwards (ICP DCS Rtn key).
        /// </summary>
        [Fact]
        public void DeclareUnitAtTheMark()
        {
            using (var env = new UnitsEnv())
            {
                var mark = new sharedMem.MarkPageData { WpNumber = 26, Position = new map.Position(37.1876, 127.3884, "0", "N", "E") };

                Assert.True(Run("Declare", new { markData = mark }));

                Assert.Equal(new[] { "Target is a DPRK threat. ID is Air Defense, 2 vehicles." }, Spoken(1));
                // the quick-save key (Ctrl+Alt+S), then DCS Rtn (Shift+Alt+Home)
                Assert.Equal(new[]
                {
                    "down 0x1D", "down 0x38", "down 0x1F", "up 0x1F", "up 0x38", "up 0x1D",
                    "down 0x2A", "down 0x38", "down 0xC7 ext", "up 0xC7 ext", "up 0x38", "up 0x2A"
                }, env.Campaign.Sim.Record("key"));
            }
        }

        /// <summary>The search radius is in feet and the distances in nautical miles: 7000 ft is 1.15 nm, short of a unit 1.2 nm off.</summary>
        [Fact]
        public void DeclareNothingWithinTheSearchRadius()
        {
            using (new UnitsEnv())
            {
                setup.ConfigFile.AddEntry("SearchRadius", "7000");
                var mark = new sharedMem.MarkPageData { WpNumber = 26, Position = new map.Position(37.2076, 127.3884, "0", "N", "E") };

                Assert.True(Run("Declare", new { markData = mark }));

                Assert.Equal(new[] { "No unit found within 7000 feet. Closest is a DPRK threat, ID is Air Defense, 2 vehicles, 1.20 miles away." }, Spoken(1));
            }
        }

        [Fact]
        public void ShowCurrentMap()
        {
            using (new UnitsEnv())
            {
                File.Delete(MapPng);

                Assert.True(Run("ShowCurrentMap", new { isDebug = false }));

                Assert.True(File.Exists(MapPng));
            }
        }

        [Fact]
        public void GenerateTheaterMap()
        {
            using (new UnitsEnv())
            {
                File.Delete(MapPng);

                Assert.True(Run("GenerateTheaterMap"));

                Assert.True(File.Exists(MapPng));
            }
        }
    }
}
