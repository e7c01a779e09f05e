/*
 * Runs the chart copy for the Korea theater on a temporary simulator copy and checks which files
 * end up in the Charts folder under USERPROFILE. The constructor points the plug-in globals at the
 * copy and plants old.png, which no test expects afterwards, so each copy run clears the folder
 * first. Dispose removes the copy and blanks the globals again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Docsearch
{
    /// <summary>
    /// GameResources.CopyCharts on the charts of the simulator stand-in's theater
    /// (stubs/FalconBMS/Data/Terrdata/Docs/Korea Charts); Mono folds no case, so the copy gets links
    /// for the code's spellings.
    /// </summary>
    public class ChartsTests : IDisposable
    {
        private readonly SimEnv _sim;
        private readonly string _charts;

        public ChartsTests()
        {
            // PluginEnv.Start runs first so that USERPROFILE is set before the Charts path is
            // built from it.
            PluginEnv.Start();
            _sim = new SimEnv();
            Globals.FalconDir = _sim.FalconDir;
            LinkTheaterSpellings(_sim.FalconDir);
            Globals.DraroNoTheater = "Korea KTO";
            _charts = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo", "PluginMisc", "Charts");
            Directory.CreateDirectory(_charts);
            File.WriteAllText(Path.Combine(_charts, "old.png"), "");
        }

        public void Dispose()
        {
            _sim.Dispose();
            Globals.FalconDir = "";
            Globals.DraroNoTheater = "";
        }

        /// <summary>The code spells the theater folders TerrData\TheaterDefinition, the install Terrdata\theaterdefinition.</summary>
        internal static void LinkTheaterSpellings(string falconDir)
        {
            // The link targets are relative, so each link resolves inside its own folder of the
            // copy.
            Process.Start("ln", $"-s Terrdata \"{Path.Combine(falconDir, "Data", "TerrData")}\"").WaitForExit();
            Process.Start("ln", $"-s theaterdefinition \"{Path.Combine(falconDir, "Data", "Terrdata", "TheaterDefinition")}\"").WaitForExit();
        }

        private string[] Copied()
        {
            return Directory.GetFiles(_charts).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void CopiesTheAirportChartOfTheTower()
        {
            GameResources.CopyCharts("Osan");

            // the png wins over the jpg of the same name; the tower's airport chart is marked first
            Assert.Equal(new[] { "1_Osan_airport.png" }, Copied());
        }

        [Fact]
        public void CopiesAllChartsOfTheTowerOnlyFromItsOwnFolder()
        {
            ConfigFile.AddEntry("OK_copyAllCharts", true);

            // Lower-case osan finds the same folder as Osan in the test above.
            GameResources.CopyCharts("osan");

            // With copy-all on, the other charts keep their own names and only the airport chart
            // gets the 1_ prefix.
            Assert.Equal(new[] { "1_Osan_airport.png", "Osan ILS 09L.png", "Osan_airport.jpg" }, Copied());
        }

        [Fact]
        public void CopiesTheChartOfAFolderNamedWithItsCodeAfterTheTower()
        {
            string folder = Path.Combine(_sim.FalconDir, "Data", "Terrdata", "Docs", "Korea Charts", "Suwon RKSW");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Suwon_airport.png"), "");

            // The folder named Suwon RKSW is found from the tower name alone.
            GameResources.CopyCharts("suwon");

            Assert.Equal(new[] { "1_Suwon_airport.png" }, Copied());
        }

        [Fact]
        public void AirportWithoutChartsSaysUnable()
        {
            GameResources.CopyCharts("suwon");

            // old.png is gone too, so the folder is cleared even when no chart is found.
            Assert.Empty(Copied());
            Assert.Equal(new[] { "unable" }, PluginEnv.Spoken());
        }
    }
}
