using BridaVex.commands.sim;
using BridaVex.setup;
using System.Collections.Generic;
using System.Linq;

namespace BridaVex.commands.MFD
{
    /// <summary>
    /// Builds the MFD page-select voice commands from the "MFDs" resource and stores the page
    /// lookup table in Globals.
    /// </summary>
    public class MfdStates
    {
        /// <summary>
        /// Two phrase orders per side, verb first or display first, so each resource row yields
        /// four commands.
        /// </summary>
        private static readonly Dictionary<string, string> LrMfdPrefix =
            new Dictionary<string, string>() {
                { "Right1", "[press;push;select][right mfd;mfd right;right display;]" },
                { "Right2", "[right mfd;mfd right;right display][press;push;select]" },
                { "Left1", "[press;push;select][left mfd;mfd left;left display]" },
                { "Left2", "[left mfd;mfd left;left display][press;push;select]" }
            };

        /// <summary>
        /// Keys must match those of LrMfdPrefix, because the command name is looked up with the
        /// same key.
        /// </summary>
        private static readonly Dictionary<string, string> LrMfdCmd =
            new Dictionary<string, string>() {
                { "Right1", "MfdSelectPage" },
                { "Right2", "MfdSelectPage" },
                { "Left1", "LeftMfdSelectPage" },
                { "Left2", "LeftMfdSelectPage" }
            };

        public static List<SimCmdStruct> GenMfdSimCmdList()
        {
            Dictionary<string, List<string>> mainLookupTable = new Dictionary<string, List<string>>();
            List<SimCmdStruct> outList = new List<SimCmdStruct>();
            List<List<string>> nestedList = Resource.ReadFile("MFDs", "");
            string[] separator = new[] { ";" };


            //parse resource-fetched data
            foreach (List<string> val in nestedList)
            {
                string name = val[0];
                string bms_name = val[1];
                string textDescription = val[2];

                // Brackets are stripped and the alternatives split on ";", so "[a; b]" becomes
                // ["a", "b"].
                string mStripped = bms_name.Replace("[", string.Empty).Replace("]", string.Empty);
                List<string> trimmedList = mStripped.Split(separator, System.StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
                // A later row with the same name replaces the earlier entry.
                mainLookupTable[name] = trimmedList;

                foreach (KeyValuePair<string, string> lrPrefixKeyValue in LrMfdPrefix)
                {
                    string commandName = LrMfdCmd[lrPrefixKeyValue.Key];
                    string lookup = lrPrefixKeyValue.Value;
                    // Rows with an empty first column still enter the lookup table but produce no
                    // commands.
                    if (val == null || val[0] == "")
                        continue;

                    string description;
                    if (!string.IsNullOrEmpty(textDescription))
                    {
                        description = textDescription;
                    }
                    else
                    {
                        // Fallback text used when the resource row gives no description; the side
                        // comes from the command name.
                        description = commandName == "LeftMfdSelectPage" ? $"Press left MFD {name} button" : $"Press right MFD {name} button";
                    }

                    SimCmdStruct newSimCmd = new SimCmdStruct(commandName, lookup, "", bms_name, false, "", description, false, "MFD Special");
                    outList.Add(newSimCmd);
                }
            }

            //insert into Global
            Globals.BmsMfdStates = mainLookupTable;

            return outList;
        }

        public string GetStateName(string name)
        {
            switch (name)
            {
                case "weapon":
                    return "";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// One option-select button label; both lines are trimmed and an inverted label counts as
    /// selected.
    /// </summary>
    public class OsbButton
    {
        public string line1;
        public string line2;
        public bool isSelected = false;

        public OsbButton()
        {
            line1 = "";
            line2 = "";
        }

        public OsbButton(DraroNoSharedMem.FlightData.OptionSelectButtonLabel osbLabel)
        {
            line1 = osbLabel.Line1.Trim();
            line2 = osbLabel.Line2.Trim();
            isSelected = osbLabel.Inverted;
        }
    }
}
