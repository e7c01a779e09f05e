using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using BridaVex.BmsFile.Map;
using BridaVex.map;
using BridaVex.map.Drawer;
using BridaVex.setup;
using BridaVex.Tests.Campaign;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Map
{
    /// <summary>
    /// The stand-in theater's airport data generated from its campaign (the campaign test's
    /// save as the theater's .tac, and stations+ils.dat), and the kneeboard map drawn over a
    /// plain theater map image.
    /// </summary>
    public class MapGenTests
    {
        private const string Theater = "Korea KTO";
        private static readonly Color Background = Color.FromArgb(200, 200, 200);

        [Fact]
        public void GeneratesTheaterDataFromTheCampaign()
        {
            using (var env = new CampaignEnv())
            {
                var tac = WriteTac(env);
                try
                {
                    Assert.True(TheaterChecker.CheckAndCreate(Theater, true));
                }
                finally
                {
                    File.Delete(tac);
                }

                AirportsData.DefineTheater(Theater);

                Assert.Equal(Theater, Globals.DraroNoTheater);
                var osan = Globals.DraroNoAirportsData.Values.Single();
                Assert.Equal("osan", osan.Name);
                Assert.Equal(10, osan.CampId);
                Assert.Equal("USA", osan.Country);
                Assert.Equal("blue", osan.Side);
                Assert.Equal("94", osan.TacanChannel);
                Assert.Equal("X", osan.TacanBand);
                Assert.Equal("292300", osan.GetFreq("tower"));
                Assert.Equal("126200", osan.VHF_freq);
                Assert.Equal("0", osan.GetFreq("ground"));
                // The code spells the theater list's folders TerrData\TheaterDefinition; Mono does not fold case.
                Link("Terrdata", Path.Combine(env.Sim.FalconDir, "Data", "TerrData"));
                Link("theaterdefinition", Path.Combine(env.Sim.FalconDir, "Data", "Terrdata", "TheaterDefinition"));
                Config.SetFalconDir(Globals.BmsVersion);
                Assert.Equal("korea", AirportsData.GetTheaterRawName());
                Reset();
            }
        }

        [Fact]
        public void MapShowsAirportsAndUnits()
        {
            using (var env = new CampaignEnv())
            {
                var tac = WriteTac(env);
                TheaterChecker.CheckAndCreate(Theater, true);
                File.Delete(tac);
                AirportsData.DefineTheater(Theater);
                var image = Path.Combine(Globals.TheaterDataFolder, "theater.png");
                using (var bmp = new Bitmap(512, 512))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Background);
                    bmp.Save(image);
                }
                File.WriteAllText(Path.Combine(Globals.TheaterDataFolder, $"theater_maps_{Globals.BmsVersion}.txt"), $"{Theater}={image}\n");

                var bmsFile = new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false);
                bmsFile.MyCamp.BuildObjectiveIndex();
                var units = bmsFile.MyCamp.FillAllUnits("All", 0);
                var mg = new MapGen(bmsFile);

                // The airport map: Osan (grid 100, 200) drawn blue, nothing at the SAM site.
                mg.ShowAirportsOnSquareMap(true, true, false, false);
                using (var map = Read(mg.mapDrawer.OutputPath))
                {
                    Assert.True(Near(map, Pixel(100, 200), c => c.B > 200 && c.R < 80));
                    Assert.False(Near(map, Pixel(300, 410), c => c.ToArgb() != Background.ToArgb()));
                }

                // The threat map: the DPRK battalion (grid 300, 410) red, the US flight blue.
                mg.GenThreatMap(false, false);
                mg.mapDrawer.DrawGroundTargetsOnMap(units.Where(u => u.ID == "40/2").ToList(), "red");
                mg.mapDrawer.DrawAirTargetsOnMap(units.Where(u => u.ID == "20/1").ToList(), "blue");
                mg.mapDrawer.PrintAsPng(highlightNearest: true);
                using (var map = Read(mg.mapDrawer.OutputPath))
                {
                    Assert.True(Near(map, Pixel(300, 410), c => c.R > 200 && c.G < 80 && c.B < 80));
                    Assert.True(Near(map, Pixel(100, 200), c => c.B > 200 && c.R < 80));
                    Assert.Equal(Background.ToArgb(), map.GetPixel(5, 5).ToArgb());
                }
                Reset();
            }
        }

        /// <summary>
        /// Without a configured map image (and before any theater data made the data folder),
        /// the default map config is written and the units are drawn on a plain map.
        /// </summary>
        [Fact]
        public void MapWithoutAnImageIsPlain()
        {
            using (new CampaignEnv())
            {
                Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "NoTheaters");
                var bmsFile = new BmsFile.BMSUtils.BmsFile(false, "quickSave", isFolder: true, IsGenBriefing: false);
                bmsFile.MyCamp.BuildObjectiveIndex();
                var units = bmsFile.MyCamp.FillAllUnits("All", 0);
                var mg = new MapGen(bmsFile);

                mg.GenThreatMap(false, false);
                mg.mapDrawer.DrawGroundTargetsOnMap(units.Where(u => u.ID == "40/2").ToList(), "red");
                mg.mapDrawer.PrintAsPng();

                var config = Path.Combine(Globals.TheaterDataFolder, $"theater_maps_{Globals.BmsVersion}.txt");
                Assert.StartsWith("# Default map config", File.ReadAllLines(config)[0]);
                using (var map = Read(mg.mapDrawer.OutputPath))
                {
                    Assert.Equal(1024, map.Width);
                    Assert.Equal(Color.FromArgb(226, 222, 208).ToArgb(), map.GetPixel(5, 5).ToArgb());
                    Assert.True(Near(map, new Point(300, 613), c => c.R > 200 && c.G < 80 && c.B < 80));
                }
            }
        }

        private static string WriteTac(CampaignEnv env)
        {
            Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "Theaters");
            var tac = Path.Combine(env.Sim.FalconDir, "Data", "Campaign", "TE_NEW_NT.TAC");
            File.WriteAllBytes(tac, QuickSave.Build("Korea"));
            return tac;
        }

        private static void Link(string target, string name)
        {
            Process.Start("ln", $"-s \"{target}\" \"{name}\"").WaitForExit();
        }

        private static void Reset()
        {
            Globals.DraroNoAirportsData.Clear();
            Globals.DraroNoRunway = new Airport();
        }

        private static Bitmap Read(string path)
        {
            using (var image = Image.FromFile(path)) return new Bitmap(image);
        }

        /// <summary>The pixel of a campaign grid cell's centre on the 512-pixel map of a 1024 km theater.</summary>
        private static Point Pixel(int x, int y)
        {
            return new Point((int)((x + .5) / 1024 * 512), (int)((1 - (y + .5) / 1024) * 512));
        }

        private static bool Near(Bitmap map, Point p, System.Func<Color, bool> test)
        {
            for (int dx = -8; dx <= 8; dx++)
                for (int dy = -8; dy <= 8; dy++)
                    if (test(map.GetPixel(p.X + dx, p.Y + dy))) return true;
            return false;
        }
    }
}
