/*
 * Tests SharedMem readings against the flight data that SimEnv provides. When the simulator is
 * started in the cockpit, position, DED lines, folders, status flags and call sign info come from
 * that data. Without the cockpit, the theater's fixed coordinates are used. A running simulator
 * without flight data reports that it is not in 3D. DedPage derives the DED cursor from the
 * inverse markers in those lines.
 */
using System.Collections.Generic;
using BridaVex.commands.icp;
using BridaVex.setup;
using BridaVex.sharedMem;
using BridaVex.Tests.Common;
using Xunit;

namespace BridaVex.Tests.Keys
{
    /// <summary>
    /// SharedMem reads the simulator stand-in's flight data (stubs/FalconBMS/FlightData.json through
    /// stubs/DraroNoSharedMem).
    /// </summary>
    public class SharedMemTests
    {
        [Fact]
        public void InTheCockpitPositionDedAndStateComeFromTheSimulator()
        {
            PluginEnv.Start();
            using (var sim = new SimEnv())
            {
                sim.StartFalcon();

                // Each reading comes back as a string, not a number.
                Dictionary<string, dynamic> position = SharedMem.GetReadings(new List<string> { "latitude", "longitude", "x", "y" });

                Assert.Equal("37.09", position["latitude"]);
                Assert.Equal("127.03", position["longitude"]);
                Assert.Equal("1311144", position["x"]);
                Assert.Equal("882739", position["y"]);
                Assert.Equal(" VHF  1      12:30:15   ", SharedMem.GetDedLines()[2]);
                Assert.Equal(@"C:\Falcon BMS 4.38\User\Pictures\", SharedMem.GetReadings("BmsPictureDirectory"));
                Assert.True(Config.IsInThePit());
                Assert.True(SharedMem.GetStatus("isOnGround"));
                // the voice helper's "viper1|1P,...": slot 1
                Assert.Equal(1, SharedMem.GetReadings("callSignInfo").PlayerSlot);

                // Pausing the simulator is enough to make IsInThePit false.
                sim.EditFlightData(data => data["IntellivibeData"]["IsPaused"] = true);
                Assert.False(Config.IsInThePit());
            }
        }

        [Fact]
        public void WithoutTheSimulatorTheTheatersFixedPositionIsGiven()
        {
            PluginEnv.Start();
            using (new SimEnv(inCockpit: false))
            {
                // Without the cockpit, the Israel theater supplies the position, and the aircraft
                // type reads "X".
                Globals.DraroNoTheater = "Israel";
                try
                {
                    var (latitude, longitude) = SharedMem.GetOwnCoordinates();

                    Assert.Equal(31.15, latitude);
                    Assert.Equal(34.13, longitude);
                    Assert.Equal("X", SharedMem.GetReadings("airplaneType"));
                }
                finally
                {
                    Globals.DraroNoTheater = "";
                }
            }
        }

        [Fact]
        public void RunningWithoutFlightDataGivesTheParkedState()
        {
            PluginEnv.Start();
            using (var sim = new SimEnv(inCockpit: false))
            {
                // The simulator is running but not in the cockpit, so running is true and In3D is
                // false.
                sim.StartFalcon();

                var status = SharedMem.GetStatus();

                Assert.True(status["isFalconRunning"]);
                Assert.False(status["In3D"]);
                Assert.False(SharedMem.IsIn3D());
            }
        }

        [Fact]
        public void DedPageCursorIsTheLineAndPositionOfTheInverseMarker()
        {
            PluginEnv.Start();
            using (new SimEnv())
            {
                // line 1 is "  UHF 292.30  STPT \u000201\u0002   ": the marker is the 20th character
                var page = new DedPage();

                Assert.Equal(1, page.CursorLine);
                Assert.Equal(20, page.CursorPos);
                // Selected is the text between the two markers, and CursorLine is that line's
                // index in the DED.
                Assert.Equal("01", page.Selected);
            }
        }
    }
}
