/*
 * Returns the list of force or country names that belong to a theater name. The table is rebuilt
 * on every call, and the list comes straight out of it.
 */
using System.Collections.Generic;

namespace BridaVex.BmsDb
{
    public static class Map
    {
        public static List<string> GetCountries(string theater)
        {
            // entities for FalconSharedMemoryArea* MapData in F4SharedMem\Headers\FlightData.h
            Dictionary<string, List<string>> forces = new Dictionary<string, List<string>>();
            // This is the fallback entry, returned for any theater that is not in the table.
            forces["NaN"] = new List<string>() {
                "NaN"
            };
            forces["Israel"] = new List<string>() {
                "Egypt",
                "Jordan",
                "Syria",
                "Saudi Arabia",
                "Hezbollah",
                "PA",
                "Israel",
                "Nato"
            };
            forces["Balkans"] = new List<string>() {
                "GREECE",
                "SLOVENIA",
                "BOSNIA",
                "ALBANIA",
                "HUNGARY",
                "FRY",
                "CROATIA",
                "NATO"
            };
            // "Korea KTO" and "KTO Joseon" map to lists with identical contents.
            forces["Korea KTO"] = new List<string>() {
                "U.S.",
                "ROK",
                "Japan",
                "CIS",// Russia
                "PRC",
                "DPRK",
                "NATO"
            };
            forces["KTO Joseon"] = new List<string>() {
                "U.S.",
                "ROK",
                "Japan",
                "CIS",// Russia
                "PRC",
                "DPRK",
                "NATO"
            };

            // The match is exact and case-sensitive, so "balkans" falls back to the "NaN" list. A
            // null theater makes ContainsKey throw.
            if (forces.ContainsKey(theater))
            {
                return forces[theater];
            }
            else
                return forces["NaN"];
        }
    }
}
