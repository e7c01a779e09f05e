using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.Reports;
using BridaVex.Reports.Templates;
using BridaVex.setup;
using BridaVex.Tests.Common;
using UglyToad.PdfPig;
using Xunit;

namespace BridaVex.Tests.Reports
{
    /// <summary>
    /// CreateDataCard's last steps once the campaign read has filled Globals.DataCard: the briefing
    /// template (BridaVex.Resources.Briefing_1.htm) filled by Briefing_1.Build and written by
    /// ReportExporter, as HTML under the plug-in's misc folder and as PDF. The data card is built
    /// here the way the campaign read fills it (player in slot 2 of flight Cowboy 1).
    /// </summary>
    public class BriefingTests : IDisposable
    {
        private readonly string _misc = Path.Combine(Path.GetTempPath(), "bridavex-reports-" + Guid.NewGuid().ToString("N"));
        private readonly string _map = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");

        public BriefingTests()
        {
            PluginEnv.Start();
            Globals.PluginMiscFolder = _misc;
            Globals.DataCard = Card();
            Globals.Briefing = Globals.DataCard.Briefing;
        }

        public void Dispose()
        {
            ConfigFile.AddEntry("OK_UseSingleTab", false);
            Globals.DataCard = null;
            Globals.Briefing = null;
            Globals.PluginMiscFolder = "";
            File.Delete(_map);
            if (Directory.Exists(_misc)) Directory.Delete(_misc, true);
        }

        private static DataCard Card()
        {
            var dc = new DataCard("Cowboy 1");
            dc.Briefing.Callsign = "Cowboy 1";
            dc.Briefing.PlayerSlot = 2;
            dc.Briefing.Mission = "QuickSave Day01 08-30-00";
            dc.Briefing.Intel = new List<string> { "SA-2 site north-east of Osan" };
            dc.Flights.Lead_1 = new FlightBrf { Name = "Cowboy 1-1", Idm = "11", To = "08:40", Tacan = "12Y", Laser = "1688", Mode23 = "4101" };
            dc.Flights.Wing_2 = new FlightBrf { Name = "Cowboy 1-2", Idm = "12", To = "08:41", Tacan = "75Y", Laser = "1687", Mode23 = "4102" };
            dc.Flights.Element_3 = new FlightBrf { Name = "Cowboy 1-3", To = "08:42" };
            dc.Flights.Wing_4 = new FlightBrf { Name = "Cowboy 1-4", To = "08:43" };
            dc.AirBasePanel.ARR = new AirBase { Name = "Kunsan", Apr = "354.400", Tacan = "67X" };
            dc.CampRadio[14].UHF = 305000;
            dc.CampRadio[2].UHF = 292300;
            dc.CampRadio[2].VHF = 133650;
            dc.Packages.Add(new PackageBrf("Flight", "Cowboy 1", "F-16C", "292.300", "", "133.650", "12Y", "11", "OCA"));
            for (int n = 1; n <= 24; n++)
            {
                dc.Steerpoints.Add(new SteerpointInfo { Number = n, Action = n == 1 ? "Takeoff" : "Nav", TOS = $"08:{30 + n}:00", HDG = $"{n * 10:000}", Alt = (n * 1000).ToString() });
            }
            return dc;
        }

        private static List<ParsedRow> Rows(string htmlPath) => HtmlTableParser.Parse(htmlPath).Rows;

        private static ParsedRow Row(List<ParsedRow> rows, string label) => rows.Single(r => r.Cells[0].Text == label);

        /// <summary>
        /// GenerateBriefing clears the output folder and writes the card: callsign with slot,
        /// steerpoints, frequencies (fixed, from the radio table, and "--" where the table has
        /// none), each flight member's own take-off time, the arrival approach and Mode 2/3 under
        /// the template's names, the map image, and the player's cells in the own colour with no
        /// empty colour written over the others.
        /// </summary>
        [Fact]
        public void GenerateBriefingWritesTheCard()
        {
            string folder = Path.Combine(_misc, "Briefing");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "old.html"), "");
            using (var bmp = new Bitmap(8, 8)) bmp.Save(_map, System.Drawing.Imaging.ImageFormat.Png);

            GenBriefings.GenerateBriefing();

            string output = Path.Combine(folder, "DraroNo_Briefing_Briefing_1.html");
            Assert.Equal(new[] { output }, Directory.GetFiles(folder));
            var rows = Rows(output);
            Assert.Equal("Cowboy 1 - 2", rows[1].Cells[1].Text);
            Assert.Equal(new[] { "Takeoff", "08:31:00", "010" }, Row(rows, "1").Cells.Skip(1).Take(3).Select(c => c.Text));
            Assert.Equal(new[] { "Nav", "08:54:00", "240" }, Row(rows, "24").Cells.Skip(1).Take(3).Select(c => c.Text));
            Assert.Equal(new[] { "Cowboy 1-4", "", "08:43" }, Row(rows, "Wing2").Cells.Skip(1).Take(3).Select(c => c.Text));
            Assert.Equal("4101", Row(rows, "Lead").Cells[6].Text);
            Assert.Equal(new[] { "Kunsan", "67X", "", "354.400" }, Row(rows, "ARR").Cells.Skip(1).Take(4).Select(c => c.Text));
            Assert.Equal(new[] { "Cowboy 1", "305.000", "[15]", "--", "[15]" }, Row(rows, "Intra flight").Cells.Skip(1).Take(5).Select(c => c.Text));
            Assert.Equal(new[] { "None", "243.000", "", "121.500" }, Row(rows, "Guard").Cells.Skip(1).Take(4).Select(c => c.Text));
            Assert.Equal(new[] { "Kunsan", "292.300", "[3]", "133.650", "[3]" }, Row(rows, "Tower").Cells.Skip(1).Take(5).Select(c => c.Text));
            Assert.Equal(new[] { "#B5E6A2", "#B5E6A2" }, Row(rows, "Wing").Cells.Where(c => c.Text == "12" || c.Text == "75Y").Select(c => c.BackgroundHex));
            Assert.All(Row(rows, "Lead").Cells, c => Assert.Null(c.BackgroundHex));
            string html = File.ReadAllText(output);
            Assert.DoesNotMatch(@"background:\s*['"";]", html);
            Assert.Contains("<img src=\"data:image/png;base64,", html);
            Assert.Contains("@font-face", html);
        }

        /// <summary>With OK_UseSingleTab the briefing goes to the single kneeboard tab's folder.</summary>
        [Fact]
        public void SingleTabFolder()
        {
            ConfigFile.AddEntry("OK_UseSingleTab", true);

            GenBriefings.GenerateBriefing();

            Assert.True(File.Exists(Path.Combine(_misc, "DraroNo", "DraroNo_Briefing_Briefing_1.html")));
            Assert.False(Directory.Exists(Path.Combine(_misc, "Briefing")));
        }

        /// <summary>
        /// The PDF export of the same template and values: one page whose text holds the callsign,
        /// steerpoints and frequencies; the empty colours of the other flight members are no
        /// override (a colour "" cannot be read as a fill).
        /// </summary>
        [Fact]
        public void PdfExportHoldsTheCard()
        {
            string pdf = Path.Combine(_misc, "Briefing_1.pdf");
            var (values, colors) = Briefing_1.Build();
            Assert.Equal("", colors["Lead_IDM"]);
            // without an own callsign, the empty package slots match no flight
            Globals.DataCard.OwnCallSign = null;
            Assert.Equal("", Briefing_1.Build().Item1["RAD_INTRA_FLIGHT_CALLSIGN"]);

            using (var template = TemplateInspector.GetResourceStream(typeof(ReportExporter).Assembly, "BridaVex.Resources.", "Briefing_1"))
            {
                new ReportExporter().Export(template, pdf, values, Briefing_1_TokenFormatMap.Map, colors);
            }

            using (var doc = PdfDocument.Open(pdf))
            {
                Assert.Equal(1, doc.NumberOfPages);
                var words = doc.GetPage(1).GetWords().Select(w => w.Text).ToList();
                string text = string.Join(" ", words);
                Assert.Contains("Cowboy 1 - 2", text);
                Assert.Contains("Cowboy 1-4 08:43", text);
                Assert.Contains("Takeoff 08:31:00 010", text);
                Assert.Contains("Nav 08:54:00 240", text);
                Assert.Contains("292.300", words);
                Assert.Contains("243.000", words);
                Assert.Contains("354.400", words);
            }
        }
    }
}
