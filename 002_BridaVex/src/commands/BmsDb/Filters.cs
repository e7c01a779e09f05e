using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.commands.BmsDb {
    /// <summary>
    /// Spoken-name lookups that turn unit names into words for speech, and a table of ground-unit
    /// groups.
    /// </summary>
    public static class Filters {
        /// <summary>
        /// Keys match without regard to case, so "Tank" and "TANK" find the same group.
        /// </summary>
        public static readonly Dictionary<string, string[]> GroundUnitGroups = new(StringComparer.OrdinalIgnoreCase) {
            { "tank",    new[] { "T-72", "merkava", "M1A1" } },
            { "tanks",   new[] { "T-72", "merkava", "M1A1" } },
            { "shorad",  new[] { "SA-8", "SA-9", "SA-13" } },
            { "artillery", new[] { "M109A2", "2A18" } },
            { "rocket",  new[] { "BM-21", "FROG-7" } },
        };
        /// <summary>
        /// Returns false with unitNames null for null, empty or blank input. Surrounding spaces are
        /// trimmed before the lookup.
        /// </summary>
        public static bool TryGetGroundUnitGroup(string searchName, out string[] unitNames) {
            unitNames = null;
            if (string.IsNullOrWhiteSpace(searchName)) return false;
            return GroundUnitGroups.TryGetValue(searchName.Trim(), out unitNames);
        }
        public static string Flights(string threatName) {
            var atcFlightType = new Dictionary<string, string> {
                { "F-16", "f 16" }, { "C-130", "c 130" }, { "C-17", "c 17" },
                { "MiG-19", "mig 19" }, { "MiG-21", "mig 21" }, { "MiG-23", "mig 23" }, { "MiG-25", "mig 25" }, { "MiG-27", "mig 27" }, { "MiG-29", "mig 29" },
                { "Mi-8", "mi 8" }, { "Mi-24", "mi 24" },
                { "Rafale", "rafale" }, { "AH-64", "Apache" }, { "E-2", "awacs" }, { "F-5", "f 5" }, { "F-15", "f 15" }, { "An-24", "a n 24" }, { "Su-22", "su 22" },
            };
            // The first key found inside threatName wins, and the match is a case-sensitive
            // substring test. A name that contains more than one key gets whichever key is
            // enumerated first.
            string flightSearch = atcFlightType.FirstOrDefault(threat => threatName.Contains(threat.Key)).Value;
            // Any name with no matching key is spoken as "threat".
            string result = flightSearch is not null and not "" ? flightSearch : "threat";
            return result;
        }
        public static string Battalions(string threatName) {
            var atcBattalionType = new Dictionary<string, string> {
                { "2A18", "Towed Gun" }, { "AK-47", "Infantry" }, { "AK-74", "Airborne unit" }, { "BM-21", "Rocket" }, { "BMP-1KSh", "Combat vehicle" }, { "BTR-60", "Combat vehicle" }, { "BTR-70", "Combat vehicle" }, { "FROG-7", "Rocket" },
                { "K263" , "Triple A" }, { "KS-19", "Triple A" }, { "KrAz", "vehicle" }, { "M109A2", "Canon" }, { "M113", "Armored vehicle" }, { "M16", "Infantry" }, { "M1A1", "Tank" }, { "HEMMT", "Supply vehicle" }, { "MDK-2M", "vehicle" }, { "Patriot", "Patriot" }, { "Hawk", "Hawk" }, { "Merkava", "Tank" }, { "Recon", "Infantry" }, { "S-60", "Triple A" },
                { "SA-17", "s a 17" }, { "SA-2", "s a 2" }, { "SA-3", "s a 3" }, { "SA-4", "s a 4" }, { "SA-5", "s a 5" }, { "SA-6", "s a 6" }, { "SA-8", "s a 8" }, { "SA-9", "s a 9" }, { "SA-10", "s a 10" }, { "Skyguard", "sky guard" }, { "T-72", "Tank" },
            };
            // Matching is by case-sensitive substring, so "SA-2" also matches any name that
            // contains "SA-2" followed by more digits.
            string battalionSearch = atcBattalionType.FirstOrDefault(threat => threatName.Contains(threat.Key)).Value;
            string result = battalionSearch is not null and not "" ? battalionSearch : "threat";
            return result;
        }
        public static string TaskForce(string threatName) {
            var atcTaskForceType = new Dictionary<string, string> {
                { "Osa", "osa" }, { "Tanker", "tanker" }, { "Cargo", "cargo" }
            };
            string taskforceSearch = atcTaskForceType.FirstOrDefault(threat => threatName.Contains(threat.Key)).Value;
            // Unmatched naval names fall back to "ship" rather than "threat".
            string result = taskforceSearch is not null and not "" ? taskforceSearch : "ship";
            return result;
        }
    }
}
