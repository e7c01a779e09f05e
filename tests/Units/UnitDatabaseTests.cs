using System.Linq;
using BridaVex.BmsUnits;
using BridaVex.Tests.Campaign;
using Xunit;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The unit database as RunBmsOperation builds it after the licence check: BmsDbGen reads the
    /// simulator stand-in's quick-save (its campaign: a DPRK SA-2 battalion about 18 nm north-east of
    /// Osan, DPRK boats, an airborne DPRK flight, a USA tanker), then UpdateOwnPosition.
    /// </summary>
    public class UnitDatabaseTests
    {
        private static BmsDbGen Read()
        {
            var bmsDbGen = new BmsDbGen("Hold on", false, true, true, true);
            bmsDbGen.UpdateOwnPosition();
            return bmsDbGen;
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
        /// Sides: by threat colours the ticked colours (by default red only, the DPRK's); by country
        /// names the red colours are the named teams' colours.
        /// </summary>
        [Fact]
        public void SideColoursFromSettings()
        {
            using (new UnitsEnv())
            {
                var db = Read().Units;

                Assert.Equal(new[] { 6 }, db.GetSelectedColors("red"));
                Assert.DoesNotContain(6, db.GetSelectedColors("blue"));
                Assert.Single(db.GetGroundThreats("SA-2", "red", 50, 100));

                setup.ConfigFile.AddEntry("useRedBlueCountryNames", true);
                setup.ConfigFile.AddEntry("redCountry1", "usa");
                Assert.Equal(new[] { 2 }, db.GetSelectedColors("red"));
                Assert.Empty(db.GetGroundThreats("SA-2", "red", 50, 100));
            }
        }

        /// <summary>
        /// The test's save (the simulator's program not running: it is read as it is) with an
        /// airborne flight that departs after the save's game time: no air search lists it.
        /// </summary>
        [Fact]
        public void FlightNotYetDepartedIsLeftOut()
        {
            using (new CampaignEnv())
            {
                var bmsDbGen = Read();

                Assert.Contains(bmsDbGen.AllUnits, u => u.ID == "20/1" && u.Flight.z != 0);
                Assert.Empty(bmsDbGen.Units.GetAirUnits());
                Assert.Empty(bmsDbGen.Units.GetAirThreats("Fighter"));
            }
        }
    }
}
