/*
 * Turns a unit name into a spoken phrase by looking up a phrase table and returning the phrase for
 * the first key found inside the name. There is one table for aircraft and one for ground
 * battalions, and each method rebuilds its table on every call.
 */
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.BmsDb
{
    public static class Filters
    {
        public static string Flights(string threatName)
        {
            var flightsPhrase = new Dictionary<string, string>
            {
                // Aircraft
                { "F-16", "f 16" },
                { "C-130", "c 130" },
                { "C-17", "c 17" },
                { "MiG-19", "mig 19" },
                { "MiG-21", "mig 21" },
                { "MiG-23", "mig 23" },
                { "MiG-25", "mig 25" },
                { "MiG-27", "mig 27" },
                { "MiG-29", "mig 29" },
                { "Mi-8", "mi 8" },
                { "Mi-24", "mi 24" },
                { "Rafale", "rafale" },
                { "AH-64", "Apache" },
                { "E-2", "awacs" },
                { "F-5", "f 5" },
                { "F-15", "f 15" },
                { "An-24", "a n 24" },
                { "Su-22", "su 22" }
            };

            // Contains is a case-sensitive substring test, so a name such as "F-16C" matches the
            // "F-16" key. When no key matches, FirstOrDefault gives a default pair whose Value is
            // null. A null threatName throws here.
            string threatPhrase = flightsPhrase.FirstOrDefault(threat => threatName.Contains(threat.Key)).Value;
            // A missing or empty phrase falls back to the generic word "threat".
            return !string.IsNullOrEmpty(threatPhrase) ? threatPhrase ?? "" : "threat";
        }

        public static string Battalions(string threatName)
        {
            var battalionsPhrase = new Dictionary<string, string>
            {
                // Special Battalions
                { "Patriot", "patriot" },
                { "Hawk", "hawk" },
                { "SA-10", "sa 10" },
                { "SA-17", "sa 17" },
                { "SA-2", "sa 2" },
                { "SA-3", "sa 3" },
                { "SA-5", "sa 5" },
                { "SA-6", "sa 6" },
                { "Skyguard", "sky guard" },
                { "Tank", "tank" },
                { "Squad", "squad" },
                { "Gun", "gun" },
                { "Rifle", "rifle" },
                { "AAA", "triple a" }
            };

            // Broad keys such as "Gun", "Tank" and "AAA" match any name that contains them. For
            // example, "Tank Platoon" yields "tank".
            string threatPhrase = battalionsPhrase.FirstOrDefault(threat => threatName.Contains(threat.Key)).Value;
            return !string.IsNullOrEmpty(threatPhrase) ? threatPhrase ?? "" : "threat";
        }
    }
}
