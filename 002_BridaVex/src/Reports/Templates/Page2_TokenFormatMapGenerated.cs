namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Format lookup for the second-page tokens. A token that is not listed gets
    /// TokenFormat.Default instead of an exception.
    /// </summary>
    public static class Page2_TokenFormatMapGenerated
    {
        /// <summary>
        /// The default Dictionary comparer is ordinal and case-sensitive, so "tanker2_UHF" and
        /// "Tanker1_UHF" must be asked for with exactly the casing used below.
        /// </summary>
        public static TokenFormat Get(string token)
            => Map.TryGetValue(token, out var f) ? f : TokenFormat.Default;

        /// <summary>
        /// Each string value is turned into a TokenFormat through a conversion from string. The
        /// index-initializer form overwrites on a repeated key instead of throwing, so a duplicate
        /// key keeps its last value without any error.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, TokenFormat> Map =
            new System.Collections.Generic.Dictionary<string, TokenFormat>
            {
                ["Aircraft"] = "",
                ["AWACS_AC Type"] = "",
                ["AWACS_LOC"] = "",
                ["AWACS_Notes"] = "",
                ["AWACS_TACAN"] = "",
                ["AWACS_UHF"] = "",
                ["AWACS_VHF"] = "",
                ["bingoFuel"] = "",
                ["Briefing_airbase"] = "",
                ["Briefing_intel_0"] = "",
                ["Briefing_intel_1"] = "",
                ["Briefing_intel_2"] = "",
                ["Briefing_intel_3"] = "",
                ["Briefing_intel_4"] = "",
                ["Briefing_intel_5"] = "",
                ["Briefing_objective_0"] = "",
                ["Briefing_objective_1"] = "",
                ["Briefing_objective_2"] = "",
                ["Briefing_objective_3"] = "",
                ["Briefing_objective_4"] = "",
                ["Briefing_objective_5"] = "",
                ["Briefing_situation_0"] = "",
                ["Briefing_situation_1"] = "",
                ["Briefing_situation_2"] = "",
                ["Briefing_situation_3"] = "",
                ["Briefing_situation_4"] = "",
                ["Briefing_situation_5"] = "",
                ["callsign"] = "",
                ["descp"] = "",
                ["description"] = "",
                ["FAC_AC Type"] = "",
                ["FAC_LOC"] = "",
                ["FAC_Notes"] = "",
                ["FAC_TACAN"] = "",
                ["FAC_UHF"] = "",
                ["FAC_VHF"] = "",
                ["JSTAR_AC Type"] = "",
                ["JSTAR_LOC"] = "",
                ["JSTAR_Notes"] = "",
                ["JSTAR_TACAN"] = "",
                ["JSTAR_UHF"] = "",
                ["JSTAR_VHF"] = "",
                ["Loadout_AA"] = "",
                ["Loadout_AG"] = "",
                ["Loadout_ECM"] = "",
                ["Loadout_Tanks"] = "",
                ["mission"] = "",
                ["Package"] = "",
                ["Squadron"] = "",
                ["takeoff"] = "",
                ["Tanker1_AC Type"] = "",
                ["Tanker1_LOC"] = "",
                ["Tanker1_Notes"] = "",
                ["Tanker1_TACAN"] = "",
                ["Tanker1_UHF"] = "",
                ["Tanker1_VHF"] = "",
                ["tanker2_AC Type"] = "",
                ["tanker2_LOC"] = "",
                ["tanker2_Notes"] = "",
                ["tanker2_TACAN"] = "",
                ["tanker2_UHF"] = "",
                ["tanker2_VHF"] = "",
                ["task"] = "",
                ["tot"] = "",
                ["totalFuel"] = "",
            };
    }
}
