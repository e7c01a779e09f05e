using System.IO;
using System.Linq;
using BridaVex.BmsUnits;
using BridaVex.map.Drawer;
using BridaVex.Reports;
using BridaVex.setup;
using BridaVex.Tests.Campaign;
using Xunit;

namespace BridaVex.Tests.Reports
{
    /// <summary>
    /// CreateDataCard after the licence check: BmsDbGen reads the stand-in quick-save while the
    /// simulator runs and the player (voice-helper callsign cowboy1, slot 2) flies Cowboy 1; the
    /// campaign read fills Globals.DataCard; the map PNG; GenBriefings writes the briefing.
    /// </summary>
    public class CreateDataCardTests
    {
        [Fact]
        public void CreateDataCardWritesTheBriefing()
        {
            string misc = Path.Combine(Path.GetTempPath(), "bridavex-reports-job");
            using (var env = new CampaignEnv())
            {
                string save = Path.Combine(env.Sim.FalconDir, "Data", "Campaign", "Save");
                File.WriteAllText(Path.Combine(save, "ppt.ini"), "SA2 25 SA-2\r\n");
                File.WriteAllText(Path.Combine(save, "radiomap.dat"), "Cowboy1, 292300, 133650, 305000\r\n");
                env.Sim.EditFlightData(j =>
                {
                    foreach (var s in j["StringData"]["data"].Where(s => (string)s["strId"] == "sitvoicehelper"))
                        s["value"] = "cowboy1|2P,texaco1,magic1,OSAN,KUNSAN,CHEONGJU";
                });
                env.Sim.StartFalcon();
                Globals.PluginMiscFolder = misc;
                // the map's settings file goes to the theater folder; another test's InitProfile may have named one since deleted
                string theaterDataFolder = Globals.TheaterDataFolder;
                Globals.TheaterDataFolder = Directory.CreateDirectory(Path.Combine(misc, "Theaters")).FullName;
                try
                {
                    var bmsDbGen = new BmsDbGen("Collecting game data, hold on", false, true, true, true);
                    bmsDbGen.UpdateOwnPosition();
                    bmsDbGen.BmsFile.MyCamp.isGenBriefing = true;
                    new MapGen(bmsDbGen.BmsFile).ShowAirportsOnSquareMap(true, true, true, true);
                    GenBriefings.GenerateBriefing();

                    var rows = HtmlTableParser.Parse(Path.Combine(misc, "Briefing", "DraroNo_Briefing_Briefing_1.html")).Rows;
                    string[] Cells(string label, int count) => rows.Single(r => r.Cells[0].Text == label).Cells.Skip(1).Take(count).Select(c => c.Text).ToArray();
                    Assert.Equal("Cowboy 1 - 2", rows[1].Cells[1].Text);
                    Assert.Equal(new[] { "Takeoff", "08:40:00" }, Cells("1", 2));
                    Assert.Equal(new[] { "Land", "09:30:00" }, Cells("2", 2));
                    Assert.Equal(new[] { "Cowboy 1", "305.000", "[15]", "133.650", "[15]" }, Cells("Intra flight", 5));
                    Assert.Equal("1688", Cells("Lead", 7)[6]);
                    Assert.Contains("<img src=\"data:image/png;base64,", File.ReadAllText(Path.Combine(misc, "Briefing", "DraroNo_Briefing_Briefing_1.html")));
                }
                finally
                {
                    Globals.PluginMiscFolder = "";
                    Globals.TheaterDataFolder = theaterDataFolder;
                    Globals.DataCard = null;
                    Globals.Briefing = null;
                    File.Delete(Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png"));
                    if (Directory.Exists(misc)) Directory.Delete(misc, true);
                }
            }
        }
    }
}
