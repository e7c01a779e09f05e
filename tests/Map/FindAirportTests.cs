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

            Assert.Equal("Not supported", FindAirport.NearestOrDistance(true, isQuite: true));
        }

        [Fact]
        public void NearestAirportsFromPosition()
        {
            SetPosition(37.0, 127.0);

            Assert.Equal("osan", FindAirport.NearestOrDistance(true, true, true));

            Assert.Equal("osan", Globals.DraroNoRunway.Name);
            Assert.Equal(new[]
            {
                "Nearest Airfield is osan,  Bearing 0 1 4 at 5 miles",
                "Second is suwon,  Bearing 0 0 1 at 14 miles",
                "Third is kunsan,  Bearing 1 9 5 at 68 miles"
            }, PluginEnv.Spoken());
        }

        [Fact]
        public void NearestSkipsRedAirportsWhenOnlyBlue()
        {
            SetPosition(39.2, 125.7);
            Assert.Equal("pyongyang", FindAirport.NearestOrDistance(true, isQuite: true));

            ConfigFile.AddEntry("nearestOnlyBlue", true);
            Assert.Equal("suwon", FindAirport.NearestOrDistance(true, isQuite: true));
        }

        [Fact]
        public void DistanceAndBearingToNamedAirport()
        {
            SetPosition(37.09, 127.03);
            _proxy.Command.Segments = new System.Collections.Generic.List<string> { "", "", "", "kunsan" };

            Assert.Equal("kunsan", FindAirport.NearestOrDistance(false));

            Assert.Equal("kunsan", Globals.DraroNoRunway.Name);
            Assert.Equal(new[] { "kunsan,  Bearing 1 9 5 at 74 miles" }, PluginEnv.Spoken());
        }

        [Fact]
        public void UnknownNamedAirportClearsTheSelection()
        {
            SetPosition(37.09, 127.03);
            _proxy.Command.Segments = new System.Collections.Generic.List<string> { "", "", "", "nowhere" };

            Assert.Equal("nowhere", FindAirport.NearestOrDistance(false));

            Assert.Equal("", Globals.DraroNoRunway.Name);
            Assert.Empty(PluginEnv.Spoken());
        }
    }
}
