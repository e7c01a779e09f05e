using System.Collections.Generic;
using BridaVex;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Supplies the value slots for the radio section of the report.
    /// </summary>
    public static class Comm_Data
    {
        /// <summary>
        /// Returns a new dictionary on every call, so filling one report's values never touches
        /// another's. It holds 80 keys: UHF and VHF, each with com and freq, for channels 1 to 20
        /// (2 × 2 × 20). Every value starts as null, and the caller is expected to assign the ones
        /// it has. Slots left unfilled stay null rather than being removed.
        /// </summary>
        public static Dictionary<string, object> Build()
        {
            // Keys use the same exact, case-sensitive spelling as
            // Comm_TokenFormatMapGenerated.Map, so each slot here has a matching format entry.
            // Indexer syntax means a duplicated key would silently overwrite the earlier one
            // instead of throwing.
            var d = new Dictionary<string, object>
            {
                ["uhf_com1"] = null,
                ["uhf_com10"] = null,
                ["uhf_com11"] = null,
                ["uhf_com12"] = null,
                ["uhf_com13"] = null,
                ["uhf_com14"] = null,
                ["uhf_com15"] = null,
                ["uhf_com16"] = null,
                ["uhf_com17"] = null,
                ["uhf_com18"] = null,
                ["uhf_com19"] = null,
                ["uhf_com2"] = null,
                ["uhf_com20"] = null,
                ["uhf_com3"] = null,
                ["uhf_com4"] = null,
                ["uhf_com5"] = null,
                ["uhf_com6"] = null,
                ["uhf_com7"] = null,
                ["uhf_com8"] = null,
                ["uhf_com9"] = null,
                ["uhf_freq1"] = null,
                ["uhf_freq10"] = null,
                ["uhf_freq11"] = null,
                ["uhf_freq12"] = null,
                ["uhf_freq13"] = null,
                ["uhf_freq14"] = null,
                ["uhf_freq15"] = null,
                ["uhf_freq16"] = null,
                ["uhf_freq17"] = null,
                ["uhf_freq18"] = null,
                ["uhf_freq19"] = null,
                ["uhf_freq2"] = null,
                ["uhf_freq20"] = null,
                ["uhf_freq3"] = null,
                ["uhf_freq4"] = null,
                ["uhf_freq5"] = null,
                ["uhf_freq6"] = null,
                ["uhf_freq7"] = null,
                ["uhf_freq8"] = null,
                ["uhf_freq9"] = null,
                ["vhf_com1"] = null,
                ["vhf_com10"] = null,
                ["vhf_com11"] = null,
                ["vhf_com12"] = null,
                ["vhf_com13"] = null,
                ["vhf_com14"] = null,
                ["vhf_com15"] = null,
                ["vhf_com16"] = null,
                ["vhf_com17"] = null,
                ["vhf_com18"] = null,
                ["vhf_com19"] = null,
                ["vhf_com2"] = null,
                ["vhf_com20"] = null,
                ["vhf_com3"] = null,
                ["vhf_com4"] = null,
                ["vhf_com5"] = null,
                ["vhf_com6"] = null,
                ["vhf_com7"] = null,
                ["vhf_com8"] = null,
                ["vhf_com9"] = null,
                ["vhf_freq1"] = null,
                ["vhf_freq10"] = null,
                ["vhf_freq11"] = null,
                ["vhf_freq12"] = null,
                ["vhf_freq13"] = null,
                ["vhf_freq14"] = null,
                ["vhf_freq15"] = null,
                ["vhf_freq16"] = null,
                ["vhf_freq17"] = null,
                ["vhf_freq18"] = null,
                ["vhf_freq19"] = null,
                ["vhf_freq2"] = null,
                ["vhf_freq20"] = null,
                ["vhf_freq3"] = null,
                ["vhf_freq4"] = null,
                ["vhf_freq5"] = null,
                ["vhf_freq6"] = null,
                ["vhf_freq7"] = null,
                ["vhf_freq8"] = null,
                ["vhf_freq9"] = null,
            };
            // The caller takes ownership of this instance. No reference is kept here.
            return d;
        }
    }

    /// <summary>
    /// Format hints for the radio tokens. It covers the same 80 keys that Comm_Data.Build creates,
    /// each converted explicitly from the empty string. Comparison is ordinal and case-sensitive.
    /// The field is readonly but the dictionary is mutable and shared by all callers.
    /// </summary>
    public static class Comm_TokenFormatMapGenerated
    {
        /// <summary>
        /// Token -> format map.
        /// </summary>
        public static readonly Dictionary<string, TokenFormat> Map =
            new Dictionary<string, TokenFormat>
            {
                ["uhf_com1"] = (TokenFormat)"",
                ["uhf_com10"] = (TokenFormat)"",
                ["uhf_com11"] = (TokenFormat)"",
                ["uhf_com12"] = (TokenFormat)"",
                ["uhf_com13"] = (TokenFormat)"",
                ["uhf_com14"] = (TokenFormat)"",
                ["uhf_com15"] = (TokenFormat)"",
                ["uhf_com16"] = (TokenFormat)"",
                ["uhf_com17"] = (TokenFormat)"",
                ["uhf_com18"] = (TokenFormat)"",
                ["uhf_com19"] = (TokenFormat)"",
                ["uhf_com2"] = (TokenFormat)"",
                ["uhf_com20"] = (TokenFormat)"",
                ["uhf_com3"] = (TokenFormat)"",
                ["uhf_com4"] = (TokenFormat)"",
                ["uhf_com5"] = (TokenFormat)"",
                ["uhf_com6"] = (TokenFormat)"",
                ["uhf_com7"] = (TokenFormat)"",
                ["uhf_com8"] = (TokenFormat)"",
                ["uhf_com9"] = (TokenFormat)"",
                ["uhf_freq1"] = (TokenFormat)"",
                ["uhf_freq10"] = (TokenFormat)"",
                ["uhf_freq11"] = (TokenFormat)"",
                ["uhf_freq12"] = (TokenFormat)"",
                ["uhf_freq13"] = (TokenFormat)"",
                ["uhf_freq14"] = (TokenFormat)"",
                ["uhf_freq15"] = (TokenFormat)"",
                ["uhf_freq16"] = (TokenFormat)"",
                ["uhf_freq17"] = (TokenFormat)"",
                ["uhf_freq18"] = (TokenFormat)"",
                ["uhf_freq19"] = (TokenFormat)"",
                ["uhf_freq2"] = (TokenFormat)"",
                ["uhf_freq20"] = (TokenFormat)"",
                ["uhf_freq3"] = (TokenFormat)"",
                ["uhf_freq4"] = (TokenFormat)"",
                ["uhf_freq5"] = (TokenFormat)"",
                ["uhf_freq6"] = (TokenFormat)"",
                ["uhf_freq7"] = (TokenFormat)"",
                ["uhf_freq8"] = (TokenFormat)"",
                ["uhf_freq9"] = (TokenFormat)"",
                ["vhf_com1"] = (TokenFormat)"",
                ["vhf_com10"] = (TokenFormat)"",
                ["vhf_com11"] = (TokenFormat)"",
                ["vhf_com12"] = (TokenFormat)"",
                ["vhf_com13"] = (TokenFormat)"",
                ["vhf_com14"] = (TokenFormat)"",
                ["vhf_com15"] = (TokenFormat)"",
                ["vhf_com16"] = (TokenFormat)"",
                ["vhf_com17"] = (TokenFormat)"",
                ["vhf_com18"] = (TokenFormat)"",
                ["vhf_com19"] = (TokenFormat)"",
                ["vhf_com2"] = (TokenFormat)"",
                ["vhf_com20"] = (TokenFormat)"",
                ["vhf_com3"] = (TokenFormat)"",
                ["vhf_com4"] = (TokenFormat)"",
                ["vhf_com5"] = (TokenFormat)"",
                ["vhf_com6"] = (TokenFormat)"",
                ["vhf_com7"] = (TokenFormat)"",
                ["vhf_com8"] = (TokenFormat)"",
                ["vhf_com9"] = (TokenFormat)"",
                ["vhf_freq1"] = (TokenFormat)"",
                ["vhf_freq10"] = (TokenFormat)"",
                ["vhf_freq11"] = (TokenFormat)"",
                ["vhf_freq12"] = (TokenFormat)"",
                ["vhf_freq13"] = (TokenFormat)"",
                ["vhf_freq14"] = (TokenFormat)"",
                ["vhf_freq15"] = (TokenFormat)"",
                ["vhf_freq16"] = (TokenFormat)"",
                ["vhf_freq17"] = (TokenFormat)"",
                ["vhf_freq18"] = (TokenFormat)"",
                ["vhf_freq19"] = (TokenFormat)"",
                ["vhf_freq2"] = (TokenFormat)"",
                ["vhf_freq20"] = (TokenFormat)"",
                ["vhf_freq3"] = (TokenFormat)"",
                ["vhf_freq4"] = (TokenFormat)"",
                ["vhf_freq5"] = (TokenFormat)"",
                ["vhf_freq6"] = (TokenFormat)"",
                ["vhf_freq7"] = (TokenFormat)"",
                ["vhf_freq8"] = (TokenFormat)"",
                ["vhf_freq9"] = (TokenFormat)"",
            };

        /// <summary>Format attribute for a token, or TokenFormat.Default if unknown.</summary>
        public static TokenFormat Get(string token)
        {
            // Holds the stored hint on a hit. Its value is ignored on a miss.
            TokenFormat tf;
            // A token not in the map yields TokenFormat.Default rather than an exception. A null
            // token throws ArgumentNullException from TryGetValue.
            return Map.TryGetValue(token, out tf) ? tf : TokenFormat.Default;
        }
    }
}
