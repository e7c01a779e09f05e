using System.Collections.Generic;

namespace BridaVex.commands.BmsDb {
    public static class Map {
        /// <summary>
        /// The dictionary is rebuilt on each call, so the caller gets a new list each time.
        /// </summary>
        public static List<string> GetCountries(string theater) {
            Dictionary<string, List<string>> countries = new() {
                {"NaN", new () {"NaN"} },
                {"Israel", new() { "Egypt", "Jordan", "Syria", "Saudi Arabia", "Hezbollah", "PA", "Israel", "NATO" } },
                {"Balkans", new() { "Greece", "Slovenia", "Bosnia", "Albania", "Hungary" , "FRY" , "Croatia", "NATO"} },
                {"Korea KTO", new() {"XX", "U.S.", "ROK", "Japan", "CIS", "PRC" , "DPRK" , "NATO" } },
                {"Korea TvT" , new() {"XX", "GREFOR" , "ROK", "Japan", "Server", "YELFOR" , "DPRK" , "NATO"} },
                {"Hellas" , new() { "Yugoslavia", "U.S.",  "Hellas", "Albania", "Bulgaria", "N.Macedonia", "Turkey", "NATO" } },
                {"Hellas WCP" , new() { "Yugoslavia", "U.S.",  "Hellas", "Albania", "Bulgaria", "N.Macedonia", "Turkey", "NATO" } },
                {"Falklands" , new() { "XX", "UK" , "British" , "Chilean" , "Paraguayan" , "Uruguan" , "Argentine" , "Brazilian" } },
                {"Mideast128", new() { "XX", "U.S." , "Coalition" , "Iran" , "UAE" , "Kuwait" , "Iraq" , "Saudi Arabia" } },
            };

            // Theater keys are case-sensitive and must match exactly, for example "Korea KTO".
            if (countries.TryGetValue(theater, out var value)) {
                return value;
            }
            // An unknown theater returns the single-entry "NaN" list rather than null.
            return countries["NaN"];
        }
    }
}
