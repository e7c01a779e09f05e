/*
 * Drives FindAirport.NearestOrDistance against the four MapData airports, with the aircraft
 * position written into the simulated flight data. The constructor keeps the host proxy so tests
 * can set command segments, starts the simulation, then saves and loads the test theater, so each
 * test begins with all four airports defined. Dispose stops the simulation and resets the static
 * theater, airport data and runway globals, so no test sees another test's selection.
 */
using System.IO;
using BridaVex.map;
using BridaVex.setup;
using BridaVex.Tests.Common;
using VoiceAttackHost;
using Xunit;

namespace BridaVex.Tests.Map
{
    /// <summary>
    /// The nearest and named airports of the small theater of MapData (loaded by DefineTheater)
    /// from the shared-memory position.
    /// </summary>
    public class FindAirportTests : System.IDisposable
    {
        private const string Theater = "Map Test";
        private readonly VaProxy _proxy;
        private readonly SimEnv _sim;

        public FindAirportTests()
        {
            _proxy = PluginEnv.Start();
            _sim = new SimEnv();
            _sim.StartFalcon();
            Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "Theaters");
            AirportsData.Save(Theater, MapData.Airports());
            AirportsData.DefineTheater(Theater);
        }

        public void Dispose()
        {
            _sim.Dispose();
            Globals.DraroNoTheater = "";
            Globals.DraroNoAirportsData.Clear();
            Globals.DraroNoRunway = new Airport();
        }

        private void SetPosition(double lat, double lon)
        {
            // The callback sets only latitude and longitude in the flight data.
            _sim.EditFlightData(j =>
            {
                j["latitude"] = lat;
                j["longitude"] = lon;
            });
        }

        [Fact]
        public void UnsupportedTheaterStopsTheSearch()
        {
            AirportsData.DefineTheater("Nowhere");

            Assert.Equal("Not supported", FindAirport.NearestOrDistance(true, isQuiet: true));
        }

        [Fact]
        public void NearestSkipsRedAirportsWhenOnlyBlue()
        {
            // 39.2, 125.7 is about 0.03° from pyongyang at 39.22, 125.67, so the plain search
            // returns that red airport. With nearestOnlyBlue set, suwon at 37.24, 127.01 is the
            // closest blue airport, about 1.96° in latitude away, nearer than osan or kunsan.
            SetPosition(39.2, 125.7);
            Assert.Equal("pyongyang", FindAirport.NearestOrDistance(true, isQuiet: true));

            ConfigFile.AddEntry("nearestOnlyBlue", true);
            Assert.Equal("suwon", FindAirport.NearestOrDistance(true, isQuiet: true));
        }

        /// <summary>With no airfield left to choose, the search stops as for an unsupported theater and nothing is tuned.</summary>
        [Fact]
        public void NoAirfieldLeftStopsTheSearch()
        {
            SetPosition(37.09, 127.03);
            // Clearing the data after the theater is defined leaves a supported theater with no
            // candidates. The assertions expect this to be reported like an unsupported theater.
            Globals.DraroNoAirportsData.Clear();

            Assert.Equal("Not supported", FindAirport.NearestOrDistance(true, isQuiet: true));
            BridaVex.commands.other.ComIlsTacan.TuneNearestRunway();
            Assert.Empty(PluginEnv.Spoken());
        }

        [Fact]
        public void UnknownNamedAirportClearsTheSelection()
        {
            SetPosition(37.09, 127.03);
            // The named search is expected to return the last segment, nowhere, even though no
            // airport has that name.
            _proxy.Command.Segments = new System.Collections.Generic.List<string> { "distance", "to", "airport", "nowhere" };

            Assert.Equal("nowhere", FindAirport.NearestOrDistance(false));

            // Name is expected to be empty, so the runway selection is a fresh Airport.
            Assert.Equal("", Globals.DraroNoRunway.Name);
            Assert.Empty(PluginEnv.Spoken());
        }
    }
}
