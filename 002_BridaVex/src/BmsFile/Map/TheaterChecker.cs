/*
 * Generates airport data for a theater from its campaign. CheckAndCreate points
 * Globals.DraroNoTheater at the requested theater, loads the campaign through BmsFile, and
 * restores the previous theater in finally whatever the outcome. GetAirports walks the
 * stations+ils list and looks up each station's objective. It converts the objective's grid cell
 * to latitude and longitude and builds one Airport per distinct name key, with its frequencies,
 * runway pairs and ILS entries. AirportsData.Save stores the list; any exception is logged and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.map;
using BridaVex.setup;

namespace BridaVex.BmsFile.Map
{
    /// <summary>
    /// Generates a theater's airport data from the simulator's own files: the theater's campaign
    /// (its airbase objectives: name, owner, position) and stations+ils.dat (TACAN, radio, ILS and
    /// runways, as MyCamp reads them).
    /// </summary>
    public static class TheaterChecker
    {
        /// <summary>
        /// Generates the data unless the theater has some already (isForce generates anyway).
        /// Returns whether the theater has data afterwards.
        /// </summary>
        public static bool CheckAndCreate(string theaterName, bool isForce)
        {
            if (!isForce && AirportsData.SupportedTheaters.ContainsKey(theaterName)) return true;

            // BmsFile finds the campaign folder through the current theater.
            var curTheater = Globals.DraroNoTheater;
            // This is set before BmsFile is constructed; the finally block puts the previous value
            // back even on an early return or an exception.
            Globals.DraroNoTheater = theaterName;
            try
            {
                var bmsFile = new BMSUtils.BmsFile(false, "tac", true, false);
                if (!bmsFile.IsDataRead)
                {
                    WellaVo.WriteToVaLog($"No campaign found for theater {theaterName}", "orange");
                    return false;
                }

                var airports = GetAirports(bmsFile.MyCamp);
                // When no airport is found nothing is saved and the call returns false.
                if (airports.Count == 0) return false;
                var file = AirportsData.Save(theaterName, airports);
                WellaVo.WriteToVaLog($"Theater data for {theaterName}: {airports.Count} airports in {file}", "green");
                return true;
            }
            catch (Exception e)
            {
                WellaVo.WriteToVaLog($"Could not create theater data for {theaterName}: {e.Message}", "red");
                return false;
            }
            finally
            {
                Globals.DraroNoTheater = curTheater;
            }
        }

        private static List<Airport> GetAirports(MyCamp camp)
        {
            // This is keyed by airbase key, so the first station producing a key wins and later
            // ones are dropped.
            var airports = new Dictionary<string, Airport>();
            foreach (var station in camp.StationIls)
            {
                // A station whose CampId matches no objective gives a negative index and is
                // skipped.
                var objNr = camp.GetObjNrByCampId(station.CampId);
                if (objNr < 0) continue;
                var obj = camp.ObjectiveTable[objNr];

                // The objective's grid cell centre, as MyUnit places units.
                var p = new clsPhyconst();
                // Grid cells are taken as 1 km; the cell's y goes north and its x goes east, so y
                // = 10 gives 10.5 × 3280.8399, rounded to 34449 feet north.
                var coords = camp.clsCoordinates.FeetToCoordsBoth((int)Math.Round((obj.y + .5f) * p.KM_TO_FT), (int)Math.Round((obj.x + .5f) * p.KM_TO_FT));
                // The round trip through the degree-and-minute text rounds the position to a
                // thousandth of a minute.
                var lat = DegMinToDecimal(camp.clsCoordinates.GetNorthDeg(coords));
                var lon = DegMinToDecimal(camp.clsCoordinates.GetEastDeg(coords));
                // Elevation is the absolute z, truncated, so -1234.7 gives "1234".
                var elevation = ((int)Math.Abs(obj.z)).ToString(CultureInfo.InvariantCulture);

                // Side is red only when the owner has a team entry whose colour maps to Color.Red;
                // an owner past the table gives blue. A zero TACAN channel gives "-" with band
                // "0".
                var airport = new Airport
                {
                    Name          = AirportKey(camp.GetObjTName(obj.id)),
                    Country       = camp.GetOwner(obj.owner),
                    Side          = obj.owner < camp.TeamBasicInfoTable.Length && camp.GetTeamColor(camp.TeamBasicInfoTable[obj.owner].teamColor) == System.Drawing.Color.Red ? "red" : "blue",
                    CampId        = station.CampId,
                    Lat           = lat,
                    Long          = lon,
                    Elevation     = elevation,
                    PointPos      = new Position(lat, lon, elevation, lat < 0 ? "S" : "N", lon < 0 ? "W" : "E"),
                    TacanChannel  = station.TCN_Channel > 0 ? station.TCN_Channel.ToString(CultureInfo.InvariantCulture) : "-",
                    TacanBand     = station.TCN_Channel > 0 ? station.TCN_Band : "0",
                    UhfTower      = Freq(station.UHF),
                    UhfGround     = Freq(station.GroundUHF),
                    UhfDeparture  = Freq(station.OpsUHF),
                    UhfApproach   = Freq(station.ApproachUHF),
                    VHF_freq      = Freq(station.VHF),
                    ATIS_freq     = Freq(station.ATIS_freq_VHF)
                };
                // An empty or already-taken key skips the station before its runways and ILS are
                // built.
                if (airport.Name == "" || airports.ContainsKey(airport.Name)) continue;

                // One runway end per ILS slot (runway priority 1-4); ends are paired with their
                // reciprocal into "(09-27) or (08-26)".
                var ends = (station.IlsInfo ?? new MyCamp.IlsRunwayInfo[0]).Where(i => i.RunwayNumber > 0).ToList();
                // Each present end is named from its number and side letter, so 9 with "L" gives
                // "09L"; the list is used to test whether a reciprocal exists.
                var named = ends.Select(i => i.RunwayNumber.ToString("D2") + i.LR).ToList();
                var pairs = new List<string>();
                foreach (var end in ends)
                {
                    var name = end.RunwayNumber.ToString("D2") + end.LR;
                    // The reciprocal adds 18 and wraps into 1–36 with L and R swapped: 09L gives
                    // (9+17)%36+1 = 27, "27R", and 36 gives 18.
                    var recip = ((end.RunwayNumber + 17) % 36 + 1).ToString("D2") + (end.LR == "L" ? "R" : end.LR == "R" ? "L" : "");
                    // An end already inside an earlier pair is skipped, so 09 and 27 yield the
                    // single entry "(09-27)".
                    if (pairs.Any(pr => pr.Contains(name))) continue;
                    pairs.Add(named.Contains(recip) ? $"({name}-{recip})" : $"({name})");
                }
                // This is empty when no slot has a runway number.
                airport.Runway_course = string.Join(" or ", pairs);

                for (var i = 0; i < ends.Count; i++)
                {
                    // ends is non-empty only when IlsInfo is not null; IndexOf recovers the end's
                    // slot, which indexes IsIlsValid.
                    var slot = Array.IndexOf(station.IlsInfo, ends[i]);
                    // A zero frequency, missing validity flags or an invalid slot leaves that end
                    // out; its course is the heading truncated to three digits, so 87.6 gives
                    // "087".
                    if (ends[i].Frequency == 0 || station.IsIlsValid == null || !station.IsIlsValid[slot]) continue;
                    airport.IlsList.Add(new ILS
                    {
                        Runway    = ends[i].RunwayNumber.ToString("D2"),
                        LeftRight = ends[i].LR == "L" ? "left" : ends[i].LR == "R" ? "right" : "",
                        Frequency = ends[i].Frequency.ToString(CultureInfo.InvariantCulture),
                        Course    = ((int)ends[i].Heading).ToString("D3"),
                        HasIls    = true
                    });
                }
                // An airport without a usable ILS gets one default entry, so its IlsList is never
                // empty.
                if (airport.IlsList.Count == 0) airport.IlsList.Add(new ILS());

                airports[airport.Name] = airport;
            }
            return airports.Values.ToList();
        }

        /// <summary>
        /// The spoken key of an airbase: lower case, cut at "airbase"/"airport", without the
        /// words the briefing's airbase lookup (MyCamp.FillAirBase) strips.
        /// </summary>
        private static string AirportKey(string name)
        {
            name = name.ToLower();
            foreach (var word in new[] { "airbase", "airport" })
            {
                var pos = name.IndexOf(word, StringComparison.Ordinal);
                // The name is cut at the word and trimmed, so "kunsan airbase" becomes "kunsan";
                // both words are checked in turn.
                if (pos >= 0) name = name.Substring(0, pos).Trim();
            }
            // Parenthesised lower-case words are removed.
            name = Regex.Replace(name, @"\([a-z]+\)", "");
            // " -x " is removed along with everything after it.
            name = Regex.Replace(name, " -x .*", "");
            // "ab" is dropped as a whole word anywhere in the name, and "int" and "intl" are
            // dropped when they follow a space or end the name.
            name = Regex.Replace(name, @"^ab\b|\bab\b|\bab$", "");
            name = Regex.Replace(name, @"\b int\b|\bint$", "");
            name = Regex.Replace(name, @"\b intl\b|\bintl$", "");
            // Runs of whitespace left by the removals collapse to single spaces.
            return Regex.Replace(name, @"\s+", " ").Trim();
        }

        /// <summary>
        /// "37 30.750" (or "-37 30.750") → 37.5125.
        /// </summary>
        private static double DegMinToDecimal(string pos)
        {
            pos = pos.Trim();
            var negative = pos.StartsWith("-");
            var parts = pos.TrimStart('-').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The input is degrees then minutes, as DegMin writes them; the sign applies to the
            // whole value, so "-37 30.750" gives -37.5125.
            var value = double.Parse(parts[0], CultureInfo.InvariantCulture) + double.Parse(parts[1], CultureInfo.InvariantCulture) / 60.0;
            return negative ? -value : value;
        }

        /// <summary>
        /// A frequency as the keypad takes it: kHz as digits ("292300"), "" when none.
        /// </summary>
        private static string Freq(long freq)
        {
            // A zero or negative frequency gives "", so an unused radio shows blank.
            return freq > 0 ? freq.ToString(CultureInfo.InvariantCulture) : "";
        }
    }
}
