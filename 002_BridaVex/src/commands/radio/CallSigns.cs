using System.Collections.Generic;
using System.Text;

namespace BridaVex.commands.radio
{
    /// <summary>
    /// Builds, per call-sign type, a bracketed phrase of alternatives separated by semicolons, to
    /// be matched against spoken input.
    /// </summary>
    public class CallSigns
    {
        public Dictionary<string, string> RestrictedPhrase;

        public CallSigns()
        {
            RestrictedPhrase = new Dictionary<string, string>();

            List<string> types = new List<string>
            {
                "self",
                "wingman",
                "element",
                "flight"
            };

            // Keys are exactly self, wingman, element and flight; each entry is built without the
            // flight-number variants.
            foreach (string type in types)
            {
                RestrictedPhrase[type] = GenPhrase(type, false);
            }
        }

        /// <summary>
        /// Picks the type by substring match, so checks run in order: a prefix containing both
        /// "wingman" and "flight" is treated as wingman.
        /// </summary>
        private string GenPhrase(string vaPrePhrase, bool addFlightNum)
        {
            string mandatory;
            StringBuilder phrase = new StringBuilder("");

            if (vaPrePhrase.Contains("wingman"))
            {
                phrase.Append("[wingman;2;");
                mandatory = "2";
            }
            else if (vaPrePhrase.Contains("element"))
            {
                phrase.Append("[element;3;");
                mandatory = "3";
            }
            else if (vaPrePhrase.Contains("flight"))
            {
                phrase.Append("[flight;4;");
                mandatory = "4";
            }
            else
            {
                // Anything not matching a known type counts as self, where any position 1 to 4 may
                // be spoken.
                phrase.Append("[1;2;3;4;");
                mandatory = "1";
            }

            foreach (string name in Names)
            {
                if (mandatory == "1")
                {
                    // Self allows the bare name or the name with any position, e.g. "Amber",
                    // "Amber 1" … "Amber 4".
                    phrase.Append($"{name};{name} 1;{name} 2;{name} 3;{name} 4;");
                }
                else
                {
                    // Other types fix the position, e.g. element gives "Amber 3".
                    phrase.Append($"{name} {mandatory};");
                }

                if (addFlightNum)
                {
                    // Flight numbers 1 to 5 go between name and position, e.g. "Amber 2 3" for
                    // element.
                    for (int i = 1; i <= 5; i++)
                    {
                        if (mandatory == "1")
                        {
                            phrase.Append($"{name} {i} 1;{name} {i} 2;{name} {i} 3;{name} {i} 4;");
                        }
                        else
                        {
                            phrase.Append($"{name} {i} {mandatory};");
                        }
                    }
                }
            }

            // Only non-self phrases drop the trailing separator; the self branch always ends its
            // name entries with ";" and keeps it, so its list ends with ";]".
            if (mandatory != "1")
            {
                phrase.Remove(phrase.Length - 1, 1);
            }

            phrase.Append("]");
            return phrase.ToString();
        }

        /// <summary>
        /// Not read by any code shown here; GenPhrase always iterates Names.
        /// </summary>
        private static List<string> Names1 = new List<string>
        {
            "Viper",
            "Falcon"
        };

        private static List<string> Names = new List<string>
        {
            "Amber",
            "Angel",
            "Argos",
            "Avenger",
            "Banshee",
            "Barrel",
            "Bat",
            "Beast",
            "Bison",
            "Blackhawk",
            "Blackjack",
            "Blade",
            "Blazer",
            "Blood",
            "Bluebell",
            "Bone",
            "Boxer",
            "Bronco",
            "Buckskin",
            "Buff",
            "Bug",
            "Bull",
            "Bulldog",
            "Buzzard",
            "Buzzsaw",
            "Caddy",
            "Cajun",
            "Camel",
            "Canteen",
            "Chalice",
            "Charger",
            "Checker",
            "Cheetah",
            "Chowder",
            "Claw",
            "Cobra",
            "Copper",
            "Cougar",
            "Cowboy",
            "Crimson",
            "Cyborg",
            "Dart",
            "Devil",
            "Diamond",
            "Dipper",
            "Dog",
            "Dolphin",
            "Doom",
            "Dragnet",
            "Dragon",
            "Eagle",
            "Elvis",
            "Eyeball",
            "Falcon",
            "Fenwick",
            "Fist",
            "Fury",
            "Gamble",
            "Garbo",
            "Gator",
            "Gauntlet",
            "Gazelle",
            "Ghost",
            "Glass",
            "Goblin",
            "Gunhog",
            "Gypsy",
            "Hammer",
            "Harrier",
            "Hawk",
            "Hawkeye",
            "Hobby",
            "Hog",
            "Hopper",
            "Hornet",
            "Hostage",
            "Hunter",
            "Intruder",
            "Jackal",
            "Jaguar",
            "Jolly",
            "Jumbo",
            "Jump",
            "Knight",
            "Lancer",
            "Lightning",
            "Lion",
            "Lobo",
            "Lynx",
            "Mack",
            "Magic",
            "Magnet",
            "Mako",
            "Mauler",
            "Mirage",
            "Mohawk",
            "Mongo",
            "Mudhen",
            "Mustang",
            "Nighthawk",
            "Nightmare",
            "Nightwing",
            "Nimrod",
            "Panther",
            "Phantom",
            "Plasma",
            "Poacher",
            "Prowler",
            "Puma",
            "Python",
            "Rafale",
            "Ragdoll",
            "Ramrod",
            "Rapier",
            "Raven",
            "Redtail",
            "Redwolf",
            "Rescue",
            "Rider",
            "Roach",
            "Rocket",
            "Rooster",
            "Rumble",
            "Satan",
            "Sawbuck",
            "Scout",
            "Screwbird",
            "Sentry",
            "Serpent",
            "Shark",
            "Sherpa",
            "Skyhawk",
            "Slick",
            "Smoke",
            "Snake",
            "Spade",
            "Sparky",
            "Spartan",
            "Spectre",
            "Spirit",
            "Stallion",
            "Sting",
            "Stingray",
            "Stonecat",
            "Stud",
            "Talon",
            "Tempest",
            "Texaco",
            "Thunder",
            "Tiger",
            "Tomcat",
            "Tornado",
            "Tracker",
            "Trojan",
            "Troll",
            "Turkey",
            "Vandal",
            "Vapor",
            "Venus",
            "Viking",
            "Viper",
            "Voodoo",
            "Vulture",
            "Wagon",
            "Warhawk",
            "Warhog",
            "Weasel",
            "Wildcat",
            "Zipper"
        };
    }
}
