using System.Collections.Generic;

namespace BridaVex.commands.BmsDb {
    /// <summary>
    /// Finds threat types and their search ranges by the exact spoken name.
    /// </summary>
    public class Units {
        public Threat GetGroundThreat(string unitNameToSearch) {
            // Returns a bare Threat named "All". Its MaxRange is the default 100, not the 90 of
            // the "All" list entry.
            if (unitNameToSearch == "All" || unitNameToSearch == "air defense") {
                return new Threat {
                    Name = "All"
                };
            }
            // Find is an exact, case-sensitive match on VaName and returns the first entry. Any
            // duplicate spoken name after it is never reached.
            Threat threat = Ground.Find(threat => threat.VaName == unitNameToSearch);
            // An unknown name falls back to "All" with range 100.
            return threat ?? new Threat {
                Name = "All"
            };
        }
        public Threat GetNavaThreat(string unitNameToSearch) {
            if (unitNameToSearch == "All" || unitNameToSearch == "task force") {
                return new Threat {
                    Name = "All"
                };
            }
            Threat threat = Naval.Find(threat => threat.VaName == unitNameToSearch);
            return threat ?? new Threat {
                Name = "All"
            };
        }
        public Threat GetAirThreat(string unitNameToSearch) {
            if (unitNameToSearch == "All") {
                return new Threat {
                    Name = "All"
                };
            }
            // "fighter" maps to a Threat named "Fighter" that is not in the Air list. Its range is
            // the default 100.
            if (unitNameToSearch == "fighter") {
                return new Threat {
                    Name = "Fighter"
                };
            }
            Threat threat = Air.Find(threat => threat.VaName == unitNameToSearch);
            return threat ?? new Threat {
                Name = "All"
            };
        }
        /// <summary>
        /// Ranges sit in MaxRange. "s 300" and "s300" both exist so that either spoken form
        /// resolves to S-300.
        /// </summary>
        public List<Threat> Ground = new() {
            new Threat("shorad", "Shorad", 30),
            new Threat("artillery", "Artillery", 30),
            new Threat("armor", "Armor", 30),
            new Threat("tank", "Tank", 30),
            new Threat("rocket", "Rocket", 30),
            new Threat("k s 19", "KS-19", 15),
            new Threat("s a 2", "SA-2", 38),
            new Threat("s a 3", "SA-3", 11),
            new Threat("s a 4", "SA-4", 22),
            new Threat("s a 5", "SA-5", 53),
            new Threat("s a 6", "SA-6", 20),
            new Threat("s a 8", "SA-8", 5),
            new Threat("s a 9", "SA-9", 9),
            new Threat("s a 10", "SA-10", 54),
            new Threat("s a 11", "SA-11", 20),
            new Threat("s a 13", "SA-13", 5),
            new Threat("s a 15", "SA-15", 5),
            new Threat("s a 17", "SA-17", 25),
            new Threat("s a 19", "SA-19", 6),
            new Threat("s 300", "S-300", 54),
            new Threat("s300", "S-300", 54),
            new Threat("hawk", "Hawk", 39),
            new Threat("patriot", "Patriot", 90),
            new Threat("triple a", "AAA", 10),
            new Threat("sam", "SA-", 60),
            new Threat("sky guard", "Skyguard", 30),
            new Threat("air defense", "Air Defence", 90),
            new Threat("All", "All", 90)
        };
        public List<Threat> Air = new() {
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
            new Threat("All", "All", 90)
        };
        public List<Threat> Naval = new() {
            new Threat("osa", "Osa", 80),
            new Threat("All", "All", 90)
        };
    }
    public class Threat {
        public string VaName = "";
        public string Name = "";
        /// <summary>
        /// Default 100 applies to every Threat built with the empty constructor.
        /// </summary>
        public double MaxRange = 100;
        public Threat() { }
        public Threat(string vaName, string name, double maxRange) {
            this.VaName = vaName;
            this.Name = name;
            this.MaxRange = maxRange;
        }
    }
}
