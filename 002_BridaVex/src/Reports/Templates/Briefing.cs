using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Builds the two lookup tables a briefing template is filled from. The first maps field names
    /// to display values. The second maps field names to a highlight colour, or "" for no
    /// highlight. It reads everything from Globals.DataCard, so that card must be filled before
    /// this runs.
    /// </summary>
    public static class Briefing
    {
        /// <summary>
        /// Returns (values, boldRows). Every key in boldRows also names a field in values, so the
        /// template can apply the colour to the cell it styles. Steerpoints must hold at least 24
        /// entries and CampRadio at least 19. Indexing past either end throws
        /// ArgumentOutOfRangeException and no tables are returned.
        /// </summary>
        public static (Dictionary<string, object> values, Dictionary<string, string> boolValues) Build()
        {
            var dataCard = Globals.DataCard;

            var brf = dataCard.Briefing;

            // Read through Globals again rather than through dataCard. Both name the same card
            // only if Globals.DataCard returns the same instance on each access.
            var crs = Globals.DataCard.CampRadio;

            var values = new Dictionary<string, object>();

            var boldRows = new Dictionary<string, string>();

            // Only the path is handed to the template here. Nothing in this method writes or
            // checks the image, so if no file exists at that path, the template receives a path to
            // nothing.
            string imagePath = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");

            values["IMAGE_MAP"] = imagePath;

            values["Aircraft"] = brf.Aircraft;
            values["Briefing_airbase"] = brf.Airbase;

            // Intel and Situation are each spread over exactly six fixed slots, so the template
            // can keep six separate fields. The six keys below must match slots. If slots
            // is lowered, the higher indexes would fall outside the returned slots.
            var intelSlots = Helpers.FillSlotsFromList(brf.Intel, 6, 100);
            values["Briefing_intel_0"] = intelSlots[0];
            values["Briefing_intel_1"] = intelSlots[1];
            values["Briefing_intel_2"] = intelSlots[2];
            values["Briefing_intel_3"] = intelSlots[3];
            values["Briefing_intel_4"] = intelSlots[4];
            values["Briefing_intel_5"] = intelSlots[5];
            var situationSlots = Helpers.FillSlotsFromList(brf.Situation, 6, 100);
            values["Briefing_situation_0"] = situationSlots[0];
            values["Briefing_situation_1"] = situationSlots[1];
            values["Briefing_situation_2"] = situationSlots[2];
            values["Briefing_situation_3"] = situationSlots[3];
            values["Briefing_situation_4"] = situationSlots[4];
            values["Briefing_situation_5"] = situationSlots[5];
            // Joins the call sign and the slot number with " - ". For example, a call sign
            // "Viper1" in slot 2 gives "Viper1 - 2".
            values["callsign"] = $"{brf.Callsign} - {brf.PlayerSlot}";
            values["descp"] = brf.YourDescp;
            values["description"] = brf.Description;

            values["Loadout_AA"] = dataCard.LoadoutBrf.AA;
            values["Loadout_AG"] = dataCard.LoadoutBrf.AG;
            values["Loadout_ECM"] = dataCard.LoadoutBrf.ECM;
            values["Loadout_Tanks"] = dataCard.LoadoutBrf.Tanks;

            // The full mission text is kept only when the Windows user name is exactly "devuser".
            // For every other user, only the "DayN" token survives. If the text has no such token,
            // the field is "".
            values["mission"] = Environment.UserName == "devuser" ? brf.Mission : ExtractDay(brf.Mission);
            values["Package"] = brf.Package;
            values["Squadron"] = brf.Squadron;
            values["takeoff"] = brf.Takeoff;

            // The player's own laser code comes from the flight member that matches PlayerSlot.
            // Slots are 1 to 4, in the order lead, wing, element, second wing. Any other slot
            // value, including 0, leaves the field empty instead of throwing.
            string ownLaser;
            switch (brf.PlayerSlot)
            {
                case 1:
                    ownLaser = dataCard.Flights.Lead_1.Laser;
                    break;
                case 2:
                    ownLaser = dataCard.Flights.Wing_2.Laser;
                    break;
                case 3:
                    ownLaser = dataCard.Flights.Element_3.Laser;
                    break;
                case 4:
                    ownLaser = dataCard.Flights.Wing_4.Laser;
                    break;
                default:
                    ownLaser = "";
                    break;
            }

            // This holds the same value as the matching "<member>_CONF-LSR" field below. It is
            // repeated so the template can show the player's own code on its own.
            values["CONF-LSR"] = ownLaser;
            // The four support aircraft all share one field pattern, "<Name>_<Column>". The "AC
            // Type" keys contain a space, and the template must use exactly that spelling.
            values["Tanker1_AC Type"] = dataCard.Support.Tanker_1.AcType;
            values["Tanker1_LOC"] = dataCard.Support.Tanker_1.Loc;
            values["Tanker1_Notes"] = dataCard.Support.Tanker_1.Notes;
            values["Tanker1_TACAN"] = dataCard.Support.Tanker_1.Tacan;
            values["Tanker1_UHF"] = dataCard.Support.Tanker_1.Uhf;
            values["Tanker1_VHF"] = dataCard.Support.Tanker_1.Vhf;
            values["Tanker2_AC Type"] = dataCard.Support.Tanker_2.AcType;
            values["Tanker2_LOC"] = dataCard.Support.Tanker_2.Loc;
            values["Tanker2_Notes"] = dataCard.Support.Tanker_2.Notes;
            values["Tanker2_TACAN"] = dataCard.Support.Tanker_2.Tacan;
            values["Tanker2_UHF"] = dataCard.Support.Tanker_2.Uhf;
            values["Tanker2_VHF"] = dataCard.Support.Tanker_2.Vhf;
            values["AWACS_AC Type"] = dataCard.Support.AWACS.AcType;
            values["AWACS_LOC"] = dataCard.Support.AWACS.Loc;
            values["AWACS_Notes"] = dataCard.Support.AWACS.Notes;
            values["AWACS_TACAN"] = dataCard.Support.AWACS.Tacan;
            values["AWACS_UHF"] = dataCard.Support.AWACS.Uhf;
            values["AWACS_VHF"] = dataCard.Support.AWACS.Vhf;
            values["JSTAR_AC Type"] = dataCard.Support.JSTAR.AcType;
            values["JSTAR_LOC"] = dataCard.Support.JSTAR.Loc;
            values["JSTAR_Notes"] = dataCard.Support.JSTAR.Notes;
            values["JSTAR_TACAN"] = dataCard.Support.JSTAR.Tacan;
            values["JSTAR_UHF"] = dataCard.Support.JSTAR.Uhf;
            values["JSTAR_VHF"] = dataCard.Support.JSTAR.Vhf;
            values["FAC_AC Type"] = dataCard.Support.FAC.AcType;
            values["FAC_LOC"] = dataCard.Support.FAC.Loc;
            values["FAC_Notes"] = dataCard.Support.FAC.Notes;
            values["FAC_TACAN"] = dataCard.Support.FAC.Tacan;
            values["FAC_UHF"] = dataCard.Support.FAC.Uhf;
            values["FAC_VHF"] = dataCard.Support.FAC.Vhf;

            values["task"] = brf.YourTask;
            values["tot"] = brf.Tot;

            values["bingoFuel"] = brf.BingoFuel;
            values["totalFuel"] = brf.TotalFuel;

            values["ATIS"] = null;
            // The four flight rows use the prefixes Lead, Wing, Element and Wing2. These stand for
            // Lead_1, Wing_2, Element_3 and Wing_4. The fourth member is keyed "Wing2", not
            // "Wing4", and the template must keep that name.
            values["Lead_CONF-LSR"] = dataCard.Flights.Lead_1.Laser;
            values["Lead_IDM"] = dataCard.Flights.Lead_1.Idm;
            values["Lead_LND"] = dataCard.Flights.Lead_1.Lnd;
            values["Lead_Mode 2/3"] = dataCard.Flights.Lead_1.Mode23;
            values["Lead_Name"] = dataCard.Flights.Lead_1.Name;
            values["Lead_TCN"] = dataCard.Flights.Lead_1.Tacan;
            values["Lead_TO"] = dataCard.Flights.Lead_1.To;
            values["Wing_CONF-LSR"] = dataCard.Flights.Wing_2.Laser;
            values["Wing_IDM"] = dataCard.Flights.Wing_2.Idm;
            values["Wing_LND"] = dataCard.Flights.Wing_2.Lnd;
            values["Wing_Mode 2/3"] = dataCard.Flights.Wing_2.Mode23;
            values["Wing_Name"] = dataCard.Flights.Wing_2.Name;
            values["Wing_TCN"] = dataCard.Flights.Wing_2.Tacan;
            values["Wing_TO"] = dataCard.Flights.Wing_2.To;
            values["Element_CONF-LSR"] = dataCard.Flights.Element_3.Laser;
            values["Element_IDM"] = dataCard.Flights.Element_3.Idm;
            values["Element_LND"] = dataCard.Flights.Element_3.Lnd;
            values["Element_Mode 2/3"] = dataCard.Flights.Element_3.Mode23;
            values["Element_Name"] = dataCard.Flights.Element_3.Name;
            values["Element_TCN"] = dataCard.Flights.Element_3.Tacan;
            values["Element_TO"] = dataCard.Flights.Element_3.To;
            values["Wing2_CONF-LSR"] = dataCard.Flights.Wing_4.Laser;
            values["Wing2_IDM"] = dataCard.Flights.Wing_4.Idm;
            values["Wing2_LND"] = dataCard.Flights.Wing_4.Lnd;
            values["Wing2_Mode 2/3"] = dataCard.Flights.Wing_4.Mode23;
            values["Wing2_Name"] = dataCard.Flights.Wing_4.Name;
            values["Wing2_TCN"] = dataCard.Flights.Wing_4.Tacan;
            values["Wing2_TO"] = dataCard.Flights.Wing_4.To;

            // At most one of these four colours is set, the one for PlayerSlot. The others stay ""
            // so those rows are drawn plainly. A slot outside 1 to 4 leaves all four empty, so no
            // flight row is highlighted.
            string col1 = "";
            string col2 = "";
            string col3 = "";
            string col4 = "";
            switch (brf.PlayerSlot)
            {
                case 1:
                    col1 = Helpers.OwnColor;
                    break;
                case 2:
                    col2 = Helpers.OwnColor;
                    break;
                case 3:
                    col3 = Helpers.OwnColor;
                    break;
                case 4:
                    col4 = Helpers.OwnColor;
                    break;
            }

            // Only the IDM, laser and TACAN cells of the player's row are coloured. The name,
            // landing, Mode23 and takeoff cells are never highlighted.
            boldRows["Lead_IDM"] = col1;
            boldRows["Lead_CONF-LSR"] = col1;
            boldRows["Lead_TCN"] = col1;
            boldRows["Wing_IDM"] = col2;
            boldRows["Wing_CONF-LSR"] = col2;
            boldRows["Wing_TCN"] = col2;
            boldRows["Element_IDM"] = col3;
            boldRows["Element_CONF-LSR"] = col3;
            boldRows["Element_TCN"] = col3;
            boldRows["Wing2_IDM"] = col4;
            boldRows["Wing2_CONF-LSR"] = col4;
            boldRows["Wing2_TCN"] = col4;

            // Any of AirBasePanel, ALTN, ARR or DEP may be absent. The null-conditional chain then
            // stores null for that field instead of throwing.
            values["ALTN_Airbase"] = dataCard.AirBasePanel?.ALTN?.Name;
            values["ALTN_APR"] = dataCard.AirBasePanel?.ALTN?.Apr;
            values["ALTN_Elv"] = dataCard.AirBasePanel?.ALTN?.Elv;
            values["ALTN_GND"] = dataCard.AirBasePanel?.ALTN?.Gnd;
            values["ALTN_ILS"] = dataCard.AirBasePanel?.ALTN?.Ils;
            values["ALTN_RWY"] = dataCard.AirBasePanel?.ALTN?.Rwy;
            values["ALTN_TCN"] = dataCard.AirBasePanel?.ALTN?.Tacan;
            values["ARR_Airbase"] = dataCard.AirBasePanel?.ARR?.Name;
            values["ARR_APR"] = dataCard.AirBasePanel?.ARR?.Apr;
            values["ARR_Elv"] = dataCard.AirBasePanel?.ARR?.Elv;
            values["ARR_GND"] = dataCard.AirBasePanel?.ARR?.Gnd;
            values["ARR_ILS"] = dataCard.AirBasePanel?.ARR?.Ils;
            values["ARR_RWY"] = dataCard.AirBasePanel?.ARR?.Rwy;
            values["ARR_TCN"] = dataCard.AirBasePanel?.ARR?.Tacan;
            values["DEP_Airbase"] = dataCard.AirBasePanel?.DEP?.Name;
            values["DEP_APR"] = dataCard.AirBasePanel?.DEP?.Apr;
            values["DEP_Elv"] = dataCard.AirBasePanel?.DEP?.Elv;
            values["DEP_GND"] = dataCard.AirBasePanel?.DEP?.Gnd;
            values["DEP_ILS"] = dataCard.AirBasePanel?.DEP?.Ils;
            values["DEP_RWY"] = dataCard.AirBasePanel?.DEP?.Rwy;
            values["DEP_TCN"] = dataCard.AirBasePanel?.DEP?.Tacan;

            // Packages are shown in five fixed slots. A list that is null or shorter than five
            // leaves the unused slots null. Entries after the fifth are not shown.
            PackageBrf package1 = (dataCard.Packages != null && dataCard.Packages.Count > 0) ? dataCard.Packages[0] : null;
            PackageBrf package2 = (dataCard.Packages != null && dataCard.Packages.Count > 1) ? dataCard.Packages[1] : null;
            PackageBrf package3 = (dataCard.Packages != null && dataCard.Packages.Count > 2) ? dataCard.Packages[2] : null;
            PackageBrf package4 = (dataCard.Packages != null && dataCard.Packages.Count > 3) ? dataCard.Packages[3] : null;
            PackageBrf package5 = (dataCard.Packages != null && dataCard.Packages.Count > 4) ? dataCard.Packages[4] : null;
            // A missing package gives null for every one of its fields, because of the ?.
            // operator. The template then receives null, not "".
            values["Package_acType_0"] = package1?.AcType;
            values["Package_acType_1"] = package2?.AcType;
            values["Package_acType_2"] = package3?.AcType;
            values["Package_acType_3"] = package4?.AcType;
            values["Package_acType_4"] = package5?.AcType;
            // A package row is highlighted when its call sign equals OwnCallSign. This is an
            // ordinal string comparison, so case and spacing must match exactly. A missing package
            // gives a null call sign, which matches only when OwnCallSign is also null. Several
            // rows can be highlighted if call signs repeat.
            boldRows["Package_acType_0"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_acType_1"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_acType_2"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_acType_3"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_acType_4"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            // The call sign cell uses the same match as the aircraft type cell above, so both
            // cells of one package row are coloured together.
            values["Package_callSign_0"] = package1?.CallSign;
            values["Package_callSign_1"] = package2?.CallSign;
            values["Package_callSign_2"] = package3?.CallSign;
            values["Package_callSign_3"] = package4?.CallSign;
            values["Package_callSign_4"] = package5?.CallSign;
            boldRows["Package_callSign_0"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_callSign_1"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_callSign_2"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_callSign_3"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["Package_callSign_4"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            values["Package_idm_0"] = package1?.IDM;
            values["Package_idm_1"] = package2?.IDM;
            values["Package_idm_2"] = package3?.IDM;
            values["Package_idm_3"] = package4?.IDM;
            values["Package_idm_4"] = package5?.IDM;
            values["Package_tacan_0"] = package1?.Tacan;
            values["Package_tacan_1"] = package2?.Tacan;
            values["Package_tacan_2"] = package3?.Tacan;
            values["Package_tacan_3"] = package4?.Tacan;
            values["Package_tacan_4"] = package5?.Tacan;
            values["Package_task_0"] = package1?.Task;
            values["Package_task_1"] = package2?.Task;
            values["Package_task_2"] = package3?.Task;
            values["Package_task_3"] = package4?.Task;
            values["Package_task_4"] = package5?.Task;
            values["Package_uhf_0"] = package1?.Uhf;
            values["Package_uhf_1"] = package2?.Uhf;
            values["Package_uhf_2"] = package3?.Uhf;
            values["Package_uhf_3"] = package4?.Uhf;
            values["Package_uhf_4"] = package5?.Uhf;
            values["Package_vhf_0"] = package1?.Vhf;
            values["Package_vhf_1"] = package2?.Vhf;
            values["Package_vhf_2"] = package3?.Vhf;
            values["Package_vhf_3"] = package4?.Vhf;
            values["Package_vhf_4"] = package5?.Vhf;

            // The template numbers steerpoints from 1 to 24, while the list is indexed from 0 to
            // 23. For example, "STPT_TOS_1" reads Steerpoints[0]. Every one of the 24 entries is
            // read without a length check.
            values["STPT_Action_1"] = dataCard.Steerpoints[0].Action;
            values["STPT_Alt_1"] = dataCard.Steerpoints[0].Alt;
            values["STPT_Dist_1"] = dataCard.Steerpoints[0].Dist;
            values["STPT_Form_1"] = dataCard.Steerpoints[0].Formation;
            values["STPT_HDG_1"] = dataCard.Steerpoints[0].HDG;
            // The "Mach" field is filled from MachGS.
            values["STPT_Mach_1"] = dataCard.Steerpoints[0].MachGS;
            values["STPT_MinFuel_1"] = dataCard.Steerpoints[0].MinFuel;
            values["STPT_TOS_1"] = dataCard.Steerpoints[0].TOS;
            values["STPT_Action_2"] = dataCard.Steerpoints[1].Action;
            values["STPT_Alt_2"] = dataCard.Steerpoints[1].Alt;
            values["STPT_Dist_2"] = dataCard.Steerpoints[1].Dist;
            values["STPT_Form_2"] = dataCard.Steerpoints[1].Formation;
            values["STPT_HDG_2"] = dataCard.Steerpoints[1].HDG;
            values["STPT_Mach_2"] = dataCard.Steerpoints[1].MachGS;
            values["STPT_MinFuel_2"] = dataCard.Steerpoints[1].MinFuel;
            values["STPT_TOS_2"] = dataCard.Steerpoints[1].TOS;
            values["STPT_Action_3"] = dataCard.Steerpoints[2].Action;
            values["STPT_Alt_3"] = dataCard.Steerpoints[2].Alt;
            values["STPT_Dist_3"] = dataCard.Steerpoints[2].Dist;
            values["STPT_Form_3"] = dataCard.Steerpoints[2].Formation;
            values["STPT_HDG_3"] = dataCard.Steerpoints[2].HDG;
            values["STPT_Mach_3"] = dataCard.Steerpoints[2].MachGS;
            values["STPT_MinFuel_3"] = dataCard.Steerpoints[2].MinFuel;
            values["STPT_TOS_3"] = dataCard.Steerpoints[2].TOS;
            values["STPT_Action_4"] = dataCard.Steerpoints[3].Action;
            values["STPT_Alt_4"] = dataCard.Steerpoints[3].Alt;
            values["STPT_Dist_4"] = dataCard.Steerpoints[3].Dist;
            values["STPT_Form_4"] = dataCard.Steerpoints[3].Formation;
            values["STPT_HDG_4"] = dataCard.Steerpoints[3].HDG;
            values["STPT_Mach_4"] = dataCard.Steerpoints[3].MachGS;
            values["STPT_MinFuel_4"] = dataCard.Steerpoints[3].MinFuel;
            values["STPT_TOS_4"] = dataCard.Steerpoints[3].TOS;
            values["STPT_Action_5"] = dataCard.Steerpoints[4].Action;
            values["STPT_Alt_5"] = dataCard.Steerpoints[4].Alt;
            values["STPT_Dist_5"] = dataCard.Steerpoints[4].Dist;
            values["STPT_Form_5"] = dataCard.Steerpoints[4].Formation;
            values["STPT_HDG_5"] = dataCard.Steerpoints[4].HDG;
            values["STPT_Mach_5"] = dataCard.Steerpoints[4].MachGS;
            values["STPT_MinFuel_5"] = dataCard.Steerpoints[4].MinFuel;
            values["STPT_TOS_5"] = dataCard.Steerpoints[4].TOS;
            values["STPT_Action_6"] = dataCard.Steerpoints[5].Action;
            values["STPT_Alt_6"] = dataCard.Steerpoints[5].Alt;
            values["STPT_Dist_6"] = dataCard.Steerpoints[5].Dist;
            values["STPT_Form_6"] = dataCard.Steerpoints[5].Formation;
            values["STPT_HDG_6"] = dataCard.Steerpoints[5].HDG;
            values["STPT_Mach_6"] = dataCard.Steerpoints[5].MachGS;
            values["STPT_MinFuel_6"] = dataCard.Steerpoints[5].MinFuel;
            values["STPT_TOS_6"] = dataCard.Steerpoints[5].TOS;
            values["STPT_Action_7"] = dataCard.Steerpoints[6].Action;
            values["STPT_Alt_7"] = dataCard.Steerpoints[6].Alt;
            values["STPT_Dist_7"] = dataCard.Steerpoints[6].Dist;
            values["STPT_Form_7"] = dataCard.Steerpoints[6].Formation;
            values["STPT_HDG_7"] = dataCard.Steerpoints[6].HDG;
            values["STPT_Mach_7"] = dataCard.Steerpoints[6].MachGS;
            values["STPT_MinFuel_7"] = dataCard.Steerpoints[6].MinFuel;
            values["STPT_TOS_7"] = dataCard.Steerpoints[6].TOS;
            values["STPT_Action_8"] = dataCard.Steerpoints[7].Action;
            values["STPT_Alt_8"] = dataCard.Steerpoints[7].Alt;
            values["STPT_Dist_8"] = dataCard.Steerpoints[7].Dist;
            values["STPT_Form_8"] = dataCard.Steerpoints[7].Formation;
            values["STPT_HDG_8"] = dataCard.Steerpoints[7].HDG;
            values["STPT_Mach_8"] = dataCard.Steerpoints[7].MachGS;
            values["STPT_MinFuel_8"] = dataCard.Steerpoints[7].MinFuel;
            values["STPT_TOS_8"] = dataCard.Steerpoints[7].TOS;
            values["STPT_Action_9"] = dataCard.Steerpoints[8].Action;
            values["STPT_Alt_9"] = dataCard.Steerpoints[8].Alt;
            values["STPT_Dist_9"] = dataCard.Steerpoints[8].Dist;
            values["STPT_Form_9"] = dataCard.Steerpoints[8].Formation;
            values["STPT_HDG_9"] = dataCard.Steerpoints[8].HDG;
            values["STPT_Mach_9"] = dataCard.Steerpoints[8].MachGS;
            values["STPT_MinFuel_9"] = dataCard.Steerpoints[8].MinFuel;
            values["STPT_TOS_9"] = dataCard.Steerpoints[8].TOS;
            values["STPT_Action_10"] = dataCard.Steerpoints[9].Action;
            values["STPT_Alt_10"] = dataCard.Steerpoints[9].Alt;
            values["STPT_Dist_10"] = dataCard.Steerpoints[9].Dist;
            values["STPT_Form_10"] = dataCard.Steerpoints[9].Formation;
            values["STPT_HDG_10"] = dataCard.Steerpoints[9].HDG;
            values["STPT_Mach_10"] = dataCard.Steerpoints[9].MachGS;
            values["STPT_MinFuel_10"] = dataCard.Steerpoints[9].MinFuel;
            values["STPT_TOS_10"] = dataCard.Steerpoints[9].TOS;
            values["STPT_Action_11"] = dataCard.Steerpoints[10].Action;
            values["STPT_Alt_11"] = dataCard.Steerpoints[10].Alt;
            values["STPT_Dist_11"] = dataCard.Steerpoints[10].Dist;
            values["STPT_Form_11"] = dataCard.Steerpoints[10].Formation;
            values["STPT_HDG_11"] = dataCard.Steerpoints[10].HDG;
            values["STPT_Mach_11"] = dataCard.Steerpoints[10].MachGS;
            values["STPT_MinFuel_11"] = dataCard.Steerpoints[10].MinFuel;
            values["STPT_TOS_11"] = dataCard.Steerpoints[10].TOS;
            values["STPT_Action_12"] = dataCard.Steerpoints[11].Action;
            values["STPT_Alt_12"] = dataCard.Steerpoints[11].Alt;
            values["STPT_Dist_12"] = dataCard.Steerpoints[11].Dist;
            values["STPT_Form_12"] = dataCard.Steerpoints[11].Formation;
            values["STPT_HDG_12"] = dataCard.Steerpoints[11].HDG;
            values["STPT_Mach_12"] = dataCard.Steerpoints[11].MachGS;
            values["STPT_MinFuel_12"] = dataCard.Steerpoints[11].MinFuel;
            values["STPT_TOS_12"] = dataCard.Steerpoints[11].TOS;
            values["STPT_Action_13"] = dataCard.Steerpoints[12].Action;
            values["STPT_Alt_13"] = dataCard.Steerpoints[12].Alt;
            values["STPT_Dist_13"] = dataCard.Steerpoints[12].Dist;
            values["STPT_Form_13"] = dataCard.Steerpoints[12].Formation;
            values["STPT_HDG_13"] = dataCard.Steerpoints[12].HDG;
            values["STPT_Mach_13"] = dataCard.Steerpoints[12].MachGS;
            values["STPT_MinFuel_13"] = dataCard.Steerpoints[12].MinFuel;
            values["STPT_TOS_13"] = dataCard.Steerpoints[12].TOS;
            values["STPT_Action_14"] = dataCard.Steerpoints[13].Action;
            values["STPT_Alt_14"] = dataCard.Steerpoints[13].Alt;
            values["STPT_Dist_14"] = dataCard.Steerpoints[13].Dist;
            values["STPT_Form_14"] = dataCard.Steerpoints[13].Formation;
            values["STPT_HDG_14"] = dataCard.Steerpoints[13].HDG;
            values["STPT_Mach_14"] = dataCard.Steerpoints[13].MachGS;
            values["STPT_MinFuel_14"] = dataCard.Steerpoints[13].MinFuel;
            values["STPT_TOS_14"] = dataCard.Steerpoints[13].TOS;
            values["STPT_Action_15"] = dataCard.Steerpoints[14].Action;
            values["STPT_Alt_15"] = dataCard.Steerpoints[14].Alt;
            values["STPT_Dist_15"] = dataCard.Steerpoints[14].Dist;
            values["STPT_Form_15"] = dataCard.Steerpoints[14].Formation;
            values["STPT_HDG_15"] = dataCard.Steerpoints[14].HDG;
            values["STPT_Mach_15"] = dataCard.Steerpoints[14].MachGS;
            values["STPT_MinFuel_15"] = dataCard.Steerpoints[14].MinFuel;
            values["STPT_TOS_15"] = dataCard.Steerpoints[14].TOS;
            values["STPT_Action_16"] = dataCard.Steerpoints[15].Action;
            values["STPT_Alt_16"] = dataCard.Steerpoints[15].Alt;
            values["STPT_Dist_16"] = dataCard.Steerpoints[15].Dist;
            values["STPT_Form_16"] = dataCard.Steerpoints[15].Formation;
            values["STPT_HDG_16"] = dataCard.Steerpoints[15].HDG;
            values["STPT_Mach_16"] = dataCard.Steerpoints[15].MachGS;
            values["STPT_MinFuel_16"] = dataCard.Steerpoints[15].MinFuel;
            values["STPT_TOS_16"] = dataCard.Steerpoints[15].TOS;
            values["STPT_Action_17"] = dataCard.Steerpoints[16].Action;
            values["STPT_Alt_17"] = dataCard.Steerpoints[16].Alt;
            values["STPT_Dist_17"] = dataCard.Steerpoints[16].Dist;
            values["STPT_Form_17"] = dataCard.Steerpoints[16].Formation;
            values["STPT_HDG_17"] = dataCard.Steerpoints[16].HDG;
            values["STPT_Mach_17"] = dataCard.Steerpoints[16].MachGS;
            values["STPT_MinFuel_17"] = dataCard.Steerpoints[16].MinFuel;
            values["STPT_TOS_17"] = dataCard.Steerpoints[16].TOS;
            values["STPT_Action_18"] = dataCard.Steerpoints[17].Action;
            values["STPT_Alt_18"] = dataCard.Steerpoints[17].Alt;
            values["STPT_Dist_18"] = dataCard.Steerpoints[17].Dist;
            values["STPT_Form_18"] = dataCard.Steerpoints[17].Formation;
            values["STPT_HDG_18"] = dataCard.Steerpoints[17].HDG;
            values["STPT_Mach_18"] = dataCard.Steerpoints[17].MachGS;
            values["STPT_MinFuel_18"] = dataCard.Steerpoints[17].MinFuel;
            values["STPT_TOS_18"] = dataCard.Steerpoints[17].TOS;
            values["STPT_Action_19"] = dataCard.Steerpoints[18].Action;
            values["STPT_Alt_19"] = dataCard.Steerpoints[18].Alt;
            values["STPT_Dist_19"] = dataCard.Steerpoints[18].Dist;
            values["STPT_Form_19"] = dataCard.Steerpoints[18].Formation;
            values["STPT_HDG_19"] = dataCard.Steerpoints[18].HDG;
            values["STPT_Mach_19"] = dataCard.Steerpoints[18].MachGS;
            values["STPT_MinFuel_19"] = dataCard.Steerpoints[18].MinFuel;
            values["STPT_TOS_19"] = dataCard.Steerpoints[18].TOS;
            values["STPT_Action_20"] = dataCard.Steerpoints[19].Action;
            values["STPT_Alt_20"] = dataCard.Steerpoints[19].Alt;
            values["STPT_Dist_20"] = dataCard.Steerpoints[19].Dist;
            values["STPT_Form_20"] = dataCard.Steerpoints[19].Formation;
            values["STPT_HDG_20"] = dataCard.Steerpoints[19].HDG;
            values["STPT_Mach_20"] = dataCard.Steerpoints[19].MachGS;
            values["STPT_MinFuel_20"] = dataCard.Steerpoints[19].MinFuel;
            values["STPT_TOS_20"] = dataCard.Steerpoints[19].TOS;
            values["STPT_Action_21"] = dataCard.Steerpoints[20].Action;
            values["STPT_Alt_21"] = dataCard.Steerpoints[20].Alt;
            values["STPT_Dist_21"] = dataCard.Steerpoints[20].Dist;
            values["STPT_Form_21"] = dataCard.Steerpoints[20].Formation;
            values["STPT_HDG_21"] = dataCard.Steerpoints[20].HDG;
            values["STPT_Mach_21"] = dataCard.Steerpoints[20].MachGS;
            values["STPT_MinFuel_21"] = dataCard.Steerpoints[20].MinFuel;
            values["STPT_TOS_21"] = dataCard.Steerpoints[20].TOS;
            values["STPT_Action_22"] = dataCard.Steerpoints[21].Action;
            values["STPT_Alt_22"] = dataCard.Steerpoints[21].Alt;
            values["STPT_Dist_22"] = dataCard.Steerpoints[21].Dist;
            values["STPT_Form_22"] = dataCard.Steerpoints[21].Formation;
            values["STPT_HDG_22"] = dataCard.Steerpoints[21].HDG;
            values["STPT_Mach_22"] = dataCard.Steerpoints[21].MachGS;
            values["STPT_MinFuel_22"] = dataCard.Steerpoints[21].MinFuel;
            values["STPT_TOS_22"] = dataCard.Steerpoints[21].TOS;
            values["STPT_Action_23"] = dataCard.Steerpoints[22].Action;
            values["STPT_Alt_23"] = dataCard.Steerpoints[22].Alt;
            values["STPT_Dist_23"] = dataCard.Steerpoints[22].Dist;
            values["STPT_Form_23"] = dataCard.Steerpoints[22].Formation;
            values["STPT_HDG_23"] = dataCard.Steerpoints[22].HDG;
            values["STPT_Mach_23"] = dataCard.Steerpoints[22].MachGS;
            values["STPT_MinFuel_23"] = dataCard.Steerpoints[22].MinFuel;
            values["STPT_TOS_23"] = dataCard.Steerpoints[22].TOS;
            values["STPT_Action_24"] = dataCard.Steerpoints[23].Action;
            values["STPT_Alt_24"] = dataCard.Steerpoints[23].Alt;
            values["STPT_Dist_24"] = dataCard.Steerpoints[23].Dist;
            values["STPT_Form_24"] = dataCard.Steerpoints[23].Formation;
            values["STPT_HDG_24"] = dataCard.Steerpoints[23].HDG;
            values["STPT_Mach_24"] = dataCard.Steerpoints[23].MachGS;
            values["STPT_MinFuel_24"] = dataCard.Steerpoints[23].MinFuel;
            values["STPT_TOS_24"] = dataCard.Steerpoints[23].TOS;
            values["STPT_Form_1"] = dataCard.Steerpoints[0].Formation;
            values["STPT_Form_2"] = dataCard.Steerpoints[1].Formation;
            values["STPT_Form_3"] = dataCard.Steerpoints[2].Formation;
            values["STPT_Form_4"] = dataCard.Steerpoints[3].Formation;
            values["STPT_Form_5"] = dataCard.Steerpoints[4].Formation;
            values["STPT_Form_6"] = dataCard.Steerpoints[5].Formation;
            values["STPT_Form_7"] = dataCard.Steerpoints[6].Formation;
            values["STPT_Form_8"] = dataCard.Steerpoints[7].Formation;
            values["STPT_Form_9"] = dataCard.Steerpoints[8].Formation;
            values["STPT_Form_10"] = dataCard.Steerpoints[9].Formation;
            values["STPT_Form_11"] = dataCard.Steerpoints[10].Formation;
            values["STPT_Form_12"] = dataCard.Steerpoints[11].Formation;
            values["STPT_Form_13"] = dataCard.Steerpoints[12].Formation;
            values["STPT_Form_14"] = dataCard.Steerpoints[13].Formation;
            values["STPT_Form_15"] = dataCard.Steerpoints[14].Formation;
            values["STPT_Form_16"] = dataCard.Steerpoints[15].Formation;
            values["STPT_Form_17"] = dataCard.Steerpoints[16].Formation;
            values["STPT_Form_18"] = dataCard.Steerpoints[17].Formation;
            values["STPT_Form_19"] = dataCard.Steerpoints[18].Formation;
            values["STPT_Form_20"] = dataCard.Steerpoints[19].Formation;
            values["STPT_Form_21"] = dataCard.Steerpoints[20].Formation;
            values["STPT_Form_22"] = dataCard.Steerpoints[21].Formation;
            values["STPT_Form_23"] = dataCard.Steerpoints[22].Formation;
            values["STPT_Form_24"] = dataCard.Steerpoints[23].Formation;

            // Dividing by 1000.0 produces a double, so the fraction is kept even if UHF and VHF
            // are integer types. For example, 251750 becomes 251.75. The template receives a
            // double, not a formatted string, so display precision is left to the template.
            values["uhf_freq1"] = crs[0].UHF/1000.0;
            // Radio channels are numbered 1 to 19 and read from CampRadio entries 0 to 18. For
            // example, "uhf_freq1" reads crs[0].
            values["uhf_com1"] = crs[0].UHFcomment;
            values["vhf_freq1"] = crs[0].VHF/1000.0;
            values["vhf_com1"] = crs[0].VHFcomment;
            values["uhf_freq2"] = crs[1].UHF/1000.0;
            values["uhf_com2"] = crs[1].UHFcomment;
            values["vhf_freq2"] = crs[1].VHF/1000.0;
            values["vhf_com2"] = crs[1].VHFcomment;
            values["uhf_freq3"] = crs[2].UHF / 1000.0;
            values["uhf_com3"] = crs[2].UHFcomment;
            values["vhf_freq3"] = crs[2].VHF / 1000.0;
            values["vhf_com3"] = crs[2].VHFcomment;
            values["uhf_freq4"] = crs[3].UHF / 1000.0;
            values["uhf_com4"] = crs[3].UHFcomment;
            values["vhf_freq4"] = crs[3].VHF / 1000.0;
            values["vhf_com4"] = crs[3].VHFcomment;
            values["uhf_freq5"] = crs[4].UHF / 1000.0;
            values["uhf_com5"] = crs[4].UHFcomment;
            values["vhf_freq5"] = crs[4].VHF / 1000.0;
            values["vhf_com5"] = crs[4].VHFcomment;
            values["uhf_freq6"] = crs[5].UHF / 1000.0;
            values["uhf_com6"] = crs[5].UHFcomment;
            values["vhf_freq6"] = crs[5].VHF / 1000.0;
            values["vhf_com6"] = crs[5].VHFcomment;
            values["uhf_freq7"] = crs[6].UHF / 1000.0;
            values["uhf_com7"] = crs[6].UHFcomment;
            values["vhf_freq7"] = crs[6].VHF / 1000.0;
            values["vhf_com7"] = crs[6].VHFcomment;
            values["uhf_freq8"] = crs[7].UHF / 1000.0;
            values["uhf_com8"] = crs[7].UHFcomment;
            values["vhf_freq8"] = crs[7].VHF / 1000.0;
            values["vhf_com8"] = crs[7].VHFcomment;
            values["uhf_freq9"] = crs[8].UHF / 1000.0;
            values["uhf_com9"] = crs[8].UHFcomment;
            values["vhf_freq9"] = crs[8].VHF / 1000.0;
            values["vhf_com9"] = crs[8].VHFcomment;
            values["uhf_freq10"] = crs[9].UHF / 1000.0;
            values["uhf_com10"] = crs[9].UHFcomment;
            values["vhf_freq10"] = crs[9].VHF / 1000.0;
            values["vhf_com10"] = crs[9].VHFcomment;
            values["uhf_freq11"] = crs[10].UHF / 1000.0;
            values["uhf_com11"] = crs[10].UHFcomment;
            values["vhf_freq11"] = crs[10].VHF / 1000.0;
            values["vhf_com11"] = crs[10].VHFcomment;
            values["uhf_freq12"] = crs[11].UHF / 1000.0;
            values["uhf_com12"] = crs[11].UHFcomment;
            values["vhf_freq12"] = crs[11].VHF / 1000.0;
            values["vhf_com12"] = crs[11].VHFcomment;
            values["uhf_freq13"] = crs[12].UHF / 1000.0;
            values["uhf_com13"] = crs[12].UHFcomment;
            values["vhf_freq13"] = crs[12].VHF / 1000.0;
            values["vhf_com13"] = crs[12].VHFcomment;
            values["uhf_freq14"] = crs[13].UHF / 1000.0;
            values["uhf_com14"] = crs[13].UHFcomment;
            values["vhf_freq14"] = crs[13].VHF / 1000.0;
            values["vhf_com14"] = crs[13].VHFcomment;
            values["uhf_freq15"] = crs[14].UHF / 1000.0;
            values["uhf_com15"] = crs[14].UHFcomment;
            values["vhf_freq15"] = crs[14].VHF / 1000.0;
            values["vhf_com15"] = crs[14].VHFcomment;
            values["uhf_freq16"] = crs[15].UHF / 1000.0;
            values["uhf_com16"] = crs[15].UHFcomment;
            values["vhf_freq16"] = crs[15].VHF / 1000.0;
            values["vhf_com16"] = crs[15].VHFcomment;
            values["uhf_freq17"] = crs[16].UHF / 1000.0;
            values["uhf_com17"] = crs[16].UHFcomment;
            values["vhf_freq17"] = crs[16].VHF / 1000.0;
            values["vhf_com17"] = crs[16].VHFcomment;
            values["uhf_freq18"] = crs[17].UHF / 1000.0;
            values["uhf_com18"] = crs[17].UHFcomment;
            values["vhf_freq18"] = crs[17].VHF / 1000.0;
            values["vhf_com18"] = crs[17].VHFcomment;
            values["uhf_freq19"] = crs[18].UHF / 1000.0;
            values["uhf_com19"] = crs[18].UHFcomment;
            values["vhf_freq19"] = crs[18].VHF / 1000.0;
            values["vhf_com19"] = crs[18].VHFcomment;
            // Channels 15 to 19 are tied to package slots 1 to 5 for highlighting. Channel 15 is
            // coloured when package 1 is the player's own, channel 16 for package 2, and so on. If
            // the packages are reordered, the highlight follows the package's position, not the
            // channel contents.
            boldRows["vhf_freq15"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_freq16"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_freq17"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_freq18"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_freq19"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_com15"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_com16"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_com17"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_com18"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["vhf_com19"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            // The UHF and VHF frequency and comment cells of one channel use the same package
            // test. All four cells of that channel therefore change colour together.
            boldRows["uhf_freq15"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_freq16"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_freq17"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_freq18"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_freq19"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_com15"] = package1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_com16"] = package2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_com17"] = package3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_com18"] = package4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            boldRows["uhf_com19"] = package5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";

            // The values table can hold null entries, from absent airbase panels or packages. The
            // template side must accept null as well as strings and doubles.
            return (values, boldRows);
        }
        /// <summary>
        /// Returns the first run of "Day" followed by one or more digits. For example, "Strike
        /// Day12 north" gives "Day12". The match is case-sensitive, so "day12" gives "".
        /// </summary>
        public static string ExtractDay(string input)
        {
            // Null and "" both give "", so the caller never receives null from this method.
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // The pattern has no anchors or word boundaries. A token such as "Day3rd" therefore
            // still yields "Day3", and only the first match is used.
            Match dayMatch = Regex.Match(input, @"Day\d+");

            return dayMatch.Success ? dayMatch.Value : string.Empty;
        }
    }
}
