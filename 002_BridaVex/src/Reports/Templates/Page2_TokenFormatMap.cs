using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Explicit map of PDF tokens to formatting rules.
    ///
    /// DESIGN RULES:
    /// - No naming conventions
    /// - No token chaining
    /// - If a token has formatting (on or off), it MUST be listed here.
    ///
    /// </summary>
    public static class Page2_TokenFormatMap
    {
        /// <summary>
        /// Preferred explicit lookup.
        /// </summary>
        public static TokenFormat Get(string token)
        {
            // A token that is absent and a token whose format is the empty string may format
            // differently. TokenFormat.Default applies only on a miss. A null token throws
            // ArgumentNullException.
            return Map.TryGetValue(token, out TokenFormat fmt)
                ? fmt
                : TokenFormat.Default;
        }

        /// <summary>
        /// Authoritative formatting declarations.
        ///
        /// NOTE: This dictionary is intentionally verbose.
        /// It exists to *prevent* cleverness and accidental logic leakage.
        /// </summary>
        public static readonly Dictionary<string, TokenFormat> Map = new Dictionary<string, TokenFormat>
        {
            // ---- Aircraft ----
            ["Aircraft"] = "",

            // ---- AWACS ----
            ["AWACS_AC Type"] = "",
            ["AWACS_LOC"] = "",
            ["AWACS_Notes"] = "",
            ["AWACS_TACAN"] = "",
            ["AWACS_UHF"] = "",
            ["AWACS_VHF"] = "",

            // ---- Fuel ----
            ["bingoFuel"] = "",

            // ---- Briefing ----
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

            // ---- General text ----
            ["callsign"] = "",
            ["descp"] = "",
            ["description"] = "",

            // ---- FAC ----
            ["FAC_AC Type"] = "",
            ["FAC_LOC"] = "",
            ["FAC_Notes"] = "",
            ["FAC_TACAN"] = "",
            ["FAC_UHF"] = "",
            ["FAC_VHF"] = "",

            // ---- JSTAR ----
            ["JSTAR_AC Type"] = "",
            ["JSTAR_LOC"] = "",
            ["JSTAR_Notes"] = "",
            ["JSTAR_TACAN"] = "",
            ["JSTAR_UHF"] = "",
            ["JSTAR_VHF"] = "",

            // ---- Loadout ----
            ["Loadout_AA"] = "",
            ["Loadout_AG"] = "",
            ["Loadout_ECM"] = "",
            ["Loadout_Tanks"] = "",

            // ---- Mission / Package ----
            ["mission"] = "",
            ["Package"] = "",
            ["Squadron"] = "",

            // ---- Timing ----
            ["takeoff"] = "",

            // ---- Tankers ----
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

            // ---- Task / Timing / Fuel ----
            ["task"] = "",
            ["tot"] = "",
            ["totalFuel"] = "",
        };
    }
}
