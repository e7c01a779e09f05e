/*
 * Builds the four-airport test theater that the map tests save, load and query. Airports returns a
 * new list on each call, and Dictionary keys those airports by Name, where a later duplicate name
 * would replace an earlier one. The Airport helper sets the country from the side: red gives dprk
 * and any other side gives korea. It uses the same elevation and tower frequency for every airport
 * and builds PointPos from that airport's latitude and longitude.
 */
using System.Collections.Generic;
using BridaVex.map;

namespace BridaVex.Tests.Map
{
    /// <summary>
    /// A small theater: three blue airports (one with two ILS runways, one with one, one
    /// without) and a red one.
    /// </summary>
    public static class MapData
    {
        public static List<Airport> Airports()
        {
            return new List<Airport>
            {
                Airport("osan", 37.09, 127.03, "blue", "94", "X", "(09L-27R) or (09R-27L)", "1234",
                    new ILS { Runway = "09", LeftRight = "left", Frequency = "10990", Course = "094", HasIls = true },
                    new ILS { Runway = "09", LeftRight = "right", Frequency = "11030", Course = "094", HasIls = true }),
                Airport("suwon", 37.24, 127.01, "blue", "22", "X", "(15-33)", "308800",
                    new ILS { Runway = "15", Frequency = "10850", Course = "148", HasIls = true }),
                Airport("kunsan", 35.90, 126.62, "blue", "-", "0", "(18-36)", "", new ILS()),
                Airport("pyongyang", 39.22, 125.67, "red", "-", "0", "(17-35)", "", new ILS())
            };
        }

        public static Dictionary<string, Airport> Dictionary()
        {
            var airports = new Dictionary<string, Airport>();
            foreach (var airport in Airports()) airports[airport.Name] = airport;
            return airports;
        }

        /// <summary>
        /// With params, osan takes two ILS entries and suwon one. Kunsan and pyongyang each take a
        /// single default ILS, which the tests expect CheckIfILS to read as having no ILS.
        /// </summary>
        private static Airport Airport(string name, double lat, double lon, string side, string tacan, string band, string runways, string ground, params ILS[] ils)
        {
            return new Airport
            {
                Name = name, Country = side == "red" ? "dprk" : "korea", Side = side, Lat = lat, Long = lon,
                Elevation = "38", TacanChannel = tacan, TacanBand = band, Runway_course = runways,
                UhfGround = ground, UhfTower = "308000", UhfApproach = "", VHF_freq = "", ATIS_freq = "",
                PointPos = new Position(lat, lon, "38", "N", "E"), IlsList = new List<ILS>(ils)
            };
        }
    }
}
