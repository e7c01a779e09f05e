/*
 * Keeps fixed tables of ground and air threats and finds entries by exact spoken phrase. A few
 * catch-all phrases return a fresh Threat whose Name is a marker, with an empty VaName and the
 * default range of 100. A phrase that matches nothing returns null from List.Find.
 */
using System.Collections.Generic;

namespace BridaVex.BmsDb
{
    public class Units
    {
        public List<Threat> Ground;
        public List<Threat> Air;
        public Units()
        {
            // Ground threats with their maximum ranges. The "sam" entry is a generic one whose
            // Name is only the "SA-" prefix.
            Ground = new List<Threat>
            {
                new Threat("tank", "Tank",  15),
                new Threat("k s 19", "KS-19",  15),
                new Threat("s a 2", "SA-2", 38),
                new Threat("s a 3", "SA-3", 11),
                new Threat("s a 4", "SA-4", 22),
                new Threat("s a 5", "SA-5", 53),
                new Threat("s a 6", "SA-6", 20),
                new Threat("s a 8", "SA-8",  5),
                new Threat("s a 9", "SA-9",  9),
                new Threat("s a 10", "SA-10",  54),
                new Threat("s a 11", "SA-11",  20),
                new Threat("s a 13", "SA-13",   5),
                new Threat("s a 15", "SA-15",   5),
                new Threat("s a 17", "SA-17",  25),
                new Threat("s a 19", "SA-19",   6),
                new Threat("s 300", "S-300",  54),
                new Threat("hawk", "Hawk", 39),
                new Threat("patriot", "Patriot", 90),
                new Threat("triple a", "AAA", 10),
                new Threat("sam", "SA-", 60),
                new Threat("sky guard", "Skyguard", 15)
            };
            // Air threats all use a range of 60. Both "f 18" and "f a 18" map to "F/A-18", and
            // "mig" is a generic MiG entry.
            Air = new List<Threat>
            {
                new Threat("mig", "MiG", 60),
                new Threat("mig 19", "MiG-19", 60),
                new Threat("mig 21", "MiG-21", 60),
                new Threat("mig 23", "MiG-23", 60),
                new Threat("mig 25", "MiG-25", 60),
                new Threat("mig 27", "MiG-27", 60),
                new Threat("mig 29", "MiG-29", 60),
                new Threat("rafale", "Rafale", 60),
                new Threat("f 14", "F-14", 60),
                new Threat("f 16", "F-16", 60),
                new Threat("f 18", "F/A-18", 60),
                new Threat("f a 18", "F/A-18", 60),
                new Threat("mirage", "Mirage", 60),
            };
        }

        public Threat GetGroundThreat(string vaPhrase)
        {
            // "All" and "air defense" both give a synthetic Threat named "All" instead of a table
            // entry. Any other phrase must equal a VaName exactly, or the result is null.
            if (vaPhrase == "All" || vaPhrase == "air defense")
            {
                return new Threat()
                {
                    Name = "All"
                };
            }
            else
                return Ground.Find(threat => threat.VaName == vaPhrase);
        }

        public Threat GetAirThreat(string vaPhrase)
        {
            // "All" is checked first, so only "fighter" reaches the next branch.
            if (vaPhrase == "All")
            {
                return new Threat()
                {
                    Name = "All"
                };
            }
            else if (vaPhrase == "All" || vaPhrase == "fighter")
            {
                // This branch is reached for "fighter" and returns a marker Threat named "Fighter"
                // with the default range.
                return new Threat()
                {
                    Name = "Fighter"
                };
            }
            else
                return Air.Find(threat => threat.VaName == vaPhrase);
        }
    }
}
