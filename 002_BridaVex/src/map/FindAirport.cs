using BridaVex.setup;
using BridaVex.sharedMem;
using BridaVex.VA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BridaVex.map
{
    /// <summary>
    /// Works out where the pilot is, then either reports a named airfield or the nearest one to
    /// three, speaking unless isQuiet is set.
    /// </summary>
    public class FindAirport
    {

        /// <summary>
        /// isNearest false reads the airfield name from segment 3 of the spoken command; is2nd and
        /// is3rd add the second and third nearest, and isQuiet mutes speech but keeps logging.
        /// </summary>
        public static string NearestOrDistance(bool isNearest, bool is2nd = false, bool is3rd = false, bool isQuiet = false)
        {

            // Stops before any position read or lookup when the theater has no airport data.
            if (Globals.DraroNoTheater == "Not supported")
            {
                WellaVo.WriteToVaLog("Theater not supported", "red");
                System.Console.Beep();
                return "Not supported";
            }

            Dictionary<string, Airport> airports = Globals.DraroNoAirportsData;
            var currentLat = Convert.ToDouble(SharedMem.GetReadings("latitude"), System.Globalization.CultureInfo.InvariantCulture);
            var currentLong = Convert.ToDouble(SharedMem.GetReadings("longitude"), System.Globalization.CultureInfo.InvariantCulture);
            Globals.vaProxy.SetText("currentLat", currentLat.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Globals.vaProxy.SetText("currentLong", currentLong.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (Globals.DraroNoDebug)
            {
                WellaVo.WriteToVaLog("Current Position: " + Math.Round(currentLat, 1) + "N " + Math.Round(currentLong, 1) + "E", "purple");
                WellaVo.WriteToVaLog($" {"Airport", -15}  {"Bearing",10}   {"Distance",10}", "purple"); // Force the columns to align
            }

            if (!isNearest)
            {
                string nearestAirport = Globals.vaProxy.Command.Segment(3); // Airport name from the spoken command
                // Starts as an empty Airport so DraroNoRunway is still replaced when the name is
                // not found.
                Airport airport = new Airport();
                if (airports.TryGetValue(nearestAirport, out Airport foundAirport))
                {
                    airport = foundAirport;
                    var airportBearing = airport.GetBearingToAirport(currentLat, currentLong);
                    string bearingString = VA.CommandAttr.SplitBearing((int)airportBearing.Item2);
                    // A zero latitude or longitude is treated as unknown, so no distance is spoken
                    // for that field.
                    string talkText = airport.Lat == 0 || airport.Long == 0 ? $"Cannot get distance to {airport.Name}"
                    : $"{airport.Name},  Bearing {bearingString} at {(int) airportBearing.Item1} miles";
                    if (!isQuiet) VA.CommandAttr.SaySomething(talkText, true);
                    Debug.Print(talkText, 0, "purple");
                }
                else
                {
                    WellaVo.WriteToVaLog("Could not find " + nearestAirport, "Orange");
                }
                // Set on both branches, so a failed lookup leaves the empty Airport here, not the
                // previous field.
                Globals.DraroNoRunway = airport;  // Current/nearest/airport as Airport object
                // Returns the spoken name even when no airport matched it.
                return nearestAirport;
            }

            // Both filters are read on each call, so config changes apply to the next request.
            bool nearestOnlyBlue = ConfigFile.IsTrue("nearestOnlyBlue");
            bool doNotUseAirStrips = ConfigFile.IsTrue("DoNotUseAirStrips");

            // Iterate over all airports and find those closest to Current Position
            List<AirportBearing> closestAirports = airports
                .Select(x => x.Value) // Airport-bearing method expects an Airport object as first element
                .Where(airport =>
                    (!nearestOnlyBlue || airport.Side != "red") &&
                    (!doNotUseAirStrips || (airport.Name.IndexOf("Airstrip", StringComparison.OrdinalIgnoreCase) < 0))
                )  // Skip red airports and airstrips when configured
                .Select(airport => {
                    var airportBearing = airport.GetBearingToAirport(currentLat, currentLong);
                    // Return a new object, to avoid return unnecessary data or change the original dictionary
                    return new AirportBearing(airport.Name, airportBearing.Item1, airportBearing.Item2, airport);
                })
                .OrderBy(x => x.Distance)
                .Take(3).ToList();

            // Alert output + logger
            if (closestAirports.Count == 0)
            {
                WellaVo.WriteToVaLog("Could not find any airfield", "Orange");
                return "Not supported";
            }
            var nearestAirportItem = closestAirports[0];
            // The bearing and distance are cut to whole numbers, so 12.9 miles is spoken as 12.
            var talk = $"Nearest Airfield is {nearestAirportItem.Name},  Bearing {nearestAirportItem.SayBearing()} at {(int)nearestAirportItem.Distance} miles";
            if (!isQuiet) VA.CommandAttr.SaySomething(talk, true);
            // Count checks keep a short list, such as only two airfields left after filtering,
            // from failing on the missing index.
            if (is2nd && closestAirports.Count > 1)
            {
                var second = closestAirports[1];
                talk = $"Second is {second.Name},  Bearing {second.SayBearing()} at {(int)second.Distance} miles";
                if (!isQuiet) VA.CommandAttr.SaySomething(talk, true);
            }
            if (is3rd && closestAirports.Count > 2)
            {
                var third = closestAirports[2];
                talk = $"Third is {third.Name},  Bearing {third.SayBearing()} at {(int)third.Distance} miles";
                if (!isQuiet) VA.CommandAttr.SaySomething(talk, true);
            }

            // Only the last spoken line is logged, so with is3rd set the log shows the third
            // airfield alone.
            WellaVo.WriteToVaLog(talk, "purple");
            Globals.DraroNoRunway = nearestAirportItem.Port;  // Current/nearest/airport as Airport object
            return nearestAirportItem.Name;
        }
    }
}
