using System.Collections.Generic;
using BridaVex.setup;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Builds the cell values and the optional cell background colours for one data card layout.
    /// Every key written here is a cell name on that card, so renaming a key means renaming the
    /// matching cell.
    /// </summary>
    public static class DataCard_1
    {
        /// <summary>
        /// Bouwt de CelField-waarden en (optioneel) hun achtergrondkleuren voor Datacard_1.
        /// </summary>
        public static (Dictionary<string, object> text, Dictionary<string, string> bg) Build()
        {
            // The whole card is read from this one snapshot. Flights, airbases and steerpoints are
            // read from it without a null check, so the card data must be loaded before Build is
            // called.
            var dc = Globals.DataCard;
            // The briefing is used only for PlayerSlot, which picks the flight member row to
            // highlight. It is read without a null check, so a briefing must exist when Build
            // runs.
            var brf = Globals.Briefing;

            // ---------- Tekst-waarden ----------
            var text = new Dictionary<string, object>
            {
                // ATIS
                ["ATIS"] =null,

                // LEAD
                ["Lead_CONF-LSR"] = dc.Flights.Lead_1.Laser,
                ["Lead_IDM"] = dc.Flights.Lead_1.Idm,
                ["Lead_LND"] = dc.Flights.Lead_1.Lnd,
                ["Lead_Mode23"] = dc.Flights.Lead_1.Mode23,
                ["Lead_Name"] = dc.Flights.Lead_1.Name,
                ["Lead_TCN"] = dc.Flights.Lead_1.Tacan,
                ["Lead_TO"] = dc.Flights.Lead_1.To,

                // WING
                ["Wing_CONF-LSR"] = dc.Flights.Wing_2.Laser,
                ["Wing_IDM"] = dc.Flights.Wing_2.Idm,
                ["Wing_LND"] = dc.Flights.Wing_2.Lnd,
                ["Wing_Mode23"] = dc.Flights.Wing_2.Mode23,
                ["Wing_Name"] = dc.Flights.Wing_2.Name,
                ["Wing_TCN"] = dc.Flights.Wing_2.Tacan,
                ["Wing_TO"] = dc.Flights.Wing_2.To,

                // ELEMENT
                ["Element_CONF-LSR"] = dc.Flights.Element_3.Laser,
                ["Element_IDM"] = dc.Flights.Element_3.Idm,
                ["Element_LND"] = dc.Flights.Element_3.Lnd,
                ["Element_Mode23"] = dc.Flights.Element_3.Mode23,
                ["Element_Name"] = dc.Flights.Element_3.Name,
                ["Element_TCN"] = dc.Flights.Element_3.Tacan,
                ["Element_TO"] = dc.Flights.Element_3.To,

                // WING-2
                ["Wing2_CONF-LSR"] = dc.Flights.Wing_4.Laser,
                ["Wing2_IDM"] = dc.Flights.Wing_4.Idm,
                ["Wing2_LND"] = dc.Flights.Wing_4.Lnd,
                ["Wing2_Mode23"] = dc.Flights.Wing_4.Mode23,
                ["Wing2_Name"] = dc.Flights.Wing_4.Name,
                ["Wing2_TCN"] = dc.Flights.Wing_4.Tacan,
                ["Wing2_TO"] = dc.Flights.Wing_4.To,

                // ALTERNATE
                ["ALTN_Airbase"] = dc.AirBasePanel?.ALTN?.Name,
                ["ALTN_APR"] = dc.AirBasePanel?.ALTN?.Apr,
                ["ALTN_Elv"] = dc.AirBasePanel?.ALTN?.Elv,
                ["ALTN_GND"] = dc.AirBasePanel?.ALTN?.Gnd,
                ["ALTN_ILS"] = dc.AirBasePanel?.ALTN?.Ils,
                ["ALTN_RWY"] = dc.AirBasePanel?.ALTN?.Rwy,
                ["ALTN_TCN"] = dc.AirBasePanel?.ALTN?.Tacan,
                
                // ARR
                ["APR_Airbase"] = dc.AirBasePanel?.ARR?.Name,
                ["APR_APR"] = dc.AirBasePanel?.ARR?.Apr,
                ["APR_Elv"] = dc.AirBasePanel?.ARR?.Elv,
                ["APR_GND"] = dc.AirBasePanel?.ARR?.Gnd,
                ["APR_ILS"] = dc.AirBasePanel?.ARR?.Ils,
                ["APR_RWY"] = dc.AirBasePanel?.ARR?.Rwy,
                ["APR_TCN"] = dc.AirBasePanel?.ARR?.Tacan,
                
                // DEP
                ["DEP_Airbase"] = dc.AirBasePanel?.DEP?.Name,
                ["DEP_APR"] = dc.AirBasePanel?.DEP?.Apr,
                ["DEP_Elv"] = dc.AirBasePanel?.DEP?.Elv,
                ["DEP_GND"] = dc.AirBasePanel?.DEP?.Gnd,
                ["DEP_ILS"] = dc.AirBasePanel?.DEP?.Ils,
                ["DEP_RWY"] = dc.AirBasePanel?.DEP?.Rwy,
                ["DEP_TCN"] = dc.AirBasePanel?.DEP?.Tacan,
                

                // PACKAGE
                ["Package_acType_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].AcType : (string)null,
                ["Package_acType_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].AcType : (string)null,
                ["Package_acType_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].AcType : (string)null,
                ["Package_acType_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].AcType : (string)null,
                ["Package_acType_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].AcType : (string)null,

                ["Package_callSign_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].CallSign : (string)null,
                ["Package_callSign_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].CallSign : (string)null,
                ["Package_callSign_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].CallSign : (string)null,
                ["Package_callSign_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].CallSign : (string)null,
                ["Package_callSign_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].CallSign : (string)null,

                ["Package_idm_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].IDM : (string)null,
                ["Package_idm_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].IDM : (string)null,
                ["Package_idm_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].IDM : (string)null,
                ["Package_idm_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].IDM : (string)null,
                ["Package_idm_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].IDM : (string)null,

                ["Package_tacan_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].Tacan : (string)null,
                ["Package_tacan_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].Tacan : (string)null,
                ["Package_tacan_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].Tacan : (string)null,
                ["Package_tacan_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].Tacan : (string)null,
                ["Package_tacan_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].Tacan : (string)null,

                ["Package_task_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].Task : (string)null,
                ["Package_task_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].Task : (string)null,
                ["Package_task_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].Task : (string)null,
                ["Package_task_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].Task : (string)null,
                ["Package_task_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].Task : (string)null,

                ["Package_uhf_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].Uhf : (string)null,
                ["Package_uhf_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].Uhf : (string)null,
                ["Package_uhf_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].Uhf : (string)null,
                ["Package_uhf_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].Uhf : (string)null,
                ["Package_uhf_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].Uhf : (string)null,

                ["Package_vhf_0"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 1) ? dc.Packages[0].Vhf : (string)null,
                ["Package_vhf_1"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 2) ? dc.Packages[1].Vhf : (string)null,
                ["Package_vhf_2"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 3) ? dc.Packages[2].Vhf : (string)null,
                ["Package_vhf_3"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 4) ? dc.Packages[3].Vhf : (string)null,
                ["Package_vhf_4"] = (dc != null && dc.Packages != null && dc.Packages.Count >= 5) ? dc.Packages[4].Vhf : (string)null,

                // STP
                ["STPT_Action_1"] = dc.Steerpoints[0].Action,
                ["STPT_Alt_1"] = dc.Steerpoints[0].Alt,
                ["STPT_Dist_1"] = dc.Steerpoints[0].Dist,
                ["STPT_Form_1"] = dc.Steerpoints[0].Formation,
                ["STPT_HDG_1"] = dc.Steerpoints[0].HDG,
                ["STPT_Mach_1"] = dc.Steerpoints[0].MachGS,
                ["STPT_MinFuel_1"] = dc.Steerpoints[0].MinFuel,
                ["STPT_TOS_1"] = dc.Steerpoints[0].TOS,

                ["STPT_Action_2"] = dc.Steerpoints[1].Action,
                ["STPT_Alt_2"] = dc.Steerpoints[1].Alt,
                ["STPT_Dist_2"] = dc.Steerpoints[1].Dist,
                ["STPT_Form_2"] = dc.Steerpoints[1].Formation,
                ["STPT_HDG_2"] = dc.Steerpoints[1].HDG,
                ["STPT_Mach_2"] = dc.Steerpoints[1].MachGS,
                ["STPT_MinFuel_2"] = dc.Steerpoints[1].MinFuel,
                ["STPT_TOS_2"] = dc.Steerpoints[1].TOS,

                ["STPT_Action_3"] = dc.Steerpoints[2].Action,
                ["STPT_Alt_3"] = dc.Steerpoints[2].Alt,
                ["STPT_Dist_3"] = dc.Steerpoints[2].Dist,
                ["STPT_Form_3"] = dc.Steerpoints[2].Formation,
                ["STPT_HDG_3"] = dc.Steerpoints[2].HDG,
                ["STPT_Mach_3"] = dc.Steerpoints[2].MachGS,
                ["STPT_MinFuel_3"] = dc.Steerpoints[2].MinFuel,
                ["STPT_TOS_3"] = dc.Steerpoints[2].TOS,

                ["STPT_Action_4"] = dc.Steerpoints[3].Action,
                ["STPT_Alt_4"] = dc.Steerpoints[3].Alt,
                ["STPT_Dist_4"] = dc.Steerpoints[3].Dist,
                ["STPT_Form_4"] = dc.Steerpoints[3].Formation,
                ["STPT_HDG_4"] = dc.Steerpoints[3].HDG,
                ["STPT_Mach_4"] = dc.Steerpoints[3].MachGS,
                ["STPT_MinFuel_4"] = dc.Steerpoints[3].MinFuel,
                ["STPT_TOS_4"] = dc.Steerpoints[3].TOS,

                ["STPT_Action_5"] = dc.Steerpoints[4].Action,
                ["STPT_Alt_5"] = dc.Steerpoints[4].Alt,
                ["STPT_Dist_5"] = dc.Steerpoints[4].Dist,
                ["STPT_Form_5"] = dc.Steerpoints[4].Formation,
                ["STPT_HDG_5"] = dc.Steerpoints[4].HDG,
                ["STPT_Mach_5"] = dc.Steerpoints[4].MachGS,
                ["STPT_MinFuel_5"] = dc.Steerpoints[4].MinFuel,
                ["STPT_TOS_5"] = dc.Steerpoints[4].TOS,

                ["STPT_Action_6"] = dc.Steerpoints[5].Action,
                ["STPT_Alt_6"] = dc.Steerpoints[5].Alt,
                ["STPT_Dist_6"] = dc.Steerpoints[5].Dist,
                ["STPT_Form_6"] = dc.Steerpoints[5].Formation,
                ["STPT_HDG_6"] = dc.Steerpoints[5].HDG,
                ["STPT_Mach_6"] = dc.Steerpoints[5].MachGS,
                ["STPT_MinFuel_6"] = dc.Steerpoints[5].MinFuel,
                ["STPT_TOS_6"] = dc.Steerpoints[5].TOS,

                ["STPT_Action_7"] = dc.Steerpoints[6].Action,
                ["STPT_Alt_7"] = dc.Steerpoints[6].Alt,
                ["STPT_Dist_7"] = dc.Steerpoints[6].Dist,
                ["STPT_Form_7"] = dc.Steerpoints[6].Formation,
                ["STPT_HDG_7"] = dc.Steerpoints[6].HDG,
                ["STPT_Mach_7"] = dc.Steerpoints[6].MachGS,
                ["STPT_MinFuel_7"] = dc.Steerpoints[6].MinFuel,
                ["STPT_TOS_7"] = dc.Steerpoints[6].TOS,

                ["STPT_Action_8"] = dc.Steerpoints[7].Action,
                ["STPT_Alt_8"] = dc.Steerpoints[7].Alt,
                ["STPT_Dist_8"] = dc.Steerpoints[7].Dist,
                ["STPT_Form_8"] = dc.Steerpoints[7].Formation,
                ["STPT_HDG_8"] = dc.Steerpoints[7].HDG,
                ["STPT_Mach_8"] = dc.Steerpoints[7].MachGS,
                ["STPT_MinFuel_8"] = dc.Steerpoints[7].MinFuel,
                ["STPT_TOS_8"] = dc.Steerpoints[7].TOS,

                ["STPT_Action_9"] = dc.Steerpoints[8].Action,
                ["STPT_Alt_9"] = dc.Steerpoints[8].Alt,
                ["STPT_Dist_9"] = dc.Steerpoints[8].Dist,
                ["STPT_Form_9"] = dc.Steerpoints[8].Formation,
                ["STPT_HDG_9"] = dc.Steerpoints[8].HDG,
                ["STPT_Mach_9"] = dc.Steerpoints[8].MachGS,
                ["STPT_MinFuel_9"] = dc.Steerpoints[8].MinFuel,
                ["STPT_TOS_9"] = dc.Steerpoints[8].TOS,

                ["STPT_Action_10"] = dc.Steerpoints[9].Action,
                ["STPT_Alt_10"] = dc.Steerpoints[9].Alt,
                ["STPT_Dist_10"] = dc.Steerpoints[9].Dist,
                ["STPT_Form_10"] = dc.Steerpoints[9].Formation,
                ["STPT_HDG_10"] = dc.Steerpoints[9].HDG,
                ["STPT_Mach_10"] = dc.Steerpoints[9].MachGS,
                ["STPT_MinFuel_10"] = dc.Steerpoints[9].MinFuel,
                ["STPT_TOS_10"] = dc.Steerpoints[9].TOS,

                ["STPT_Action_11"] = dc.Steerpoints[10].Action,
                ["STPT_Alt_11"] = dc.Steerpoints[10].Alt,
                ["STPT_Dist_11"] = dc.Steerpoints[10].Dist,
                ["STPT_Form_11"] = dc.Steerpoints[10].Formation,
                ["STPT_HDG_11"] = dc.Steerpoints[10].HDG,
                ["STPT_Mach_11"] = dc.Steerpoints[10].MachGS,
                ["STPT_MinFuel_11"] = dc.Steerpoints[10].MinFuel,
                ["STPT_TOS_11"] = dc.Steerpoints[10].TOS,

                ["STPT_Action_12"] = dc.Steerpoints[11].Action,
                ["STPT_Alt_12"] = dc.Steerpoints[11].Alt,
                ["STPT_Dist_12"] = dc.Steerpoints[11].Dist,
                ["STPT_Form_12"] = dc.Steerpoints[11].Formation,
                ["STPT_HDG_12"] = dc.Steerpoints[11].HDG,
                ["STPT_Mach_12"] = dc.Steerpoints[11].MachGS,
                ["STPT_MinFuel_12"] = dc.Steerpoints[11].MinFuel,
                ["STPT_TOS_12"] = dc.Steerpoints[11].TOS,

                ["STPT_Action_13"] = dc.Steerpoints[12].Action,
                ["STPT_Alt_13"] = dc.Steerpoints[12].Alt,
                ["STPT_Dist_13"] = dc.Steerpoints[12].Dist,
                ["STPT_Form_13"] = dc.Steerpoints[12].Formation,
                ["STPT_HDG_13"] = dc.Steerpoints[12].HDG,
                ["STPT_Mach_13"] = dc.Steerpoints[12].MachGS,
                ["STPT_MinFuel_13"] = dc.Steerpoints[12].MinFuel,
                ["STPT_TOS_13"] = dc.Steerpoints[12].TOS,

                ["STPT_Action_14"] = dc.Steerpoints[13].Action,
                ["STPT_Alt_14"] = dc.Steerpoints[13].Alt,
                ["STPT_Dist_14"] = dc.Steerpoints[13].Dist,
                ["STPT_Form_14"] = dc.Steerpoints[13].Formation,
                ["STPT_HDG_14"] = dc.Steerpoints[13].HDG,
                ["STPT_Mach_14"] = dc.Steerpoints[13].MachGS,
                ["STPT_MinFuel_14"] = dc.Steerpoints[13].MinFuel,
                ["STPT_TOS_14"] = dc.Steerpoints[13].TOS,

                ["STPT_Action_15"] = dc.Steerpoints[14].Action,
                ["STPT_Alt_15"] = dc.Steerpoints[14].Alt,
                ["STPT_Dist_15"] = dc.Steerpoints[14].Dist,
                ["STPT_Form_15"] = dc.Steerpoints[14].Formation,
                ["STPT_HDG_15"] = dc.Steerpoints[14].HDG,
                ["STPT_Mach_15"] = dc.Steerpoints[14].MachGS,
                ["STPT_MinFuel_15"] = dc.Steerpoints[14].MinFuel,
                ["STPT_TOS_15"] = dc.Steerpoints[14].TOS,

                ["STPT_Action_16"] = dc.Steerpoints[15].Action,
                ["STPT_Alt_16"] = dc.Steerpoints[15].Alt,
                ["STPT_Dist_16"] = dc.Steerpoints[15].Dist,
                ["STPT_Form_16"] = dc.Steerpoints[15].Formation,
                ["STPT_HDG_16"] = dc.Steerpoints[15].HDG,
                ["STPT_Mach_16"] = dc.Steerpoints[15].MachGS,
                ["STPT_MinFuel_16"] = dc.Steerpoints[15].MinFuel,
                ["STPT_TOS_16"] = dc.Steerpoints[15].TOS,

                ["STPT_Action_17"] = dc.Steerpoints[16].Action,
                ["STPT_Alt_17"] = dc.Steerpoints[16].Alt,
                ["STPT_Dist_17"] = dc.Steerpoints[16].Dist,
                ["STPT_Form_17"] = dc.Steerpoints[16].Formation,
                ["STPT_HDG_17"] = dc.Steerpoints[16].HDG,
                ["STPT_Mach_17"] = dc.Steerpoints[16].MachGS,
                ["STPT_MinFuel_17"] = dc.Steerpoints[16].MinFuel,
                ["STPT_TOS_17"] = dc.Steerpoints[16].TOS,

                ["STPT_Action_18"] = dc.Steerpoints[17].Action,
                ["STPT_Alt_18"] = dc.Steerpoints[17].Alt,
                ["STPT_Dist_18"] = dc.Steerpoints[17].Dist,
                ["STPT_Form_18"] = dc.Steerpoints[17].Formation,
                ["STPT_HDG_18"] = dc.Steerpoints[17].HDG,
                ["STPT_Mach_18"] = dc.Steerpoints[17].MachGS,
                ["STPT_MinFuel_18"] = dc.Steerpoints[17].MinFuel,
                ["STPT_TOS_18"] = dc.Steerpoints[17].TOS,

                ["STPT_Action_19"] = dc.Steerpoints[18].Action,
                ["STPT_Alt_19"] = dc.Steerpoints[18].Alt,
                ["STPT_Dist_19"] = dc.Steerpoints[18].Dist,
                ["STPT_Form_19"] = dc.Steerpoints[18].Formation,
                ["STPT_HDG_19"] = dc.Steerpoints[18].HDG,
                ["STPT_Mach_19"] = dc.Steerpoints[18].MachGS,
                ["STPT_MinFuel_19"] = dc.Steerpoints[18].MinFuel,
                ["STPT_TOS_19"] = dc.Steerpoints[18].TOS,

                ["STPT_Action_20"] = dc.Steerpoints[19].Action,
                ["STPT_Alt_20"] = dc.Steerpoints[19].Alt,
                ["STPT_Dist_20"] = dc.Steerpoints[19].Dist,
                ["STPT_Form_20"] = dc.Steerpoints[19].Formation,
                ["STPT_HDG_20"] = dc.Steerpoints[19].HDG,
                ["STPT_Mach_20"] = dc.Steerpoints[19].MachGS,
                ["STPT_MinFuel_20"] = dc.Steerpoints[19].MinFuel,
                ["STPT_TOS_20"] = dc.Steerpoints[19].TOS,

                ["STPT_Action_21"] = dc.Steerpoints[20].Action,
                ["STPT_Alt_21"] = dc.Steerpoints[20].Alt,
                ["STPT_Dist_21"] = dc.Steerpoints[20].Dist,
                ["STPT_Form_21"] = dc.Steerpoints[20].Formation,
                ["STPT_HDG_21"] = dc.Steerpoints[20].HDG,
                ["STPT_Mach_21"] = dc.Steerpoints[20].MachGS,
                ["STPT_MinFuel_21"] = dc.Steerpoints[20].MinFuel,
                ["STPT_TOS_21"] = dc.Steerpoints[20].TOS,

                ["STPT_Action_22"] = dc.Steerpoints[21].Action,
                ["STPT_Alt_22"] = dc.Steerpoints[21].Alt,
                ["STPT_Dist_22"] = dc.Steerpoints[21].Dist,
                ["STPT_Form_22"] = dc.Steerpoints[21].Formation,
                ["STPT_HDG_22"] = dc.Steerpoints[21].HDG,
                ["STPT_Mach_22"] = dc.Steerpoints[21].MachGS,
                ["STPT_MinFuel_22"] = dc.Steerpoints[21].MinFuel,
                ["STPT_TOS_22"] = dc.Steerpoints[21].TOS,

                ["STPT_Action_23"] = dc.Steerpoints[22].Action,
                ["STPT_Alt_23"] = dc.Steerpoints[22].Alt,
                ["STPT_Dist_23"] = dc.Steerpoints[22].Dist,
                ["STPT_Form_23"] = dc.Steerpoints[22].Formation,
                ["STPT_HDG_23"] = dc.Steerpoints[22].HDG,
                ["STPT_Mach_23"] = dc.Steerpoints[22].MachGS,
                ["STPT_MinFuel_23"] = dc.Steerpoints[22].MinFuel,
                ["STPT_TOS_23"] = dc.Steerpoints[22].TOS,

                ["STPT_Action_24"] = dc.Steerpoints[23].Action,
                ["STPT_Alt_24"] = dc.Steerpoints[23].Alt,
                ["STPT_Dist_24"] = dc.Steerpoints[23].Dist,
                ["STPT_Form_24"] = dc.Steerpoints[23].Formation,
                ["STPT_HDG_24"] = dc.Steerpoints[23].HDG,
                ["STPT_Mach_24"] = dc.Steerpoints[23].MachGS,
                ["STPT_MinFuel_24"] = dc.Steerpoints[23].MinFuel,
                ["STPT_TOS_24"] = dc.Steerpoints[23].TOS,

                //FORM
                ["STPT_Form_1"] = dc.Steerpoints[0].Formation,
                ["STPT_Form_2"] = dc.Steerpoints[1].Formation,
                ["STPT_Form_3"] = dc.Steerpoints[2].Formation,
                ["STPT_Form_4"] = dc.Steerpoints[3].Formation,
                ["STPT_Form_5"] = dc.Steerpoints[4].Formation,
                ["STPT_Form_6"] = dc.Steerpoints[5].Formation,
                ["STPT_Form_7"] = dc.Steerpoints[6].Formation,
                ["STPT_Form_8"] = dc.Steerpoints[7].Formation,
                ["STPT_Form_9"] = dc.Steerpoints[8].Formation,
                ["STPT_Form_10"] = dc.Steerpoints[9].Formation,
                ["STPT_Form_11"] = dc.Steerpoints[10].Formation,
                ["STPT_Form_12"] = dc.Steerpoints[11].Formation,
                ["STPT_Form_13"] = dc.Steerpoints[12].Formation,
                ["STPT_Form_14"] = dc.Steerpoints[13].Formation,
                ["STPT_Form_15"] = dc.Steerpoints[14].Formation,
                ["STPT_Form_16"] = dc.Steerpoints[15].Formation,
                ["STPT_Form_17"] = dc.Steerpoints[16].Formation,
                ["STPT_Form_18"] = dc.Steerpoints[17].Formation,
                ["STPT_Form_19"] = dc.Steerpoints[18].Formation,
                ["STPT_Form_20"] = dc.Steerpoints[19].Formation,
                ["STPT_Form_21"] = dc.Steerpoints[20].Formation,
                ["STPT_Form_22"] = dc.Steerpoints[21].Formation,
                ["STPT_Form_23"] = dc.Steerpoints[22].Formation,
                ["STPT_Form_24"] = dc.Steerpoints[23].Formation,
            };

            // ---------- Achtergrondkleuren (optioneel) ----------
            var bg = new Dictionary<string, string>();

            // Lead
            bg["Lead_IDM"] = brf.PlayerSlot == 1 ? Helpers.OwnColor : "";
            // PlayerSlot runs from 1 to 4, for lead, wing, element and second wing. Any other
            // value leaves all four member rows with an empty background.
            bg["Lead_CONF-LSR"] = brf.PlayerSlot == 1 ? Helpers.OwnColor : "";
            // An empty string means no background colour, so every member cell gets an entry, and
            // the other rows are written empty rather than left out.
            bg["Lead_TCN"] = brf.PlayerSlot == 1 ? Helpers.OwnColor : "";

            // Wing
            bg["Wing_IDM"] = brf.PlayerSlot == 2 ? Helpers.OwnColor : "";
            // Slot 2 is the wingman row. Each row checks its own slot number, so at most one
            // member row is highlighted for a given PlayerSlot.
            bg["Wing_CONF-LSR"] = brf.PlayerSlot == 2 ? Helpers.OwnColor : "";
            // The same slot test is repeated per cell, so a cell added to this row needs its own
            // line to be highlighted as well.
            bg["Wing_TCN"] = brf.PlayerSlot == 2 ? Helpers.OwnColor : "";

            // Element
            bg["Element_IDM"] = brf.PlayerSlot == 3 ? Helpers.OwnColor : "";
            // Slot 3 is the element lead row, stored under the Element_3 flight.
            bg["Element_CONF-LSR"] = brf.PlayerSlot == 3 ? Helpers.OwnColor : "";
            // This is the TACAN cell for the element row, highlighted under the same slot 3 test
            // as the other cells in the row.
            bg["Element_TCN"] = brf.PlayerSlot == 3 ? Helpers.OwnColor : "";

            // Wing_2
            bg["Wing2_IDM"] = brf.PlayerSlot == 4 ? Helpers.OwnColor : "";
            // Slot 4 uses the "Wing2" key prefix, while the flight behind it is Wing_4. The key
            // prefix and the slot number do not share a naming scheme.
            bg["Wing2_CONF-LSR"] = brf.PlayerSlot == 4 ? Helpers.OwnColor : "";
            // This is the last member row. A PlayerSlot of 4 highlights only these cells.
            bg["Wing2_TCN"] = brf.PlayerSlot == 4 ? Helpers.OwnColor : "";

            // Package: eigen callsign markeren
            string PackageColor(int index) =>
                ((dc.Packages != null && dc.Packages.Count > index) ? dc.Packages[index].CallSign : (string)null) == dc.OwnCallSign ? Helpers.OwnColor : "";

            // The package highlight compares each package's CallSign with dc.OwnCallSign using C#
            // string equality, which is ordinal and case-sensitive. A slot beyond
            // dc.Packages.Count counts as null, and null equals only null. For example, with two
            // packages and OwnCallSign "Viper1", slot 1 is coloured only if Packages[1].CallSign
            // is exactly "Viper1".
            bg["Package_acType_0"] = PackageColor(0);
            // Each index is tested on its own, so two package entries with the same callsign are
            // both highlighted.
            bg["Package_acType_1"] = PackageColor(1);
            // Index 2 exists only when Packages.Count is 3 or more. Below that, the call site gets
            // a null callsign for the comparison, not an exception.
            bg["Package_acType_2"] = PackageColor(2);
            // Index 3 needs Count of at least 4, matching the guard used for the Package_acType_3
            // text value.
            bg["Package_acType_3"] = PackageColor(3);
            // Five package rows, indexes 0 to 4, are the fixed capacity of this card. Entries from
            // index 5 on are never shown or highlighted.
            bg["Package_acType_4"] = PackageColor(4);

            // The callsign cell uses the same colour as the aircraft type cell in the same row, so
            // the two cells are always highlighted together.
            bg["Package_callSign_0"] = PackageColor(0);
            // Each call to PackageColor evaluates its comparison again, so the acType cell and the
            // callSign cell for one index always agree.
            bg["Package_callSign_1"] = PackageColor(1);
            // Only the acType and callSign cells of a package row get a background. The IDM,
            // TACAN, task, UHF and VHF cells are never coloured.
            bg["Package_callSign_2"] = PackageColor(2);
            // The index passed here must match the key suffix, or the highlight would land on a
            // different row than the callsign it tested.
            bg["Package_callSign_3"] = PackageColor(3);
            // This is the last package row, index 4, the same upper bound as the text values.
            bg["Package_callSign_4"] = PackageColor(4);

            // Both dictionaries are newly created on every call, so the caller may change them
            // without affecting later builds. Cells with no bg entry, which covers all steerpoint
            // and airbase cells, keep whatever background the template already has.
            return (text, bg);
        }
    }
}
