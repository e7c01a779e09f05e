using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Mission package briefing — data builder.
    /// </summary>
    public static class Briefing_Data
    {
        /// <summary>
        /// Returns a new dictionary on every call, so a caller can fill and print one report
        /// without touching the template another caller holds. Every key maps to null; a filler
        /// that skips a key leaves it present but empty rather than absent, so code reading the
        /// result can index any listed key without a KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, object> Build()
        {
            // Uses the default string comparer, so key lookups are case-sensitive and exact:
            // "Aircraft" and "aircraft" would be different fields. Keys with spaces or slashes,
            // such as "AWACS_AC Type" or "Lead_Mode 2/3", must be matched character for character
            // by whatever fills or prints them.
            var d = new Dictionary<string, object>();
            // Assignment through the indexer, not Add, so a key written twice would silently keep
            // one entry instead of throwing. Adding a new field here therefore never fails at run
            // time, even if it repeats an existing key.
            d[@"Aircraft"] = null;
            d[@"ALTN_Airbase"] = null;
            d[@"ALTN_APR"] = null;
            d[@"ALTN_Elv"] = null;
            d[@"ALTN_GND"] = null;
            d[@"ALTN_ILS"] = null;
            d[@"ALTN_RWY"] = null;
            d[@"ALTN_TCN"] = null;
            d[@"ARR_Airbase"] = null;
            d[@"ARR_APR"] = null;
            d[@"ARR_Elv"] = null;
            d[@"ARR_GND"] = null;
            d[@"ARR_ILS"] = null;
            d[@"ARR_RWY"] = null;
            d[@"ARR_TCN"] = null;
            d[@"AWACS_AC Type"] = null;
            d[@"AWACS_LOC"] = null;
            d[@"AWACS_Notes"] = null;
            d[@"AWACS_TACAN"] = null;
            d[@"AWACS_UHF"] = null;
            d[@"AWACS_VHF"] = null;
            d[@"bingoFuel"] = null;
            d[@"Briefing_airbase"] = null;
            // Six intel lines, numbered 0 through 5; a filler with more lines than that has no key
            // for the extra ones here.
            d[@"Briefing_intel_0"] = null;
            d[@"Briefing_intel_1"] = null;
            d[@"Briefing_intel_2"] = null;
            d[@"Briefing_intel_3"] = null;
            d[@"Briefing_intel_4"] = null;
            d[@"Briefing_intel_5"] = null;
            d[@"callsign"] = null;
            d[@"CONF-LSR"] = null;
            d[@"DEP_Airbase"] = null;
            d[@"DEP_APR"] = null;
            d[@"DEP_Elv"] = null;
            d[@"DEP_GND"] = null;
            d[@"DEP_ILS"] = null;
            d[@"DEP_RWY"] = null;
            d[@"DEP_TCN"] = null;
            // Both "descp" and "description" are present as separate keys, so each holds its own
            // value.
            d[@"descp"] = null;
            d[@"description"] = null;
            d[@"Element_CONF-LSR"] = null;
            d[@"Element_IDM"] = null;
            d[@"Element_LND"] = null;
            d[@"Element_Mode 2/3"] = null;
            d[@"Element_Name"] = null;
            d[@"Element_TCN"] = null;
            d[@"Element_TO"] = null;
            d[@"FAC_AC Type"] = null;
            d[@"FAC_LOC"] = null;
            d[@"FAC_Notes"] = null;
            d[@"FAC_TACAN"] = null;
            d[@"FAC_UHF"] = null;
            d[@"FAC_VHF"] = null;
            d[@"IMAGE_MAP"] = null;
            d[@"JSTAR_AC Type"] = null;
            d[@"JSTAR_LOC"] = null;
            d[@"JSTAR_Notes"] = null;
            d[@"JSTAR_TACAN"] = null;
            d[@"JSTAR_UHF"] = null;
            d[@"JSTAR_VHF"] = null;
            d[@"Lead_CONF-LSR"] = null;
            d[@"Lead_IDM"] = null;
            d[@"Lead_LND"] = null;
            d[@"Lead_Mode 2/3"] = null;
            d[@"Lead_Name"] = null;
            d[@"Lead_TCN"] = null;
            d[@"Lead_TO"] = null;
            d[@"Loadout_AA"] = null;
            d[@"Loadout_AG"] = null;
            d[@"Loadout_ECM"] = null;
            d[@"Loadout_Tanks"] = null;
            d[@"mission"] = null;
            d[@"Package"] = null;
            // Package rows are numbered 0 through 4 for every column (acType, callSign, idm,
            // tacan, task, uhf, vhf), giving five rows. Every column must keep the same range so a
            // row index finds a value in each.
            d[@"Package_acType_0"] = null;
            d[@"Package_acType_1"] = null;
            d[@"Package_acType_2"] = null;
            d[@"Package_acType_3"] = null;
            d[@"Package_acType_4"] = null;
            d[@"Package_callSign_0"] = null;
            d[@"Package_callSign_1"] = null;
            d[@"Package_callSign_2"] = null;
            d[@"Package_callSign_3"] = null;
            d[@"Package_callSign_4"] = null;
            d[@"Package_idm_0"] = null;
            d[@"Package_idm_1"] = null;
            d[@"Package_idm_2"] = null;
            d[@"Package_idm_3"] = null;
            d[@"Package_idm_4"] = null;
            d[@"Package_tacan_0"] = null;
            d[@"Package_tacan_1"] = null;
            d[@"Package_tacan_2"] = null;
            d[@"Package_tacan_3"] = null;
            d[@"Package_tacan_4"] = null;
            d[@"Package_task_0"] = null;
            d[@"Package_task_1"] = null;
            d[@"Package_task_2"] = null;
            d[@"Package_task_3"] = null;
            d[@"Package_task_4"] = null;
            d[@"Package_uhf_0"] = null;
            d[@"Package_uhf_1"] = null;
            d[@"Package_uhf_2"] = null;
            d[@"Package_uhf_3"] = null;
            d[@"Package_uhf_4"] = null;
            d[@"Package_vhf_0"] = null;
            d[@"Package_vhf_1"] = null;
            d[@"Package_vhf_2"] = null;
            d[@"Package_vhf_3"] = null;
            d[@"Package_vhf_4"] = null;
            d[@"Squadron"] = null;
            // Steerpoint columns are numbered 1 through 16, unlike the zero-based package rows.
            // The keys are listed in string order, so 10 to 16 come before 2; the order of
            // insertion has no effect on lookup.
            d[@"STPT_Action_1"] = null;
            d[@"STPT_Action_10"] = null;
            d[@"STPT_Action_11"] = null;
            d[@"STPT_Action_12"] = null;
            d[@"STPT_Action_13"] = null;
            d[@"STPT_Action_14"] = null;
            d[@"STPT_Action_15"] = null;
            d[@"STPT_Action_16"] = null;
            d[@"STPT_Action_2"] = null;
            d[@"STPT_Action_3"] = null;
            d[@"STPT_Action_4"] = null;
            d[@"STPT_Action_5"] = null;
            d[@"STPT_Action_6"] = null;
            d[@"STPT_Action_7"] = null;
            d[@"STPT_Action_8"] = null;
            d[@"STPT_Action_9"] = null;
            d[@"STPT_Alt_1"] = null;
            d[@"STPT_Alt_10"] = null;
            d[@"STPT_Alt_11"] = null;
            d[@"STPT_Alt_12"] = null;
            d[@"STPT_Alt_13"] = null;
            d[@"STPT_Alt_14"] = null;
            d[@"STPT_Alt_15"] = null;
            d[@"STPT_Alt_16"] = null;
            d[@"STPT_Alt_2"] = null;
            d[@"STPT_Alt_3"] = null;
            d[@"STPT_Alt_4"] = null;
            d[@"STPT_Alt_5"] = null;
            d[@"STPT_Alt_6"] = null;
            d[@"STPT_Alt_7"] = null;
            d[@"STPT_Alt_8"] = null;
            d[@"STPT_Alt_9"] = null;
            d[@"STPT_Dist_1"] = null;
            d[@"STPT_Dist_10"] = null;
            d[@"STPT_Dist_11"] = null;
            d[@"STPT_Dist_12"] = null;
            d[@"STPT_Dist_13"] = null;
            d[@"STPT_Dist_14"] = null;
            d[@"STPT_Dist_15"] = null;
            d[@"STPT_Dist_16"] = null;
            d[@"STPT_Dist_2"] = null;
            d[@"STPT_Dist_3"] = null;
            d[@"STPT_Dist_4"] = null;
            d[@"STPT_Dist_5"] = null;
            d[@"STPT_Dist_6"] = null;
            d[@"STPT_Dist_7"] = null;
            d[@"STPT_Dist_8"] = null;
            d[@"STPT_Dist_9"] = null;
            d[@"STPT_Form_1"] = null;
            d[@"STPT_Form_10"] = null;
            d[@"STPT_Form_11"] = null;
            d[@"STPT_Form_12"] = null;
            d[@"STPT_Form_13"] = null;
            d[@"STPT_Form_14"] = null;
            d[@"STPT_Form_15"] = null;
            d[@"STPT_Form_16"] = null;
            d[@"STPT_Form_2"] = null;
            d[@"STPT_Form_3"] = null;
            d[@"STPT_Form_4"] = null;
            d[@"STPT_Form_5"] = null;
            d[@"STPT_Form_6"] = null;
            d[@"STPT_Form_7"] = null;
            d[@"STPT_Form_8"] = null;
            d[@"STPT_Form_9"] = null;
            d[@"STPT_HDG_1"] = null;
            d[@"STPT_HDG_10"] = null;
            d[@"STPT_HDG_11"] = null;
            d[@"STPT_HDG_12"] = null;
            d[@"STPT_HDG_13"] = null;
            d[@"STPT_HDG_14"] = null;
            d[@"STPT_HDG_15"] = null;
            d[@"STPT_HDG_16"] = null;
            d[@"STPT_HDG_2"] = null;
            d[@"STPT_HDG_3"] = null;
            d[@"STPT_HDG_4"] = null;
            d[@"STPT_HDG_5"] = null;
            d[@"STPT_HDG_6"] = null;
            d[@"STPT_HDG_7"] = null;
            d[@"STPT_HDG_8"] = null;
            d[@"STPT_HDG_9"] = null;
            d[@"STPT_Mach_1"] = null;
            d[@"STPT_Mach_10"] = null;
            d[@"STPT_Mach_11"] = null;
            d[@"STPT_Mach_12"] = null;
            d[@"STPT_Mach_13"] = null;
            d[@"STPT_Mach_14"] = null;
            d[@"STPT_Mach_15"] = null;
            d[@"STPT_Mach_16"] = null;
            d[@"STPT_Mach_2"] = null;
            d[@"STPT_Mach_3"] = null;
            d[@"STPT_Mach_4"] = null;
            d[@"STPT_Mach_5"] = null;
            d[@"STPT_Mach_6"] = null;
            d[@"STPT_Mach_7"] = null;
            d[@"STPT_Mach_8"] = null;
            d[@"STPT_Mach_9"] = null;
            d[@"STPT_MinFuel_1"] = null;
            d[@"STPT_MinFuel_10"] = null;
            d[@"STPT_MinFuel_11"] = null;
            d[@"STPT_MinFuel_12"] = null;
            d[@"STPT_MinFuel_13"] = null;
            d[@"STPT_MinFuel_14"] = null;
            d[@"STPT_MinFuel_15"] = null;
            d[@"STPT_MinFuel_16"] = null;
            d[@"STPT_MinFuel_2"] = null;
            d[@"STPT_MinFuel_3"] = null;
            d[@"STPT_MinFuel_4"] = null;
            d[@"STPT_MinFuel_5"] = null;
            d[@"STPT_MinFuel_6"] = null;
            d[@"STPT_MinFuel_7"] = null;
            d[@"STPT_MinFuel_8"] = null;
            d[@"STPT_MinFuel_9"] = null;
            d[@"STPT_TOS_1"] = null;
            d[@"STPT_TOS_10"] = null;
            d[@"STPT_TOS_11"] = null;
            d[@"STPT_TOS_12"] = null;
            d[@"STPT_TOS_13"] = null;
            d[@"STPT_TOS_14"] = null;
            d[@"STPT_TOS_15"] = null;
            d[@"STPT_TOS_16"] = null;
            d[@"STPT_TOS_2"] = null;
            d[@"STPT_TOS_3"] = null;
            d[@"STPT_TOS_4"] = null;
            d[@"STPT_TOS_5"] = null;
            d[@"STPT_TOS_6"] = null;
            d[@"STPT_TOS_7"] = null;
            d[@"STPT_TOS_8"] = null;
            d[@"STPT_TOS_9"] = null;
            d[@"takeoff"] = null;
            d[@"Tanker1_AC Type"] = null;
            d[@"Tanker1_LOC"] = null;
            d[@"Tanker1_Notes"] = null;
            d[@"Tanker1_TACAN"] = null;
            d[@"Tanker1_UHF"] = null;
            d[@"Tanker1_VHF"] = null;
            d[@"Tanker2_AC Type"] = null;
            d[@"Tanker2_LOC"] = null;
            d[@"Tanker2_Notes"] = null;
            d[@"Tanker2_TACAN"] = null;
            d[@"Tanker2_UHF"] = null;
            d[@"Tanker2_VHF"] = null;
            d[@"task"] = null;
            d[@"tot"] = null;
            d[@"totalFuel"] = null;
            // UHF presets cover channels 2 through 20 for both the com and freq keys; there is no
            // key for channel 1. The com and freq lists must stay paired so each channel has both
            // a name and a frequency.
            d[@"uhf_com10"] = null;
            d[@"uhf_com11"] = null;
            d[@"uhf_com12"] = null;
            d[@"uhf_com13"] = null;
            d[@"uhf_com14"] = null;
            d[@"uhf_com15"] = null;
            d[@"uhf_com16"] = null;
            d[@"uhf_com17"] = null;
            d[@"uhf_com18"] = null;
            d[@"uhf_com19"] = null;
            d[@"uhf_com2"] = null;
            d[@"uhf_com20"] = null;
            d[@"uhf_com3"] = null;
            d[@"uhf_com4"] = null;
            d[@"uhf_com5"] = null;
            d[@"uhf_com6"] = null;
            d[@"uhf_com7"] = null;
            d[@"uhf_com8"] = null;
            d[@"uhf_com9"] = null;
            d[@"uhf_freq10"] = null;
            d[@"uhf_freq11"] = null;
            d[@"uhf_freq12"] = null;
            d[@"uhf_freq13"] = null;
            d[@"uhf_freq14"] = null;
            d[@"uhf_freq15"] = null;
            d[@"uhf_freq16"] = null;
            d[@"uhf_freq17"] = null;
            d[@"uhf_freq18"] = null;
            d[@"uhf_freq19"] = null;
            d[@"uhf_freq2"] = null;
            d[@"uhf_freq20"] = null;
            d[@"uhf_freq3"] = null;
            d[@"uhf_freq4"] = null;
            d[@"uhf_freq5"] = null;
            d[@"uhf_freq6"] = null;
            d[@"uhf_freq7"] = null;
            d[@"uhf_freq8"] = null;
            d[@"uhf_freq9"] = null;
            // VHF presets exist only for channels 2, 3, 7, 10, 13 and 15 through 20, and the com
            // and freq lists use the same set. A channel outside that set has no key here.
            d[@"vhf_com10"] = null;
            d[@"vhf_com13"] = null;
            d[@"vhf_com15"] = null;
            d[@"vhf_com16"] = null;
            d[@"vhf_com17"] = null;
            d[@"vhf_com18"] = null;
            d[@"vhf_com19"] = null;
            d[@"vhf_com2"] = null;
            d[@"vhf_com20"] = null;
            d[@"vhf_com3"] = null;
            d[@"vhf_com7"] = null;
            d[@"vhf_freq10"] = null;
            d[@"vhf_freq13"] = null;
            d[@"vhf_freq15"] = null;
            d[@"vhf_freq16"] = null;
            d[@"vhf_freq17"] = null;
            d[@"vhf_freq18"] = null;
            d[@"vhf_freq19"] = null;
            d[@"vhf_freq2"] = null;
            d[@"vhf_freq20"] = null;
            d[@"vhf_freq3"] = null;
            d[@"vhf_freq7"] = null;
            d[@"Wing_CONF-LSR"] = null;
            d[@"Wing_IDM"] = null;
            d[@"Wing_LND"] = null;
            d[@"Wing_Mode 2/3"] = null;
            d[@"Wing_Name"] = null;
            d[@"Wing_TCN"] = null;
            d[@"Wing_TO"] = null;
            d[@"Wing2_CONF-LSR"] = null;
            d[@"Wing2_IDM"] = null;
            d[@"Wing2_LND"] = null;
            d[@"Wing2_Mode 2/3"] = null;
            d[@"Wing2_Name"] = null;
            d[@"Wing2_TCN"] = null;
            d[@"Wing2_TO"] = null;
            return d;
        }
    }
}
