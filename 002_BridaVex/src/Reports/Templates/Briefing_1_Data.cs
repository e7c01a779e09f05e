using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Provides the set of field keys, all empty, used by the briefing report template.
    /// </summary>
    public static class Briefing_1_Data
    {
        /// <summary>
        /// Each call returns a new dictionary, so a caller can fill or change its copy without
        /// affecting any other report built from this method. Every key is present with a null
        /// value. ContainsKey and TryGetValue therefore report a field as present even when it was
        /// never filled, and code reading a value must expect null.
        /// </summary>
        public static Dictionary<string, object> Build()
        {
            // This uses the default comparer, so keys are case-sensitive and must match exactly,
            // including their mixed casing ("mission" next to "Squadron"), the spaces in "AC Type"
            // and "Mode 2/3", and the hyphen in "CONF-LSR". A key that differs only in case
            // becomes a separate entry.
            var data = new Dictionary<string, object>();

            // Basic Mission Info
            data["mission"] = null;
            // The indexer is used rather than Add, so listing a key twice silently keeps one entry
            // instead of throwing. A duplicated line here would go unnoticed.
            data["task"] = null;
            data["description"] = null;
            data["descp"] = null;
            data["bingoFuel"] = null;
            data["totalFuel"] = null;
            data["callsign"] = null;
            data["takeoff"] = null;
            data["tot"] = null;
            data["Squadron"] = null;
            data["Package"] = null;
            data["Aircraft"] = null;
            data["Briefing_airbase"] = null;
            data["Loadout_AA"] = null;
            data["Loadout_AG"] = null;
            data["Loadout_ECM"] = null;
            data["Loadout_Tanks"] = null;

            // Departure Airbase Data
            data["DEP_Airbase"] = null;
            data["DEP_APR"] = null;
            data["DEP_Elv"] = null;
            data["DEP_GND"] = null;
            data["DEP_ILS"] = null;
            data["DEP_TCN"] = null;
            data["DEP_RWY"] = null;

            // Arrival Airbase Data
            data["ARR_Airbase"] = null;
            data["ARR_APR"] = null;
            data["ARR_Elv"] = null;
            data["ARR_GND"] = null;
            data["ARR_ILS"] = null;
            data["ARR_TCN"] = null;
            data["ARR_RWY"] = null;

            // Alternate Airbase Data
            data["ALTN_Airbase"] = null;
            data["ALTN_APR"] = null;
            data["ALTN_Elv"] = null;
            data["ALTN_GND"] = null;
            data["ALTN_ILS"] = null;
            data["ALTN_RWY"] = null;
            data["ALTN_TCN"] = null;

            // Flight Element Info
            data["CONF-LSR"] = null;

            // Element, Lead, Wing and Wing2 each carry the same seven suffixes. A field added to
            // one member should be added to all four to keep them aligned.
            data["Element_Name"] = null;
            data["Element_IDM"] = null;
            data["Element_TO"] = null;
            data["Element_LND"] = null;
            data["Element_TCN"] = null;
            data["Element_CONF-LSR"] = null;
            // The space and slash belong to the key itself. Anything that builds these names by
            // concatenation has to reproduce them exactly.
            data["Element_Mode 2/3"] = null;
            
            data["Lead_Name"] = null;
            data["Lead_IDM"] = null;
            data["Lead_TO"] = null;
            data["Lead_LND"] = null;
            data["Lead_TCN"] = null;
            data["Lead_CONF-LSR"] = null;
            data["Lead_Mode 2/3"] = null;
            
            data["Wing_Name"] = null;
            data["Wing_IDM"] = null;
            data["Wing_TO"] = null;
            data["Wing_LND"] = null;
            data["Wing_TCN"] = null;
            data["Wing_CONF-LSR"] = null;
            data["Wing_Mode 2/3"] = null;

            data["Wing2_Name"] = null;
            data["Wing2_IDM"] = null;
            data["Wing2_TO"] = null;
            data["Wing2_LND"] = null;
            data["Wing2_TCN"] = null;
            data["Wing2_CONF-LSR"] = null;
            data["Wing2_Mode 2/3"] = null;

            // Support Aircraft Info
            data["AWACS_AC Type"] = null;
            data["AWACS_Notes"] = null;
            data["AWACS_LOC"] = null;
            data["AWACS_TACAN"] = null;
            data["AWACS_UHF"] = null;
            data["AWACS_VHF"] = null;
            
            data["FAC_AC Type"] = null;
            data["FAC_Notes"] = null;
            data["FAC_LOC"] = null;
            data["FAC_TACAN"] = null;
            data["FAC_UHF"] = null;
            data["FAC_VHF"] = null;

            data["Tanker1_AC Type"] = null;
            data["Tanker1_Notes"] = null;
            data["Tanker1_LOC"] = null;
            data["Tanker1_TACAN"] = null;
            data["Tanker1_UHF"] = null;
            data["Tanker1_VHF"] = null;
            
            data["Tanker2_AC Type"] = null;
            data["Tanker2_Notes"] = null;
            data["Tanker2_LOC"] = null;
            data["Tanker2_TACAN"] = null;
            data["Tanker2_UHF"] = null;
            data["Tanker2_VHF"] = null;

            data["JSTAR_AC Type"] = null;
            data["JSTAR_Notes"] = null;
            data["JSTAR_LOC"] = null;
            data["JSTAR_TACAN"] = null;
            data["JSTAR_UHF"] = null;
            data["JSTAR_VHF"] = null;

            // Package Formation
            data["Package_acType_0"] = null;
            data["Package_callSign_0"] = null;
            data["Package_idm_0"] = null;
            data["Package_task_0"] = null;
            data["Package_uhf_0"] = null;
            data["Package_vhf_0"] = null;
            data["Package_tacan_0"] = null;

            data["Package_acType_1"] = null;
            data["Package_callSign_1"] = null;
            data["Package_idm_1"] = null;
            data["Package_task_1"] = null;
            data["Package_uhf_1"] = null;
            data["Package_vhf_1"] = null;
            data["Package_tacan_1"] = null;

            data["Package_acType_2"] = null;
            data["Package_callSign_2"] = null;
            data["Package_idm_2"] = null;
            data["Package_task_2"] = null;
            data["Package_uhf_2"] = null;
            data["Package_vhf_2"] = null;
            data["Package_tacan_2"] = null;

            data["Package_acType_3"] = null;
            data["Package_callSign_3"] = null;
            data["Package_idm_3"] = null;
            data["Package_task_3"] = null;
            data["Package_uhf_3"] = null;
            data["Package_vhf_3"] = null;
            data["Package_tacan_3"] = null;

            data["Package_acType_4"] = null;
            data["Package_callSign_4"] = null;
            data["Package_idm_4"] = null;
            data["Package_task_4"] = null;
            data["Package_uhf_4"] = null;
            data["Package_vhf_4"] = null;
            data["Package_tacan_4"] = null;

            // Radio Frequencies
            data["RAD_DEP_ARR_NOTES"] = null;
            data["RAD_DEP_ARR_UHF"] = null;
            data["RAD_DEP_ARR_VHF"] = null;
            
            data["RAD_DEP_ARR_TOWER_NOTES"] = null;
            data["RAD_DEP_ARR_TOWER_UHF"] = null;
            data["RAD_DEP_ARR_TOWER_VHF"] = null;
            
            data["RAD_DEP_ARR_GROUND_NOTES"] = null;
            data["RAD_DEP_ARR_GROUND_UHF"] = null;
            data["RAD_DEP_ARR_GROUND_VHF"] = null;
            
            data["RAD_DEP_ARR_ATIS_NOTES"] = null;
            data["RAD_DEP_ARR_ATIS_UHF"] = null;
            data["RAD_DEP_ARR_ATIS_VHF"] = null;
            
            // These four departure keys hold only callsigns. Their notes and frequencies sit under
            // the DEP_ARR keys above.
            data["RAD_DEP_APR_CALLSIGN"] = null;
            data["RAD_DEP_APR_TOWER_CALLSIGN"] = null;
            data["RAD_DEP_APR_GROUND_CALLSIGN"] = null;
            data["RAD_DEP_APR_ATIS_CALLSIGN"] = null;

            // The alternate-field entries each hold a callsign, notes, UHF and VHF.
            data["RAD_ALT_APPROACH_CALLSIGN"] = null;
            data["RAD_ALT_APPROACH_NOTES"] = null;
            data["RAD_ALT_APPROACH_UHF"] = null;
            data["RAD_ALT_APPROACH_VHF"] = null;
            
            data["RAD_ALT_TOWER_CALLSIGN"] = null;
            data["RAD_ALT_TOWER_NOTES"] = null;
            data["RAD_ALT_TOWER_UHF"] = null;
            data["RAD_ALT_TOWER_VHF"] = null;
            
            data["RAD_ALT_GROUND_CALLSIGN"] = null;
            data["RAD_ALT_GROUND_NOTES"] = null;
            data["RAD_ALT_GROUND_UHF"] = null;
            data["RAD_ALT_GROUND_VHF"] = null;
            
            data["RAD_ALT_ATIS_CALLSIGN"] = null;
            data["RAD_ALT_ATIS_NOTES"] = null;
            data["RAD_ALT_ATIS_UHF"] = null;
            data["RAD_ALT_ATIS_VHF"] = null;

            data["RAD_CHECK_IN_CALLSIGN"] = null;
            data["RAD_CHECK_IN_NOTES"] = null;
            data["RAD_CHECK_IN_UHF"] = null;
            data["RAD_CHECK_IN_VHF"] = null;

            data["RAD_COMMON_CALLSIGN"] = null;
            data["RAD_COMMON_NOTES"] = null;
            data["RAD_COMMON_UHF"] = null;
            data["RAD_COMMON_VHF"] = null;

            data["RAD_GUARD_CALLSIGN"] = null;
            data["RAD_GUARD_NOTES"] = null;
            data["RAD_GUARD_UHF"] = null;
            data["RAD_GUARD_VHF"] = null;

            data["RAD_INTRA_FLIGHT_CALLSIGN"] = null;
            data["RAD_INTRA_FLIGHT_NOTES"] = null;
            // The name of the UHF key below has no underscore before "UHF". A lookup must use that
            // exact spelling to reach it.
            data["RAD_INTRA_FLIGHT_VHF"] = null;
            data["RAD_INTRA_FLIGHTUHF"] = null;

            data["RAD_TACTICAL_CALLSIGN"] = null;
            data["RAD_TACTICAL_NOTES"] = null;
            data["RAD_TACTICAL_UHF"] = null;
            data["RAD_TACTICAL_VHF"] = null;

            data["RAD_TANKER_CALLSIGN"] = null;
            data["RAD_TANKER_NOTES"] = null;
            data["RAD_TANKER_UHF"] = null;
            data["RAD_TANKER_VHF"] = null;

            // Waypoints / Route Data
            data["STPT_Action_1"] = null;
            data["STPT_Alt_1"] = null;
            data["STPT_Dist_1"] = null;
            data["STPT_TOS_1"] = null;
            data["STPT_Mach_1"] = null;
            data["STPT_HDG_1"] = null;
            data["STPT_Form_1"] = null;
            data["STPT_MinFuel_1"] = null;
            
            data["STPT_Action_2"] = null;
            data["STPT_Alt_2"] = null;
            data["STPT_Dist_2"] = null;
            data["STPT_TOS_2"] = null;
            data["STPT_Mach_2"] = null;
            data["STPT_HDG_2"] = null;
            data["STPT_Form_2"] = null;
            data["STPT_MinFuel_2"] = null;
            
            data["STPT_Action_3"] = null;
            data["STPT_Alt_3"] = null;
            data["STPT_Dist_3"] = null;
            data["STPT_TOS_3"] = null;
            data["STPT_Mach_3"] = null;
            data["STPT_HDG_3"] = null;
            data["STPT_Form_3"] = null;
            data["STPT_MinFuel_3"] = null;
            
            data["STPT_Action_4"] = null;
            data["STPT_Alt_4"] = null;
            data["STPT_Dist_4"] = null;
            data["STPT_TOS_4"] = null;
            data["STPT_Mach_4"] = null;
            data["STPT_HDG_4"] = null;
            data["STPT_Form_4"] = null;
            data["STPT_MinFuel_4"] = null;
            
            data["STPT_Action_5"] = null;
            data["STPT_Alt_5"] = null;
            data["STPT_Dist_5"] = null;
            data["STPT_TOS_5"] = null;
            data["STPT_Mach_5"] = null;
            data["STPT_HDG_5"] = null;
            data["STPT_Form_5"] = null;
            data["STPT_MinFuel_5"] = null;
            
            data["STPT_Action_6"] = null;
            data["STPT_Alt_6"] = null;
            data["STPT_Dist_6"] = null;
            data["STPT_TOS_6"] = null;
            data["STPT_Mach_6"] = null;
            data["STPT_HDG_6"] = null;
            data["STPT_Form_6"] = null;
            data["STPT_MinFuel_6"] = null;
            
            data["STPT_Action_7"] = null;
            data["STPT_Alt_7"] = null;
            data["STPT_Dist_7"] = null;
            data["STPT_TOS_7"] = null;
            data["STPT_Mach_7"] = null;
            data["STPT_HDG_7"] = null;
            data["STPT_Form_7"] = null;
            data["STPT_MinFuel_7"] = null;
            
            data["STPT_Action_8"] = null;
            data["STPT_Alt_8"] = null;
            data["STPT_Dist_8"] = null;
            data["STPT_TOS_8"] = null;
            data["STPT_Mach_8"] = null;
            data["STPT_HDG_8"] = null;
            data["STPT_Form_8"] = null;
            data["STPT_MinFuel_8"] = null;
            
            data["STPT_Action_9"] = null;
            data["STPT_Alt_9"] = null;
            data["STPT_Dist_9"] = null;
            data["STPT_TOS_9"] = null;
            data["STPT_Mach_9"] = null;
            data["STPT_HDG_9"] = null;
            data["STPT_Form_9"] = null;
            data["STPT_MinFuel_9"] = null;
            
            data["STPT_Action_10"] = null;
            data["STPT_Alt_10"] = null;
            data["STPT_Dist_10"] = null;
            data["STPT_TOS_10"] = null;
            data["STPT_Mach_10"] = null;
            data["STPT_HDG_10"] = null;
            data["STPT_Form_10"] = null;
            data["STPT_MinFuel_10"] = null;
            
            data["STPT_Action_11"] = null;
            data["STPT_Alt_11"] = null;
            data["STPT_Dist_11"] = null;
            data["STPT_TOS_11"] = null;
            data["STPT_Mach_11"] = null;
            data["STPT_HDG_11"] = null;
            data["STPT_Form_11"] = null;
            data["STPT_MinFuel_11"] = null;
            
            data["STPT_Action_12"] = null;
            data["STPT_Alt_12"] = null;
            data["STPT_Dist_12"] = null;
            data["STPT_TOS_12"] = null;
            data["STPT_Mach_12"] = null;
            data["STPT_HDG_12"] = null;
            data["STPT_Form_12"] = null;
            data["STPT_MinFuel_12"] = null;

            // Briefing Intel
            data["Briefing_intel_0"] = null;
            data["Briefing_intel_1"] = null;
            data["Briefing_intel_2"] = null;
            data["Briefing_intel_3"] = null;
            data["Briefing_intel_4"] = null;
            data["Briefing_intel_5"] = null;

            // Images
            data["IMAGE_MAP"] = null;

            // Ownership passes to the caller. Nothing here keeps a reference to the dictionary.
            return data;
        }
    }
}
