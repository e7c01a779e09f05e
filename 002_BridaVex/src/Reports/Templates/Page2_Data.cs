using System;
using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// The blank counterpart of Page2.Build, with the same key set and every value null. It
    /// produces an unfilled page, and its keys must stay in step with Page2.Build when fields are
    /// added or renamed.
    /// </summary>
    public static class Page2_Data
    {
        /// <summary>
        /// Returns a new dictionary on each call, so a caller can change the result without
        /// affecting other callers. Every key is present and null, which is different from a key
        /// being absent.
        /// </summary>
        public static Dictionary<string, object> Build()
        {
            var data = new Dictionary<string, object>();

            // initialize to null

            data["Aircraft"] = null;

            // The keys here are in sorted order, not the order used in Page2.Build. The two files
            // are matched by key name, not by position.
            data["AWACS_AC Type"] = null;
            data["AWACS_LOC"] = null;
            data["AWACS_Notes"] = null;
            data["AWACS_TACAN"] = null;
            data["AWACS_UHF"] = null;
            data["AWACS_VHF"] = null;
            data["bingoFuel"] = null;
            data["Briefing_airbase"] = null;

            data["Briefing_intel_0"] = null;
            data["Briefing_intel_1"] = null;
            data["Briefing_intel_2"] = null;
            data["Briefing_intel_3"] = null;
            data["Briefing_intel_4"] = null;
            data["Briefing_intel_5"] = null;

            data["Briefing_objective_0"] = null;
            data["Briefing_objective_1"] = null;
            data["Briefing_objective_2"] = null;
            data["Briefing_objective_3"] = null;
            data["Briefing_objective_4"] = null;
            data["Briefing_objective_5"] = null;

            data["Briefing_situation_0"] = null;
            data["Briefing_situation_1"] = null;
            data["Briefing_situation_2"] = null;
            data["Briefing_situation_3"] = null;
            data["Briefing_situation_4"] = null;
            data["Briefing_situation_5"] = null;

            data["callsign"] = null;
            data["descp"] = null;
            data["description"] = null;

            // Unlike Page2.Build, nothing here depends on Globals, so this method cannot fail
            // because briefing or support data is missing.
            data["FAC_AC Type"] = null;
            data["FAC_LOC"] = null;
            data["FAC_Notes"] = null;
            data["FAC_TACAN"] = null;
            data["FAC_UHF"] = null;
            data["FAC_VHF"] = null;

            data["JSTAR_AC Type"] = null;
            data["JSTAR_LOC"] = null;
            data["JSTAR_Notes"] = null;
            data["JSTAR_TACAN"] = null;
            data["JSTAR_UHF"] = null;
            data["JSTAR_VHF"] = null;

            data["Loadout_AA"] = null;
            data["Loadout_AG"] = null;
            data["Loadout_ECM"] = null;
            data["Loadout_Tanks"] = null;

            data["mission"] = null;
            data["Package"] = null;
            data["Squadron"] = null;
            data["takeoff"] = null;

            data["Tanker1_AC Type"] = null;
            data["Tanker1_LOC"] = null;
            data["Tanker1_Notes"] = null;
            data["Tanker1_TACAN"] = null;
            data["Tanker1_UHF"] = null;
            data["Tanker1_VHF"] = null;

            data["tanker2_AC Type"] = null;
            data["tanker2_LOC"] = null;
            data["tanker2_Notes"] = null;
            data["tanker2_TACAN"] = null;
            data["tanker2_UHF"] = null;
            data["tanker2_VHF"] = null;

            data["task"] = null;
            data["tot"] = null;
            data["totalFuel"] = null;
            return data;
        }
    }
}
