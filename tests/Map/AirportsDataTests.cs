/*
 * Checks that airport data saved for a small test theater is loaded back by DefineTheater, that an
 * unknown theater name clears it, and that InitProfile loads the theater named in the simulator's
 * registry value. The constructor builds the registry key from the BmsVersion config entry, points
 * the theater data folder at the test data directory and saves MapData's airports there, so every
 * test starts from a saved file. Dispose removes the registry value and empties the static theater
 * globals so they do not carry into the next test.
 */
using System.IO;
using BridaVex.map;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Microsoft.Win32;
using Xunit;

namespace BridaVex.Tests.Map
{
    /// <summary>
    /// The small theater of MapData written as airport data and loaded by DefineTheater.
    /// </summary>
    public class AirportsDataTests : System.IDisposable
    {
        private const string Theater = "Map Test";
        private readonly string _simKey;

        public AirportsDataTests()
        {
            PluginEnv.Start();
            ConfigFile.IsConfigExist();
            // The key sits under the 32-bit registry view, and its suffix comes from the config
            // entry read just before, so the key follows whatever version the test configuration
            // holds.
            _simKey = @"SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + ConfigFile.GetEntry("BmsVersion");
            Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "Theaters");
            AirportsData.Save(Theater, MapData.Airports());
        }

        public void Dispose()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(_simKey, true))
            {
                // OpenSubKey returns null for a missing key, and DeleteValue with false does not
                // throw on a missing value, so tests that never set curTheater still clean up.
                key?.DeleteValue("curTheater", false);
            }
            Globals.DraroNoTheater = "";
            Globals.DraroNoAirportsData.Clear();
        }

        [Fact]
        public void DefineTheaterLoadsTheSavedAirports()
        {
            AirportsData.DefineTheater(Theater);

            Assert.Equal(Theater, Globals.DraroNoTheater);
            Assert.True(AirportsData.SupportedTheaters.ContainsKey(Theater));
            // The keys are expected in the order MapData lists the airports.
            Assert.Equal(new[] { "osan", "suwon", "kunsan", "pyongyang" }, Globals.DraroNoAirportsData.Keys);
            var osan = Globals.DraroNoAirportsData["osan"];
            Assert.Equal(37.09, osan.Lat, 5);
            Assert.Equal("23705400", osan.PointPos.Lat.PressPos);
            Assert.Equal("612701800", osan.PointPos.Long.PressPos);
            Assert.Equal("(09L-27R) or (09R-27L)", osan.Runway_course);
            Assert.Equal(new[] { "11030", "094" }, ILS.GetIlsData(osan.IlsList, "09", "right"));
            Assert.False(Globals.DraroNoAirportsData["kunsan"].CheckIfILS());
            Assert.Equal("red", Globals.DraroNoAirportsData["pyongyang"].Side);
        }

        [Fact]
        public void UnknownTheaterIsNotSupported()
        {
            AirportsData.DefineTheater(Theater);
            // Loading a real theater first shows that an unknown name empties data that was
            // already loaded.
            AirportsData.DefineTheater("Nowhere");

            Assert.Equal("Not supported", Globals.DraroNoTheater);
            Assert.Empty(Globals.DraroNoAirportsData);
        }

        [Fact]
        public void InitProfileDefinesTheSimulatorsTheater()
        {
            // SetValue needs the full path with the hive prefix, whereas OpenSubKey in Dispose
            // takes a path relative to LocalMachine.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + _simKey, "curTheater", Theater);

            Config.InitProfile();

            Assert.Equal(Theater, Globals.DraroNoTheater);
            Assert.Equal(4, Globals.DraroNoAirportsData.Count);
            Assert.Equal(Theater, Globals.SessionState["DraroNo_Theater"]);
        }
    }
}
