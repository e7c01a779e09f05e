using System.IO;
using System.Linq;
using BridaVex.BmsUnits;
using BridaVex.Tests.Campaign;
using Xunit;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The unit database as RunBmsOperation builds it after the licence check: BmsDbGen reads the
    /// stand-in quick-save (a US squadron, flight and package at Osan, a DPRK SA-2 battalion about
    /// 18 nm north-east of Osan), then UpdateOwnPosition.
    /// </summary>
    public class UnitDatabaseTests
    {
        private static BmsDbGen Read()
        {
            var bmsDbGen = new BmsDbGen("Hold on", false, true, true, true);
            bmsDbGen.UpdateOwnPosition();
            return bmsDbGen;
        }

        /// <summary>While the simulator runs, its quick-save key is pressed, and the fresh save is read and then deleted.</summary>
        [Fact]
        public void ReadsAndDeletesQuickSave()
        {
            using (var env = new UnitsEnv())
            {
                var bmsDbGen = Read();

                Assert.Equal(new[] { "10/1", "20/1", "30/1", "40/2" }, bmsDbGen.AllUnits.Select(u => u.ID).ToArray());
                Assert.False(File.Exists(env.SaveFile));
                // the quick-save key, Ctrl+Alt+S
                Assert.Equal(new[] { "down 0x1D", "down 0x38", "down 0x1F", "up 0x1F", "up 0x38", "up 0x1D" }, env.Campaign.Sim.Record("key"));
            }
        }

        /// <summary>Nearest ground threat by spoken name: the name table gives "SA-2" and its range.</summary>
        [Fact]
        public void GroundThreatByName()
        {
            using (new UnitsEnv())
            {
                var bmsDbGen = Read();
                var threat = new commands.BmsDb.Units().GetGroundThreat("s a 2");

                var sa2 = Assert.Single(bmsDbGen.Units.GetGroundThreats(threat.Name, "red", threat.MaxRange, 100));
                Assert.Equal("40/2", sa2.ID);
                Assert.InRange(sa2.DistanceToOwn, 16, 20);
                Assert.InRange(sa2.BearingToOwn, 60, 75);
                Assert.Equal("s a 2", commands.BmsDb.Filters.Battalions(sa2.Name));
                Assert.Same(sa2, Assert.Single(bmsDbGen.Units.GetGroundThreats(new[] { "T-72", "sa-2" }, "red", 50, 100)));
                Assert.Same(sa2, Assert.Single(bmsDbGen.Units.GetAirDefenseWithAAA("red", 50, 100)));
                Assert.Same(sa2, Assert.Single(bmsDbGen.Units.GetConfiguredGroundThreats("red", 50, 100)));
            }
        }

        /// <summary>A name that matches no unit, a range short of the unit, and the other side find nothing.</summary>
        [Fact]
        public void GroundSearchFindsNothing()
        {
            using (new UnitsEnv())
            {
                var db = Read().Units;

                Assert.Empty(db.GetGroundThreats("SA-6", "red", 50, 100));
                Assert.Empty(db.GetGroundThreats("All", "red", 10, 100));
                Assert.Empty(db.GetGroundThreats("All", "blue", 50, 100));
                Assert.Single(db.GetGroundThreats((string)null, null, 50, 100));
            }
        }

        /// <summary>
        /// Sides: by country names the red colours are the named teams' colours; by threat colours
        /// the ticked colours (by default red only, so the blue-coloured DPRK team is not red).
        /// </summary>
        [Fact]
        public void SideColoursFromSettings()
        {
            using (new UnitsEnv(redIsDprk: false))
            {
                var db = Read().Units;

                Assert.Equal(new[] { 6 }, db.GetSelectedColors("red"));
                Assert.DoesNotContain(6, db.GetSelectedColors("blue"));
                Assert.Empty(db.GetGroundThreats("SA-2", "red", 50, 100));

                setup.ConfigFile.AddEntry("useRedBlueCountryNames", true);
                setup.ConfigFile.AddEntry("redCountry2", "dprk");
                Assert.Equal(new[] { 2 }, db.GetSelectedColors("red"));
            }
        }

        /// <summary>The airborne flight departs after the save's game time, so no air search lists it.</summary>
        [Fact]
        public void FlightNotYetDepartedIsLeftOut()
        {
            using (new UnitsEnv())
            {
                var bmsDbGen = Read();

                Assert.Contains(bmsDbGen.AllUnits, u => u.ID == "20/1" && u.Flight.z != 0);
                Assert.Empty(bmsDbGen.Units.GetAirUnits());
                Assert.Empty(bmsDbGen.Units.GetAirThreats("Fighter"));
            }
        }
    }
}
