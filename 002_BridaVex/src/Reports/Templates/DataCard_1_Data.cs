using System.Collections.Generic;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// PDF-friendly data card:
    /// Packages (5 slots) and Flight Data (24 slots).
    /// Values are stored as string | null (no PdfString).
    /// </summary>
    public static class DataCard_1_Data
    {
        /// <summary>
        /// Returns a new dictionary on every call, so a caller can fill or change its copy without
        /// touching any other caller's. Every card field starts as null, meaning "not filled".
        /// Readers must therefore handle a null value for any key.
        /// </summary>
        public static Dictionary<string, object> Build()
        {
            // Keys use the default ordinal, case-sensitive comparer. Each key must match the
            // card's field names and the keys in DataCard_1_TokenFormatMapGenerated.Map character
            // for character, including the hyphen in "CONF-LSR".
            var d = new Dictionary<string, object>();

            // Packages
            d["Package_callSign_0"] = null; d["Package_acType_0"] = null; d["Package_tacan_0"] = null; d["Package_task_0"] = null; d["Package_idm_0"] = null; d["Package_uhf_0"] = null; d["Package_vhf_0"] = null;
            // The five package rows are numbered from 0 to 4, while the waypoint rows below are
            // numbered from 1 to 24. Code that builds these keys from a loop index needs a
            // different offset for each group.
            d["Package_callSign_1"] = null; d["Package_acType_1"] = null; d["Package_tacan_1"] = null; d["Package_task_1"] = null; d["Package_idm_1"] = null; d["Package_uhf_1"] = null; d["Package_vhf_1"] = null;
            d["Package_callSign_2"] = null; d["Package_acType_2"] = null; d["Package_tacan_2"] = null; d["Package_task_2"] = null; d["Package_idm_2"] = null; d["Package_uhf_2"] = null; d["Package_vhf_2"] = null;
            d["Package_callSign_3"] = null; d["Package_acType_3"] = null; d["Package_tacan_3"] = null; d["Package_task_3"] = null; d["Package_idm_3"] = null; d["Package_uhf_3"] = null; d["Package_vhf_3"] = null;
            d["Package_callSign_4"] = null; d["Package_acType_4"] = null; d["Package_tacan_4"] = null; d["Package_task_4"] = null; d["Package_idm_4"] = null; d["Package_uhf_4"] = null; d["Package_vhf_4"] = null;

            // Flight Data
            d["ATIS"] = null;

            // TO/APR/LND
            d["DEP_Airbase"] = null; d["DEP_RWY"] = null; d["DEP_TCN"] = null; d["DEP_ILS"] = null; d["DEP_GND"] = null; d["DEP_APR"] = null; d["DEP_Elv"] = null;
            // The DEP, ALTN and APR rows share one column set (Airbase, RWY, TCN, ILS, GND, APR,
            // Elv). Only the prefix changes, so a column added to one row should be added to all
            // three.
            d["ALTN_Airbase"] = null; d["ALTN_RWY"] = null; d["ALTN_TCN"] = null; d["ALTN_ILS"] = null; d["ALTN_GND"] = null; d["ALTN_APR"] = null; d["ALTN_Elv"] = null;
            d["APR_Airbase"] = null; d["APR_RWY"] = null; d["APR_TCN"] = null; d["APR_ILS"] = null; d["APR_GND"] = null; d["APR_APR"] = null; d["APR_Elv"] = null;

            // Flight & Divisions
            d["Lead_Name"] = null; d["Lead_IDM"] = null; d["Lead_TO"] = null; d["Lead_LND"] = null; d["Lead_TCN"] = null; d["Lead_Mode23"] = null; d["Lead_CONF-LSR"] = null;
            // The four flight members (Lead, Wing, Element, Wing2) share one column set with seven
            // fields each, for 28 keys in total.
            d["Wing_Name"] = null; d["Wing_IDM"] = null; d["Wing_TO"] = null; d["Wing_LND"] = null; d["Wing_TCN"] = null; d["Wing_Mode23"] = null; d["Wing_CONF-LSR"] = null;
            d["Element_Name"] = null; d["Element_IDM"] = null; d["Element_TO"] = null; d["Element_LND"] = null; d["Element_TCN"] = null; d["Element_Mode23"] = null; d["Element_CONF-LSR"] = null;
            d["Wing2_Name"] = null; d["Wing2_IDM"] = null; d["Wing2_TO"] = null; d["Wing2_LND"] = null; d["Wing2_TCN"] = null; d["Wing2_Mode23"] = null; d["Wing2_CONF-LSR"] = null;

            // Waypoints 1–24
            d["STPT_Form_1"] = null; d["STPT_Action_1"] = null; d["STPT_Dist_1"] = null; d["STPT_Alt_1"] = null; d["STPT_HDG_1"] = null; d["STPT_Mach_1"] = null; d["STPT_TOS_1"] = null; d["STPT_MinFuel_1"] = null;
            // Each waypoint row has eight fields, so 24 rows give 192 keys. With the 35 package
            // keys, ATIS, the 21 airfield keys and the 28 member keys, Build returns 277 entries.
            d["STPT_Form_2"] = null; d["STPT_Action_2"] = null; d["STPT_Dist_2"] = null; d["STPT_Alt_2"] = null; d["STPT_HDG_2"] = null; d["STPT_Mach_2"] = null; d["STPT_TOS_2"] = null; d["STPT_MinFuel_2"] = null;
            d["STPT_Form_3"] = null; d["STPT_Action_3"] = null; d["STPT_Dist_3"] = null; d["STPT_Alt_3"] = null; d["STPT_HDG_3"] = null; d["STPT_Mach_3"] = null; d["STPT_TOS_3"] = null; d["STPT_MinFuel_3"] = null;
            d["STPT_Form_4"] = null; d["STPT_Action_4"] = null; d["STPT_Dist_4"] = null; d["STPT_Alt_4"] = null; d["STPT_HDG_4"] = null; d["STPT_Mach_4"] = null; d["STPT_TOS_4"] = null; d["STPT_MinFuel_4"] = null;
            d["STPT_Form_5"] = null; d["STPT_Action_5"] = null; d["STPT_Dist_5"] = null; d["STPT_Alt_5"] = null; d["STPT_HDG_5"] = null; d["STPT_Mach_5"] = null; d["STPT_TOS_5"] = null; d["STPT_MinFuel_5"] = null;
            d["STPT_Form_6"] = null; d["STPT_Action_6"] = null; d["STPT_Dist_6"] = null; d["STPT_Alt_6"] = null; d["STPT_HDG_6"] = null; d["STPT_Mach_6"] = null; d["STPT_TOS_6"] = null; d["STPT_MinFuel_6"] = null;
            d["STPT_Form_7"] = null; d["STPT_Action_7"] = null; d["STPT_Dist_7"] = null; d["STPT_Alt_7"] = null; d["STPT_HDG_7"] = null; d["STPT_Mach_7"] = null; d["STPT_TOS_7"] = null; d["STPT_MinFuel_7"] = null;
            d["STPT_Form_8"] = null; d["STPT_Action_8"] = null; d["STPT_Dist_8"] = null; d["STPT_Alt_8"] = null; d["STPT_HDG_8"] = null; d["STPT_Mach_8"] = null; d["STPT_TOS_8"] = null; d["STPT_MinFuel_8"] = null;
            d["STPT_Form_9"] = null; d["STPT_Action_9"] = null; d["STPT_Dist_9"] = null; d["STPT_Alt_9"] = null; d["STPT_HDG_9"] = null; d["STPT_Mach_9"] = null; d["STPT_TOS_9"] = null; d["STPT_MinFuel_9"] = null;
            d["STPT_Form_10"] = null; d["STPT_Action_10"] = null; d["STPT_Dist_10"] = null; d["STPT_Alt_10"] = null; d["STPT_HDG_10"] = null; d["STPT_Mach_10"] = null; d["STPT_TOS_10"] = null; d["STPT_MinFuel_10"] = null;
            d["STPT_Form_11"] = null; d["STPT_Action_11"] = null; d["STPT_Dist_11"] = null; d["STPT_Alt_11"] = null; d["STPT_HDG_11"] = null; d["STPT_Mach_11"] = null; d["STPT_TOS_11"] = null; d["STPT_MinFuel_11"] = null;
            d["STPT_Form_12"] = null; d["STPT_Action_12"] = null; d["STPT_Dist_12"] = null; d["STPT_Alt_12"] = null; d["STPT_HDG_12"] = null; d["STPT_Mach_12"] = null; d["STPT_TOS_12"] = null; d["STPT_MinFuel_12"] = null;
            d["STPT_Form_13"] = null; d["STPT_Action_13"] = null; d["STPT_Dist_13"] = null; d["STPT_Alt_13"] = null; d["STPT_HDG_13"] = null; d["STPT_Mach_13"] = null; d["STPT_TOS_13"] = null; d["STPT_MinFuel_13"] = null;
            d["STPT_Form_14"] = null; d["STPT_Action_14"] = null; d["STPT_Dist_14"] = null; d["STPT_Alt_14"] = null; d["STPT_HDG_14"] = null; d["STPT_Mach_14"] = null; d["STPT_TOS_14"] = null; d["STPT_MinFuel_14"] = null;
            d["STPT_Form_15"] = null; d["STPT_Action_15"] = null; d["STPT_Dist_15"] = null; d["STPT_Alt_15"] = null; d["STPT_HDG_15"] = null; d["STPT_Mach_15"] = null; d["STPT_TOS_15"] = null; d["STPT_MinFuel_15"] = null;
            d["STPT_Form_16"] = null; d["STPT_Action_16"] = null; d["STPT_Dist_16"] = null; d["STPT_Alt_16"] = null; d["STPT_HDG_16"] = null; d["STPT_Mach_16"] = null; d["STPT_TOS_16"] = null; d["STPT_MinFuel_16"] = null;
            d["STPT_Form_17"] = null; d["STPT_Action_17"] = null; d["STPT_Dist_17"] = null; d["STPT_Alt_17"] = null; d["STPT_HDG_17"] = null; d["STPT_Mach_17"] = null; d["STPT_TOS_17"] = null; d["STPT_MinFuel_17"] = null;
            d["STPT_Form_18"] = null; d["STPT_Action_18"] = null; d["STPT_Dist_18"] = null; d["STPT_Alt_18"] = null; d["STPT_HDG_18"] = null; d["STPT_Mach_18"] = null; d["STPT_TOS_18"] = null; d["STPT_MinFuel_18"] = null;
            d["STPT_Form_19"] = null; d["STPT_Action_19"] = null; d["STPT_Dist_19"] = null; d["STPT_Alt_19"] = null; d["STPT_HDG_19"] = null; d["STPT_Mach_19"] = null; d["STPT_TOS_19"] = null; d["STPT_MinFuel_19"] = null;
            d["STPT_Form_20"] = null; d["STPT_Action_20"] = null; d["STPT_Dist_20"] = null; d["STPT_Alt_20"] = null; d["STPT_HDG_20"] = null; d["STPT_Mach_20"] = null; d["STPT_TOS_20"] = null; d["STPT_MinFuel_20"] = null;
            d["STPT_Form_21"] = null; d["STPT_Action_21"] = null; d["STPT_Dist_21"] = null; d["STPT_Alt_21"] = null; d["STPT_HDG_21"] = null; d["STPT_Mach_21"] = null; d["STPT_TOS_21"] = null; d["STPT_MinFuel_21"] = null;
            d["STPT_Form_22"] = null; d["STPT_Action_22"] = null; d["STPT_Dist_22"] = null; d["STPT_Alt_22"] = null; d["STPT_HDG_22"] = null; d["STPT_Mach_22"] = null; d["STPT_TOS_22"] = null; d["STPT_MinFuel_22"] = null;
            d["STPT_Form_23"] = null; d["STPT_Action_23"] = null; d["STPT_Dist_23"] = null; d["STPT_Alt_23"] = null; d["STPT_HDG_23"] = null; d["STPT_Mach_23"] = null; d["STPT_TOS_23"] = null; d["STPT_MinFuel_23"] = null;
            d["STPT_Form_24"] = null; d["STPT_Action_24"] = null; d["STPT_Dist_24"] = null; d["STPT_Alt_24"] = null; d["STPT_HDG_24"] = null; d["STPT_Mach_24"] = null; d["STPT_TOS_24"] = null; d["STPT_MinFuel_24"] = null;

            // The indexer assignments above overwrite silently, so a repeated key would leave one
            // entry rather than throw. A typo in a key would add a stray entry and leave the
            // intended field missing.
            return d;
        }
    }
}
