using System.Collections.Generic;
using System.Windows.Controls;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Maps PDF token names to formatting rules.
    /// 
    /// Explicit and verbose by design.
    /// No conventions. No inference. No attempts to be clever.
    /// 
    /// If a token is not in this map, the default format is used.
    /// </summary>
    public static class DataCard_1_TokenFormatMap
    {
        /// <summary>
        /// Returns the declared format for a token, or TokenFormat.Default when the token is not
        /// listed. Lookup is case-sensitive and exact, so "Lead_Name" and "lead_name" are different
        /// keys, and a token with a stray space falls through to the default without any error.
        /// </summary>
        public static TokenFormat Get(string token)
        {
            // Map is a plain Dictionary built once in the static initializer and never written
            // here. Reads from several threads are fine only as long as nothing adds to or removes
            // from Map after startup. A null token makes TryGetValue throw ArgumentNullException
            // rather than returning the default.
            return Map.TryGetValue(token, out TokenFormat fmt) ? fmt : TokenFormat.Default;
        }

        // ============================================================
        // Explicitly declared formatting for data card tokens
        //
        // This list is intentionally long and repetitive.
        // The goal is to eliminate any need for pattern recognition,
        // suffix inference, or "smart" decisions.
        //
        // Indexed tokens are declared explicitly and without exception.
        // ============================================================
        public static readonly Dictionary<string, TokenFormat> Map = new Dictionary<string, TokenFormat>
        {
            // ---- ALTN ----
            ["ALTN_Airbase"] = "",
            ["ALTN_APR"] = "",
            ["ALTN_Elv"] = "",
            ["ALTN_GND"] = "",
            ["ALTN_ILS"] = "",
            ["ALTN_RWY"] = "",
            ["ALTN_TCN"] = "",

            // ---- APR ----
            ["APR_Airbase"] = "",
            ["APR_APR"] = "",
            ["APR_Elv"] = "",
            ["APR_GND"] = "",
            ["APR_ILS"] = "",
            ["APR_RWY"] = "",
            ["APR_TCN"] = "",

            // ---- ATIS ----
            ["ATIS"] = "",

            // ---- DEP ----
            ["DEP_Airbase"] = "",
            ["DEP_APR"] = "",
            ["DEP_Elv"] = "",
            ["DEP_GND"] = "",
            ["DEP_ILS"] = "",
            ["DEP_RWY"] = "",
            ["DEP_TCN"] = "",

            // ---- Element ----
            ["Element_CONF-LSR"] = "",
            ["Element_IDM"] = "",
            ["Element_LND"] = "",
            ["Element_Mode23"] = "",
            ["Element_Name"] = "",
            ["Element_TCN"] = "",
            ["Element_TO"] = "",

            // ---- Lead ----
            ["Lead_CONF-LSR"] = "",
            ["Lead_IDM"] = "",
            ["Lead_LND"] = "",
            ["Lead_Mode23"] = "",
            ["Lead_Name"] = "",
            ["Lead_TCN"] = "",
            ["Lead_TO"] = "",

            // ---- Package acType (indexed) ----
            ["Package_acType_0"] = "",
            ["Package_acType_1"] = "",
            ["Package_acType_2"] = "",
            ["Package_acType_3"] = "",
            ["Package_acType_4"] = "",

            // ---- Package callSign (indexed) ----
            ["Package_callSign_0"] = "",
            ["Package_callSign_1"] = "",
            ["Package_callSign_2"] = "",
            ["Package_callSign_3"] = "",
            ["Package_callSign_4"] = "",

            // ---- Package idm (indexed) ----
            ["Package_idm_0"] = "",
            ["Package_idm_1"] = "",
            ["Package_idm_2"] = "",
            ["Package_idm_3"] = "",
            ["Package_idm_4"] = "",

            // ---- Package tacan (indexed) ----
            ["Package_tacan_0"] = "",
            ["Package_tacan_1"] = "",
            ["Package_tacan_2"] = "",
            ["Package_tacan_3"] = "",
            ["Package_tacan_4"] = "",

            // ---- Package task (indexed) ----
            ["Package_task_0"] = "",
            ["Package_task_1"] = "",
            ["Package_task_2"] = "",
            ["Package_task_3"] = "",
            ["Package_task_4"] = "",

            // ---- Package uhf (indexed) ----
            ["Package_uhf_0"] = "",
            ["Package_uhf_1"] = "",
            ["Package_uhf_2"] = "",
            ["Package_uhf_3"] = "",
            ["Package_uhf_4"] = "",

            // ---- Package vhf (indexed) ----
            ["Package_vhf_0"] = "",
            ["Package_vhf_1"] = "",
            ["Package_vhf_2"] = "",
            ["Package_vhf_3"] = "",
            ["Package_vhf_4"] = "",

            // ---- STPT_Action ----
            ["STPT_Action_1"] = "",
            ["STPT_Action_10"] = "",
            ["STPT_Action_11"] = "",
            ["STPT_Action_12"] = "",
            ["STPT_Action_13"] = "",
            ["STPT_Action_14"] = "",
            ["STPT_Action_15"] = "",
            ["STPT_Action_16"] = "",
            ["STPT_Action_17"] = "",
            ["STPT_Action_18"] = "",
            ["STPT_Action_19"] = "",
            ["STPT_Action_2"] = "",
            ["STPT_Action_20"] = "",
            ["STPT_Action_21"] = "",
            ["STPT_Action_22"] = "",
            ["STPT_Action_23"] = "",
            ["STPT_Action_24"] = "",
            ["STPT_Action_3"] = "",
            ["STPT_Action_4"] = "",
            ["STPT_Action_5"] = "",
            ["STPT_Action_6"] = "",
            ["STPT_Action_7"] = "",
            ["STPT_Action_8"] = "",
            ["STPT_Action_9"] = "",

            // ---- STPT_Alt_1 ----
            ["STPT_Alt_1"] = "",
            ["STPT_Alt_10"] = "",
            ["STPT_Alt_11"] = "",
            ["STPT_Alt_12"] = "",
            ["STPT_Alt_13"] = "",
            ["STPT_Alt_14"] = "",
            ["STPT_Alt_15"] = "",
            ["STPT_Alt_16"] = "",
            ["STPT_Alt_17"] = "",
            ["STPT_Alt_18"] = "",
            ["STPT_Alt_19"] = "",
            ["STPT_Alt_2"] = "",
            ["STPT_Alt_20"] = "",
            ["STPT_Alt_21"] = "",
            ["STPT_Alt_22"] = "",
            ["STPT_Alt_23"] = "",
            ["STPT_Alt_24"] = "",
            ["STPT_Alt_3"] = "",
            ["STPT_Alt_4"] = "",
            ["STPT_Alt_5"] = "",
            ["STPT_Alt_6"] = "",
            ["STPT_Alt_7"] = "",
            ["STPT_Alt_8"] = "",
            ["STPT_Alt_9"] = "",

            // ---- STPT_Dist_1 ----
            ["STPT_Dist_1"] = "",
            ["STPT_Dist_10"] = "",
            ["STPT_Dist_11"] = "",
            ["STPT_Dist_12"] = "",
            ["STPT_Dist_13"] = "",
            ["STPT_Dist_14"] = "",
            ["STPT_Dist_15"] = "",
            ["STPT_Dist_16"] = "",
            ["STPT_Dist_17"] = "",
            ["STPT_Dist_18"] = "",
            ["STPT_Dist_19"] = "",
            ["STPT_Dist_2"] = "",
            ["STPT_Dist_20"] = "",
            ["STPT_Dist_21"] = "",
            ["STPT_Dist_22"] = "",
            ["STPT_Dist_23"] = "",
            ["STPT_Dist_24"] = "",
            ["STPT_Dist_3"] = "",
            ["STPT_Dist_4"] = "",
            ["STPT_Dist_5"] = "",
            ["STPT_Dist_6"] = "",
            ["STPT_Dist_7"] = "",
            ["STPT_Dist_8"] = "",
            ["STPT_Dist_9"] = "",

            // ---- STPT_Form_1 ----
            ["STPT_Form_1"] = "",
            ["STPT_Form_10"] = "",
            ["STPT_Form_11"] = "",
            ["STPT_Form_12"] = "",
            ["STPT_Form_13"] = "",
            ["STPT_Form_14"] = "",
            ["STPT_Form_15"] = "",
            ["STPT_Form_16"] = "",
            ["STPT_Form_17"] = "",
            ["STPT_Form_18"] = "",
            ["STPT_Form_19"] = "",
            ["STPT_Form_2"] = "",
            ["STPT_Form_20"] = "",
            ["STPT_Form_21"] = "",
            ["STPT_Form_22"] = "",
            ["STPT_Form_23"] = "",
            ["STPT_Form_24"] = "",
            ["STPT_Form_3"] = "",
            ["STPT_Form_4"] = "",
            ["STPT_Form_5"] = "",
            ["STPT_Form_6"] = "",
            ["STPT_Form_7"] = "",
            ["STPT_Form_8"] = "",
            ["STPT_Form_9"] = "",

            // ---- STPT_HDG_1 ----
            ["STPT_HDG_1"] = "",
            ["STPT_HDG_10"] = "",
            ["STPT_HDG_11"] = "",
            ["STPT_HDG_12"] = "",
            ["STPT_HDG_13"] = "",
            ["STPT_HDG_14"] = "",
            ["STPT_HDG_15"] = "",
            ["STPT_HDG_16"] = "",
            ["STPT_HDG_17"] = "",
            ["STPT_HDG_18"] = "",
            ["STPT_HDG_19"] = "",
            ["STPT_HDG_2"] = "",
            ["STPT_HDG_20"] = "",
            ["STPT_HDG_21"] = "",
            ["STPT_HDG_22"] = "",
            ["STPT_HDG_23"] = "",
            ["STPT_HDG_24"] = "",
            ["STPT_HDG_3"] = "",
            ["STPT_HDG_4"] = "",
            ["STPT_HDG_5"] = "",
            ["STPT_HDG_6"] = "",
            ["STPT_HDG_7"] = "",
            ["STPT_HDG_8"] = "",
            ["STPT_HDG_9"] = "",

            // ---- STPT_Mach_1 ----
            ["STPT_Mach_1"] = "",
            ["STPT_Mach_10"] = "",
            ["STPT_Mach_11"] = "",
            ["STPT_Mach_12"] = "",
            ["STPT_Mach_13"] = "",
            ["STPT_Mach_14"] = "",
            ["STPT_Mach_15"] = "",
            ["STPT_Mach_16"] = "",
            ["STPT_Mach_17"] = "",
            ["STPT_Mach_18"] = "",
            ["STPT_Mach_19"] = "",
            ["STPT_Mach_2"] = "",
            ["STPT_Mach_20"] = "",
            ["STPT_Mach_21"] = "",
            ["STPT_Mach_22"] = "",
            ["STPT_Mach_23"] = "",
            ["STPT_Mach_24"] = "",
            ["STPT_Mach_3"] = "",
            ["STPT_Mach_4"] = "",
            ["STPT_Mach_5"] = "",
            ["STPT_Mach_6"] = "",
            ["STPT_Mach_7"] = "",
            ["STPT_Mach_8"] = "",
            ["STPT_Mach_9"] = "",

            // ---- STPT_MinFuel_1 ----
            ["STPT_MinFuel_1"] = "",
            ["STPT_MinFuel_10"] = "",
            ["STPT_MinFuel_11"] = "",
            ["STPT_MinFuel_12"] = "",
            ["STPT_MinFuel_13"] = "",
            ["STPT_MinFuel_14"] = "",
            ["STPT_MinFuel_15"] = "",
            ["STPT_MinFuel_16"] = "",
            ["STPT_MinFuel_17"] = "",
            ["STPT_MinFuel_18"] = "",
            ["STPT_MinFuel_19"] = "",
            ["STPT_MinFuel_2"] = "",
            ["STPT_MinFuel_20"] = "",
            ["STPT_MinFuel_21"] = "",
            ["STPT_MinFuel_22"] = "",
            ["STPT_MinFuel_23"] = "",
            ["STPT_MinFuel_24"] = "",
            ["STPT_MinFuel_3"] = "",
            ["STPT_MinFuel_4"] = "",
            ["STPT_MinFuel_5"] = "",
            ["STPT_MinFuel_6"] = "",
            ["STPT_MinFuel_7"] = "",
            ["STPT_MinFuel_8"] = "",
            ["STPT_MinFuel_9"] = "",

            // ---- STPT_TOS_1 ----
            ["STPT_TOS_1"] = "",
            ["STPT_TOS_10"] = "",
            ["STPT_TOS_11"] = "",
            ["STPT_TOS_12"] = "",
            ["STPT_TOS_13"] = "",
            ["STPT_TOS_14"] = "",
            ["STPT_TOS_15"] = "",
            ["STPT_TOS_16"] = "",
            ["STPT_TOS_17"] = "",
            ["STPT_TOS_18"] = "",
            ["STPT_TOS_19"] = "",
            ["STPT_TOS_2"] = "",
            ["STPT_TOS_20"] = "",
            ["STPT_TOS_21"] = "",
            ["STPT_TOS_22"] = "",
            ["STPT_TOS_23"] = "",
            ["STPT_TOS_24"] = "",
            ["STPT_TOS_3"] = "",
            ["STPT_TOS_4"] = "",
            ["STPT_TOS_5"] = "",
            ["STPT_TOS_6"] = "",
            ["STPT_TOS_7"] = "",
            ["STPT_TOS_8"] = "",
            ["STPT_TOS_9"] = "",

            // ---- Wing ----
            ["Wing_CONF-LSR"] = "",
            ["Wing_IDM"] = "",
            ["Wing_LND"] = "",
            ["Wing_Mode23"] = "",
            ["Wing_Name"] = "",
            ["Wing_TCN"] = "",
            ["Wing_TO"] = "",

            // ---- Wing2 ----
            ["Wing2_CONF-LSR"] = "",
            ["Wing2_IDM"] = "",
            ["Wing2_LND"] = "",
            ["Wing2_Mode23"] = "",
            ["Wing2_Name"] = "",
            ["Wing2_TCN"] = "",
            ["Wing2_TO"] = "",
        };
    }
}
