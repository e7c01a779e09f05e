namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Format lookup for the radio-channel tokens that Comm.Build fills. Unknown tokens fall back
    /// to TokenFormat.Default.
    /// </summary>
    public static class Comm_TokenFormatMap
    {
        public static TokenFormat Get(string token)
            => Map.TryGetValue(token, out var f) ? f : TokenFormat.Default;

        /// <summary>
        /// Keys run from channel 1 to 20, although Build fills only 1 to 19. A listed token that
        /// Build never sets just has no value to format. The keys are sorted as text, so 10 comes
        /// before 2.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, TokenFormat> Map =
            new System.Collections.Generic.Dictionary<string, TokenFormat>
            {
                ["uhf_com1"] = "",
                ["uhf_com10"] = "",
                ["uhf_com11"] = "",
                ["uhf_com12"] = "",
                ["uhf_com13"] = "",
                ["uhf_com14"] = "",
                ["uhf_com15"] = "",
                ["uhf_com16"] = "",
                ["uhf_com17"] = "",
                ["uhf_com18"] = "",
                ["uhf_com19"] = "",
                ["uhf_com2"] = "",
                ["uhf_com20"] = "",
                ["uhf_com3"] = "",
                ["uhf_com4"] = "",
                ["uhf_com5"] = "",
                ["uhf_com6"] = "",
                ["uhf_com7"] = "",
                ["uhf_com8"] = "",
                ["uhf_com9"] = "",
                ["uhf_freq1"] = "#.###",
                ["uhf_freq10"] = "#.###",
                ["uhf_freq11"] = "#.###",
                ["uhf_freq12"] = "#.###",
                ["uhf_freq13"] = "#.###",
                ["uhf_freq14"] = "#.###",
                ["uhf_freq15"] = "#.###",
                ["uhf_freq16"] = "#.###",
                ["uhf_freq17"] = "#.###",
                ["uhf_freq18"] = "#.###",
                ["uhf_freq19"] = "#.###",
                ["uhf_freq2"] = "#.###",
                ["uhf_freq20"] = "#.###",
                ["uhf_freq3"] = "#.###",
                ["uhf_freq4"] = "#.###",
                ["uhf_freq5"] = "#.###",
                ["uhf_freq6"] = "#.###",
                ["uhf_freq7"] = "#.###",
                ["uhf_freq8"] = "#.###",
                ["uhf_freq9"] = "#.###",
                ["vhf_com1"] = "",
                ["vhf_com10"] = "",
                ["vhf_com11"] = "",
                ["vhf_com12"] = "",
                ["vhf_com13"] = "",
                ["vhf_com14"] = "",
                ["vhf_com15"] = "",
                ["vhf_com16"] = "",
                ["vhf_com17"] = "",
                ["vhf_com18"] = "",
                ["vhf_com19"] = "",
                ["vhf_com2"] = "",
                ["vhf_com20"] = "",
                ["vhf_com3"] = "",
                ["vhf_com4"] = "",
                ["vhf_com5"] = "",
                ["vhf_com6"] = "",
                ["vhf_com7"] = "",
                ["vhf_com8"] = "",
                ["vhf_com9"] = "",
                ["vhf_freq1"] = "#.###",
                ["vhf_freq10"] = "#.###",
                ["vhf_freq11"] = "#.###",
                ["vhf_freq12"] = "#.###",
                ["vhf_freq13"] = "#.###",
                ["vhf_freq14"] = "#.###",
                ["vhf_freq15"] = "#.###",
                ["vhf_freq16"] = "#.###",
                ["vhf_freq17"] = "#.###",
                ["vhf_freq18"] = "#.###",
                ["vhf_freq19"] = "#.###",
                ["vhf_freq2"] = "#.###",
                ["vhf_freq20"] = "#.###",
                ["vhf_freq3"] = "#.###",
                ["vhf_freq4"] = "#.###",
                ["vhf_freq5"] = "#.###",
                ["vhf_freq6"] = "#.###",
                ["vhf_freq7"] = "#.###",
                ["vhf_freq8"] = "#.###",
                ["vhf_freq9"] = "#.###",
            };
    }
}
