using BridaVex.commands.radio;
using BridaVex.commands.sim;
using BridaVex.keyStrokes;
using BridaVex.map;
using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaVex.commands
{
    public class ComData
    {
        public object VaProxy;
        public Dictionary<string, RadioCommand> CommCommands;
        public Dictionary<string, SimCmd> SimCommands;
        public Dictionary<string, IcpCmd> IcpCommands;
        public List<string> AllPhraseCommands;
        public Dictionary<string, List<string>> StringsList;
        public PhrasesData PhrasesData;
        public PhrasesData PhrasesDataExpanded;
        public StringBuilder IcpExpHash;
        public StringBuilder SimExpHash;
        public StringBuilder SearchExpHash;
        public StringBuilder RadioExpHash;

        public ComData()
        {
            IcpCommands = Globals.IcpCommands;
            CommCommands = Globals.CommCommands;
            SimCommands = Globals.SimCommands;
            AllPhraseCommands = Globals.AllPhraseCommands;
            PhrasesData = Globals.PhrasesData;
            PhrasesDataExpanded = Globals.PhrasesDataExpanded;
            
            IcpExpHash = new StringBuilder();
            SimExpHash = new StringBuilder();
            SearchExpHash= new StringBuilder();
            RadioExpHash = new StringBuilder();
            StringsList = new Dictionary<string, List<string>>();
            // This value is always replaced below; the theatre filter decides the list.
            List<string> allAirportsList = Globals.AllAirportsList;
            Dictionary<string, Airport> airportsData = Globals.DraroNoAirportsData;

            // Pull active theater country list
            var countries = ConfigFile.GetSelectedTheaterCountries();

            // Both branches keep only airports whose country matches the selected theatre,
            // ignoring case; this branch also drops any name containing "Airstrip" in any case.
            if (ConfigFile.IsTrue("DoNotUseAirStrips"))
            {
                allAirportsList =
                    airportsData.Values
                        .Where(a => countries.Any(c => string.Equals(c, a.Country, StringComparison.OrdinalIgnoreCase)))
                        .Where(a => a.Name.IndexOf("Airstrip", StringComparison.OrdinalIgnoreCase) < 0)
                        .Select(a => a.Name)
                        .ToList();
            }
            else
            {
                // Flatten airports from airportsData into "Name" strings
                allAirportsList =
                    airportsData.Values
                        .Where(a => countries.Any(c => string.Equals(c, a.Country, StringComparison.OrdinalIgnoreCase)))
                        .Select(a => a.Name)
                        .ToList();
            }
            // An empty list is stored when no airport matches a theatre country.
            StringsList["airportList"] = allAirportsList;

            // region search
            // Wildcard if the user chose it or no search words are available
            List<string> searchWordList;
            if (ConfigFile.IsTrue("UseSearchWildCard"))
            {
                searchWordList = new List<string> { "*" };
            }
            else
            {
                // The path is built from USERPROFILE under the Saved Games folder.
                string termsPath = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo\\BMSManualFinder\\Files\\smartTerms.csv");
                List<string> words = Resource.ReadWordsFromFile(termsPath);
                // An empty result covers both a missing file and a file with no words, and both
                // fall back to the wildcard.
                if (words.Count == 0)
                {
                    WellaVo.WriteToVaLog("No words found in " + termsPath + ", or file does not exist. Using wild card", "orange");
                    searchWordList = new List<string> { "*" };
                }
                else
                {
                    searchWordList = words;
                }
            }
            // Holds either the single wildcard "*" or the words from the file, never both.
            StringsList["searchWordList"] = searchWordList;
        }
    }
}
