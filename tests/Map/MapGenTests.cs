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
    /// The stand-in theater's airport data generated from its campaign at the plug-in's start, and
    /// the kneeboard map drawn over a plain theater map image.
    /// </summary>
    public class MapGenTests
    {
        private const string Theater = "Korea KTO";
        private static readonly Color Background = Color.FromArgb(200, 200, 200);

        /// <summary>InitProfile generates the theater's airport data from its TE file, stations and runway data.</summary>
        [Fact]
        public void GeneratesTheaterDataFromTheCampaign()
        {
            using (new CampaignEnv())
            {
                Assert.Equal(Theater, Globals.DraroNoTheater);
                Assert.Equal(new[] { "kunsan", "osan" }, Globals.DraroNoAirportsData.Keys.OrderBy(k => k));
                var osan = Globals.DraroNoAirportsData["osan"];
                Assert.Equal(10, osan.CampId);
                Assert.Equal("USA", osan.Country);
                Assert.Equal("blue", osan.Side);
                Assert.Equal("94", osan.TacanChannel);
                Assert.Equal("X", osan.TacanBand);
                Assert.Equal("292300", osan.GetFreq("tower"));
                Assert.Equal("126200", osan.VHF_freq);
                Assert.Equal("275800", osan.GetFreq("ground"));
                Assert.Equal("(09L-27R) or (09R-27L)", osan.Runway_course);
                Assert.Equal("(18-36)", Globals.DraroNoAirportsData["kunsan"].Runway_course);
                Assert.Equal("korea", AirportsData.GetTheaterRawName());
                Reset();
            }
        }

        [Fact]
        public void MapShowsAirportsAndUnits()
        {
            using (new CampaignEnv())
            {
                // GDI+ takes no backslashes: the theater folder InitProfile names, spelt with slashes
                var image = Path.Combine(PluginEnv.DataDir, "Theaters", "theater.png");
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

                // The airport map: the save's Osan (grid 100, 200) drawn blue, nothing at the SAM site.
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
