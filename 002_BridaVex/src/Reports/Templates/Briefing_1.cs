using BridaVex.setup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Text.RegularExpressions;

namespace BridaVex.Reports.Templates
{
    /// <summary>
    /// Static mapper from the current global data card to the named fields of one briefing
    /// template.
    /// </summary>
    public static class Briefing_1
    {
        /// <summary>
        /// Returns two maps keyed by template field name. The first holds the values and the second
        /// holds font colours. It reads Globals.DataCard on each call, so the result reflects
        /// whatever card is loaded at that moment. Briefing, Support with its tanker, AWACS, JSTAR
        /// and FAC entries, Flights, LoadoutBrf, Steerpoints and CampRadio are dereferenced without
        /// null checks and must all be present.
        /// </summary>
        public static (Dictionary<string, object> values, Dictionary<string, string> colors) Build()
        {
            var dataCard = Globals.DataCard;
            var briefingData = Globals.DataCard.Briefing;
            var compTable = Globals.DataCard.CampRadio;

            // Field name to value. A null value is stored as is and left for the renderer to
            // handle.
            var dict = new Dictionary<string, object>();
            // Field name to font colour. An empty string means the entry is not the player's own.
            var colors = new Dictionary<string, string>();

            #region TOP ROW

            // Only the path is stored. This method neither creates nor checks the file, so the
            // image must already exist in the temp folder when the template is rendered.
            string airbaseMapPath = Path.Combine(Path.GetTempPath(), "bmsAirportsMap.png");

            dict["IMAGE_MAP"] = airbaseMapPath;

            dict["Aircraft"] = briefingData.Aircraft;

            dict["Briefing_airbase"] = briefingData.Airbase;

            // Indexes 0 through 5 are read, so the helper must return at least six entries for any
            // input, including a null or short list.
            var intelItems = Helpers.FillSlotsFromList(briefingData.Intel, 6, 95);
            dict["Briefing_intel_0"] = intelItems[0];
            dict["Briefing_intel_1"] = intelItems[1];
            dict["Briefing_intel_2"] = intelItems[2];
            dict["Briefing_intel_3"] = intelItems[3];
            dict["Briefing_intel_4"] = intelItems[4];
            dict["Briefing_intel_5"] = intelItems[5];

            var situationItems = Helpers.FillSlotsFromList(briefingData.Situation, 6, 95);
            dict["Briefing_situation_0"] = situationItems[0];
            dict["Briefing_situation_1"] = situationItems[1];
            dict["Briefing_situation_2"] = situationItems[2];
            dict["Briefing_situation_3"] = situationItems[3];
            dict["Briefing_situation_4"] = situationItems[4];
            dict["Briefing_situation_5"] = situationItems[5];


            // The callsign is rendered with the slot number, for example callsign "Alpha" in slot
            // 2 becomes "Alpha - 2".
            dict["callsign"] = $"{briefingData.Callsign} - {briefingData.PlayerSlot}";

            dict["descp"] = briefingData.YourDescp;

            dict["description"] = briefingData.Description;


            #region TOP RIGHT TABLE

            dict["Loadout_AA"] = dataCard.LoadoutBrf.AA;
            dict["Loadout_AG"] = dataCard.LoadoutBrf.AG;
            dict["Loadout_ECM"] = dataCard.LoadoutBrf.ECM;
            dict["Loadout_Tanks"] = dataCard.LoadoutBrf.Tanks;
            // Only on a machine where the Windows user name equals this literal is the full
            // mission text shown. Everywhere else only the "Day<number>" token is kept, or an
            // empty string if none is present.
            dict["mission"] = Environment.UserName == "DevUser" ? briefingData.Mission : ExtractDay(briefingData.Mission);
            dict["Package"] = briefingData.Package;
            dict["Squadron"] = briefingData.Squadron;
            dict["takeoff"] = briefingData.Takeoff;

            var playerSlot = briefingData.PlayerSlot;
            // The player slot is one-based, 1 to 4, matching Lead, Wing, Element and the second
            // wing. Any other value gives an empty laser field.
            var locks = playerSlot switch
            {
                1 => dataCard.Flights.Lead_1.Laser,
                2 => dataCard.Flights.Wing_2.Laser,
                3 => dataCard.Flights.Element_3.Laser,
                4 => dataCard.Flights.Wing_4.Laser,
                _ => "",
            };
            dict["Laser"] = locks;
            #endregion

            #endregion



            #region TANKER TABLE

            dict["Tanker1_AC Type"] = dataCard.Support.Tanker_1.AcType;
            // Removing the padding around separators shortens the cell text, for example "A / B"
            // becomes "A/B" and "x - y" becomes "x-y".
            dict["Tanker1_LOC"] = dataCard.Support.Tanker_1?.Loc?.Replace(" / ", "/");
            dict["Tanker1_Notes"] = dataCard.Support.Tanker_1?.Notes?.Replace(" - ", "-");
            dict["Tanker1_TACAN"] = dataCard.Support.Tanker_1.Tacan;
            dict["Tanker1_UHF"] = dataCard.Support.Tanker_1.Uhf;
            dict["Tanker1_VHF"] = dataCard.Support.Tanker_1.Vhf;
            dict["Tanker2_AC Type"] = dataCard.Support.Tanker_2.AcType;
            dict["Tanker2_LOC"] = dataCard.Support.Tanker_2.Loc?.Replace(" / ", "/");
            dict["Tanker2_Notes"] = dataCard.Support.Tanker_2.Notes?.Replace(" - ", "-");
            dict["Tanker2_TACAN"] = dataCard.Support.Tanker_2.Tacan;
            dict["Tanker2_UHF"] = dataCard.Support.Tanker_2.Uhf;
            dict["Tanker2_VHF"] = dataCard.Support.Tanker_2.Vhf;

            #endregion

            #region AIRCRAFT SUPPORT TABLE

            dict["AWACS_AC Type"] = dataCard.Support.AWACS.AcType;
            dict["AWACS_LOC"] = dataCard.Support.AWACS.Loc?.Replace(" / ", "/");
            dict["AWACS_Notes"] = dataCard.Support.AWACS.Notes?.Replace(" - ", "-");
            dict["AWACS_TACAN"] = dataCard.Support.AWACS.Tacan;
            dict["AWACS_UHF"] = dataCard.Support.AWACS.Uhf;
            dict["AWACS_VHF"] = dataCard.Support.AWACS.Vhf;

            dict["JSTAR_AC Type"] = dataCard.Support.JSTAR.AcType;
            dict["JSTAR_LOC"] = dataCard.Support.JSTAR.Loc?.Replace(" / ", "/");
            dict["JSTAR_Notes"] = dataCard.Support.JSTAR.Notes?.Replace(" - ", "-");
            dict["JSTAR_TACAN"] = dataCard.Support.JSTAR.Tacan;
            dict["JSTAR_UHF"] = dataCard.Support.JSTAR.Uhf;
            dict["JSTAR_VHF"] = dataCard.Support.JSTAR.Vhf;

            dict["FAC_AC Type"] = dataCard.Support.FAC.AcType;
            dict["FAC_LOC"] = dataCard.Support.FAC.Loc?.Replace(" / ", "/");
            dict["FAC_Notes"] = dataCard.Support.FAC.Notes?.Replace(" - ", "-");
            dict["FAC_TACAN"] = dataCard.Support.FAC.Tacan;
            dict["FAC_UHF"] = dataCard.Support.FAC.Uhf;
            dict["FAC_VHF"] = dataCard.Support.FAC.Vhf;
            #endregion

            #region MISSION CARD TOP LEFT TABLE

            dict["task"] = briefingData.YourTask;
            dict["tot"] = briefingData.Tot;
            dict["bingoFuel"] = briefingData.BingoFuel;
            dict["totalFuel"] = briefingData.TotalFuel;

            // An explicit null keeps the ATIS key present in the map, so the template receives the
            // field with no value rather than finding it missing.
            dict["ATIS"] = null;
            #endregion

            #region FLIGHT INFORMATION SECTION
            // FULL
            dict["Lead_Laser"] = dataCard.Flights.Lead_1.Laser;
            dict["Lead_IDM"] = dataCard.Flights.Lead_1.Idm;
            dict["Lead_LND"] = dataCard.Flights.Lead_1.Lnd;
            dict["Lead_Mode 2/3"] = dataCard.Flights.Lead_1.Mode23;
            dict["Lead_Name"] = dataCard.Flights.Lead_1.Name;
            dict["Lead_TCN"] = dataCard.Flights.Lead_1.Tacan;
            dict["Lead_TO"] = dataCard.Flights.Lead_1.To;
            // FULL
            dict["Wing_Laser"] = dataCard.Flights.Wing_2.Laser;
            dict["Wing_IDM"] = dataCard.Flights.Wing_2.Idm;
            dict["Wing_LND"] = dataCard.Flights.Wing_2.Lnd;
            dict["Wing_Mode 2/3"] = dataCard.Flights.Wing_2.Mode23;
            dict["Wing_Name"] = dataCard.Flights.Wing_2.Name;
            dict["Wing_TCN"] = dataCard.Flights.Wing_2.Tacan;
            dict["Wing_TO"] = dataCard.Flights.Wing_2.To;
            // FULL
            dict["Element_Laser"] = dataCard.Flights.Element_3.Laser;
            dict["Element_IDM"] = dataCard.Flights.Element_3.Idm;
            dict["Element_LND"] = dataCard.Flights.Element_3.Lnd;
            dict["Element_Mode 2/3"] = dataCard.Flights.Element_3.Mode23;
            dict["Element_Name"] = dataCard.Flights.Element_3.Name;
            dict["Element_TCN"] = dataCard.Flights.Element_3.Tacan;
            dict["Element_TO"] = dataCard.Flights.Element_3.To;
            // 4TH WING PILOT
            dict["Wing2_Laser"] = dataCard.Flights.Wing_4.Laser;
            dict["Wing2_IDM"] = dataCard.Flights.Wing_4.Idm;
            dict["Wing2_LND"] = dataCard.Flights.Wing_4.Lnd;
            dict["Wing2_Mode 2/3"] = dataCard.Flights.Wing_4.Mode23;
            dict["Wing2_Name"] = dataCard.Flights.Wing_4.Name;
            dict["Wing2_TCN"] = dataCard.Flights.Wing_4.Tacan;
            dict["Wing2_TO"] = dataCard.Flights.Wing_4.To;

            string lead_FontColor = "";
            string wing_1_FontColor = "";
            string wing_2_FontColor = "";
            string wing_3_FontColor = "";
            // A slot outside 1 to 4 leaves every flight member uncoloured. Only the IDM, laser and
            // TACAN cells of the player's row get the highlight.
            switch (playerSlot)
            {
                case 1:
                    lead_FontColor = Helpers.OwnColor;
                    break;
                case 2:
                    wing_1_FontColor = Helpers.OwnColor;
                    break;
                case 3:
                    wing_2_FontColor = Helpers.OwnColor;
                    break;
                case 4:
                    wing_3_FontColor = Helpers.OwnColor;
                    break;
            }
            colors["Lead_IDM"] = lead_FontColor;
            colors["Lead_Laser"] = lead_FontColor;
            colors["Lead_TCN"] = lead_FontColor;
            // FULL
            colors["Wing_IDM"] = wing_1_FontColor;
            colors["Wing_Laser"] = wing_1_FontColor;
            colors["Wing_TCN"] = wing_1_FontColor;
            // FULL
            colors["Element_IDM"] = wing_2_FontColor;
            colors["Element_Laser"] = wing_2_FontColor;
            colors["Element_TCN"] = wing_2_FontColor;
            // 4TH WING PILOT
            colors["Wing2_IDM"] = wing_3_FontColor;
            colors["Wing2_Laser"] = wing_3_FontColor;
            colors["Wing2_TCN"] = wing_3_FontColor;

            #endregion

            #region AIRBASE INFORMATION SECTION

            // Every airbase field tolerates a missing panel or entry and becomes null in that
            // case.
            dict["ALTN_Airbase"] = dataCard.AirBasePanel?.ALTN?.Name;
            dict["ALTN_APR"] = dataCard.AirBasePanel?.ALTN?.Apr;
            dict["ALTN_Elv"] = dataCard.AirBasePanel?.ALTN?.Elv;
            dict["ALTN_GND"] = dataCard.AirBasePanel?.ALTN?.Gnd;
            dict["ALTN_ILS"] = dataCard.AirBasePanel?.ALTN?.Ils;
            dict["ALTN_RWY"] = dataCard.AirBasePanel?.ALTN?.Rwy;
            dict["ALTN_TCN"] = dataCard.AirBasePanel?.ALTN?.Tacan;
            dict["ARR_Airbase"] = dataCard.AirBasePanel?.ARR?.Name;
            dict["ARR_APR"] = dataCard.AirBasePanel?.ARR?.Apr;
            dict["ARR_Elv"] = dataCard.AirBasePanel?.ARR?.Elv;
            dict["ARR_GND"] = dataCard.AirBasePanel?.ARR?.Gnd;
            dict["ARR_ILS"] = dataCard.AirBasePanel?.ARR?.Ils;
            dict["ARR_RWY"] = dataCard.AirBasePanel?.ARR?.Rwy;
            dict["ARR_TCN"] = dataCard.AirBasePanel?.ARR?.Tacan;
            dict["DEP_Airbase"] = dataCard.AirBasePanel?.DEP?.Name;
            dict["DEP_APR"] = dataCard.AirBasePanel?.DEP?.Apr;
            dict["DEP_Elv"] = dataCard.AirBasePanel?.DEP?.Elv;
            dict["DEP_GND"] = dataCard.AirBasePanel?.DEP?.Gnd;
            dict["DEP_ILS"] = dataCard.AirBasePanel?.DEP?.Ils;
            dict["DEP_RWY"] = dataCard.AirBasePanel?.DEP?.Rwy;
            dict["DEP_TCN"] = dataCard.AirBasePanel?.DEP?.Tacan;
            #endregion

            #region PACKAGE FLIGHT SECTION
            var packages = dataCard.Packages;
            // At most the first five packages are shown, and any further entries are ignored. A
            // null or shorter list leaves the missing slots null, so every field for those rows is
            // null.
            var pkg1 = packages != null && packages.Count > 0 ? packages[0] : null;
            var pkg2 = packages != null && packages.Count > 1 ? packages[1] : null;
            var pkg3 = packages != null && packages.Count > 2 ? packages[2] : null;
            var pkg4 = packages != null && packages.Count > 3 ? packages[3] : null;
            var pkg5 = packages != null && packages.Count > 4 ? packages[4] : null;

            // This array keeps the five package slots in display order. The radio loop below
            // relies on that order, because a slot's position decides its radio table row.
            var acTypes = new[] { pkg1, pkg2, pkg3, pkg4, pkg5 };
            dict["Package_acType_0"] = pkg1?.AcType;
            dict["Package_acType_1"] = pkg2?.AcType;
            dict["Package_acType_2"] = pkg3?.AcType;
            dict["Package_acType_3"] = pkg4?.AcType;
            dict["Package_acType_4"] = pkg5?.AcType;

            // A row gets the own-colour highlight exactly when its callsign equals the own
            // callsign. An empty string means the renderer applies no highlight colour. The
            // callsign colours below use the same test, so a row's aircraft type and callsign are
            // always highlighted together.
            colors["Package_acType_0"] = pkg1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_acType_1"] = pkg2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_acType_2"] = pkg3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_acType_3"] = pkg4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_acType_4"] = pkg5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";

            dict["Package_callSign_0"] = pkg1?.CallSign;
            dict["Package_callSign_1"] = pkg2?.CallSign;
            dict["Package_callSign_2"] = pkg3?.CallSign;
            dict["Package_callSign_3"] = pkg4?.CallSign;
            dict["Package_callSign_4"] = pkg5?.CallSign;

            colors["Package_callSign_0"] = pkg1?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_callSign_1"] = pkg2?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_callSign_2"] = pkg3?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_callSign_3"] = pkg4?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";
            colors["Package_callSign_4"] = pkg5?.CallSign == dataCard.OwnCallSign ? Helpers.OwnColor : "";

            dict["Package_idm_0"] = pkg1?.IDM;
            dict["Package_idm_1"] = pkg2?.IDM;
            dict["Package_idm_2"] = pkg3?.IDM;
            dict["Package_idm_3"] = pkg4?.IDM;
            dict["Package_idm_4"] = pkg5?.IDM;

            dict["Package_tacan_0"] = pkg1?.Tacan;
            dict["Package_tacan_1"] = pkg2?.Tacan;
            dict["Package_tacan_2"] = pkg3?.Tacan;
            dict["Package_tacan_3"] = pkg4?.Tacan;
            dict["Package_tacan_4"] = pkg5?.Tacan;

            dict["Package_task_0"] = pkg1?.Task;
            dict["Package_task_1"] = pkg2?.Task;
            dict["Package_task_2"] = pkg3?.Task;
            dict["Package_task_3"] = pkg4?.Task;
            dict["Package_task_4"] = pkg5?.Task;

            dict["Package_uhf_0"] = pkg1?.Uhf;
            dict["Package_uhf_1"] = pkg2?.Uhf;
            dict["Package_uhf_2"] = pkg3?.Uhf;
            dict["Package_uhf_3"] = pkg4?.Uhf;
            dict["Package_uhf_4"] = pkg5?.Uhf;

            dict["Package_vhf_0"] = pkg1?.Vhf;
            dict["Package_vhf_1"] = pkg2?.Vhf;
            dict["Package_vhf_2"] = pkg3?.Vhf;
            dict["Package_vhf_3"] = pkg4?.Vhf;
            dict["Package_vhf_4"] = pkg5?.Vhf;
            #endregion

            #region STEERPOINTS SECTION

            // Steerpoints is indexed 0 to 23 directly, so the list must hold at least 24 entries.
            // Otherwise the indexer throws before any result is returned. Template field numbers
            // are one-based, so STPT_*_1 comes from Steerpoints[0].
            dict["STPT_Action_1"] = dataCard.Steerpoints[0].Action;
            dict["STPT_Alt_1"] = dataCard.Steerpoints[0].Alt;
            dict["STPT_Dist_1"] = dataCard.Steerpoints[0].Dist;
            dict["STPT_Form_1"] = dataCard.Steerpoints[0].Formation;
            dict["STPT_HDG_1"] = dataCard.Steerpoints[0].HDG;
            // Spaces around the slash are removed to save width on the card, for example "A / B"
            // becomes "A/B". A null value stays null because of the ?. operator.
            dict["STPT_Mach_1"] = dataCard.Steerpoints[0].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_1"] = dataCard.Steerpoints[0].MinFuel;
            dict["STPT_TOS_1"] = dataCard.Steerpoints[0].TOS;

            dict["STPT_Action_2"] = dataCard.Steerpoints[1].Action;
            dict["STPT_Alt_2"] = dataCard.Steerpoints[1].Alt;
            dict["STPT_Dist_2"] = dataCard.Steerpoints[1].Dist;
            dict["STPT_Form_2"] = dataCard.Steerpoints[1].Formation;
            dict["STPT_HDG_2"] = dataCard.Steerpoints[1].HDG;
            dict["STPT_Mach_2"] = dataCard.Steerpoints[1].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_2"] = dataCard.Steerpoints[1].MinFuel;
            dict["STPT_TOS_2"] = dataCard.Steerpoints[1].TOS;

            dict["STPT_Action_3"] = dataCard.Steerpoints[2].Action;
            dict["STPT_Alt_3"] = dataCard.Steerpoints[2].Alt;
            dict["STPT_Dist_3"] = dataCard.Steerpoints[2].Dist;
            dict["STPT_Form_3"] = dataCard.Steerpoints[2].Formation;
            dict["STPT_HDG_3"] = dataCard.Steerpoints[2].HDG;
            dict["STPT_Mach_3"] = dataCard.Steerpoints[2].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_3"] = dataCard.Steerpoints[2].MinFuel;
            dict["STPT_TOS_3"] = dataCard.Steerpoints[2].TOS;

            dict["STPT_Action_4"] = dataCard.Steerpoints[3].Action;
            dict["STPT_Alt_4"] = dataCard.Steerpoints[3].Alt;
            dict["STPT_Dist_4"] = dataCard.Steerpoints[3].Dist;
            dict["STPT_Form_4"] = dataCard.Steerpoints[3].Formation;
            dict["STPT_HDG_4"] = dataCard.Steerpoints[3].HDG;
            dict["STPT_Mach_4"] = dataCard.Steerpoints[3].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_4"] = dataCard.Steerpoints[3].MinFuel;
            dict["STPT_TOS_4"] = dataCard.Steerpoints[3].TOS;

            dict["STPT_Action_5"] = dataCard.Steerpoints[4].Action;
            dict["STPT_Alt_5"] = dataCard.Steerpoints[4].Alt;
            dict["STPT_Dist_5"] = dataCard.Steerpoints[4].Dist;
            dict["STPT_Form_5"] = dataCard.Steerpoints[4].Formation;
            dict["STPT_HDG_5"] = dataCard.Steerpoints[4].HDG;
            dict["STPT_Mach_5"] = dataCard.Steerpoints[4].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_5"] = dataCard.Steerpoints[4].MinFuel;
            dict["STPT_TOS_5"] = dataCard.Steerpoints[4].TOS;

            dict["STPT_Action_6"] = dataCard.Steerpoints[5].Action;
            dict["STPT_Alt_6"] = dataCard.Steerpoints[5].Alt;
            dict["STPT_Dist_6"] = dataCard.Steerpoints[5].Dist;
            dict["STPT_Form_6"] = dataCard.Steerpoints[5].Formation;
            dict["STPT_HDG_6"] = dataCard.Steerpoints[5].HDG;
            dict["STPT_Mach_6"] = dataCard.Steerpoints[5].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_6"] = dataCard.Steerpoints[5].MinFuel;
            dict["STPT_TOS_6"] = dataCard.Steerpoints[5].TOS;

            dict["STPT_Action_7"] = dataCard.Steerpoints[6].Action;
            dict["STPT_Alt_7"] = dataCard.Steerpoints[6].Alt;
            dict["STPT_Dist_7"] = dataCard.Steerpoints[6].Dist;
            dict["STPT_Form_7"] = dataCard.Steerpoints[6].Formation;
            dict["STPT_HDG_7"] = dataCard.Steerpoints[6].HDG;
            dict["STPT_Mach_7"] = dataCard.Steerpoints[6].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_7"] = dataCard.Steerpoints[6].MinFuel;
            dict["STPT_TOS_7"] = dataCard.Steerpoints[6].TOS;

            dict["STPT_Action_8"] = dataCard.Steerpoints[7].Action;
            dict["STPT_Alt_8"] = dataCard.Steerpoints[7].Alt;
            dict["STPT_Dist_8"] = dataCard.Steerpoints[7].Dist;
            dict["STPT_Form_8"] = dataCard.Steerpoints[7].Formation;
            dict["STPT_HDG_8"] = dataCard.Steerpoints[7].HDG;
            dict["STPT_Mach_8"] = dataCard.Steerpoints[7].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_8"] = dataCard.Steerpoints[7].MinFuel;
            dict["STPT_TOS_8"] = dataCard.Steerpoints[7].TOS;

            dict["STPT_Action_9"] = dataCard.Steerpoints[8].Action;
            dict["STPT_Alt_9"] = dataCard.Steerpoints[8].Alt;
            dict["STPT_Dist_9"] = dataCard.Steerpoints[8].Dist;
            dict["STPT_Form_9"] = dataCard.Steerpoints[8].Formation;
            dict["STPT_HDG_9"] = dataCard.Steerpoints[8].HDG;
            dict["STPT_Mach_9"] = dataCard.Steerpoints[8].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_9"] = dataCard.Steerpoints[8].MinFuel;
            dict["STPT_TOS_9"] = dataCard.Steerpoints[8].TOS;

            dict["STPT_Action_10"] = dataCard.Steerpoints[9].Action;
            dict["STPT_Alt_10"] = dataCard.Steerpoints[9].Alt;
            dict["STPT_Dist_10"] = dataCard.Steerpoints[9].Dist;
            dict["STPT_Form_10"] = dataCard.Steerpoints[9].Formation;
            dict["STPT_HDG_10"] = dataCard.Steerpoints[9].HDG;
            dict["STPT_Mach_10"] = dataCard.Steerpoints[9].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_10"] = dataCard.Steerpoints[9].MinFuel;
            dict["STPT_TOS_10"] = dataCard.Steerpoints[9].TOS;

            dict["STPT_Action_11"] = dataCard.Steerpoints[10].Action;
            dict["STPT_Alt_11"] = dataCard.Steerpoints[10].Alt;
            dict["STPT_Dist_11"] = dataCard.Steerpoints[10].Dist;
            dict["STPT_Form_11"] = dataCard.Steerpoints[10].Formation;
            dict["STPT_HDG_11"] = dataCard.Steerpoints[10].HDG;
            dict["STPT_Mach_11"] = dataCard.Steerpoints[10].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_11"] = dataCard.Steerpoints[10].MinFuel;
            dict["STPT_TOS_11"] = dataCard.Steerpoints[10].TOS;

            dict["STPT_Action_12"] = dataCard.Steerpoints[11].Action;
            dict["STPT_Alt_12"] = dataCard.Steerpoints[11].Alt;
            dict["STPT_Dist_12"] = dataCard.Steerpoints[11].Dist;
            dict["STPT_Form_12"] = dataCard.Steerpoints[11].Formation;
            dict["STPT_HDG_12"] = dataCard.Steerpoints[11].HDG;
            dict["STPT_Mach_12"] = dataCard.Steerpoints[11].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_12"] = dataCard.Steerpoints[11].MinFuel;
            dict["STPT_TOS_12"] = dataCard.Steerpoints[11].TOS;

            dict["STPT_Action_13"] = dataCard.Steerpoints[12].Action;
            dict["STPT_Alt_13"] = dataCard.Steerpoints[12].Alt;
            dict["STPT_Dist_13"] = dataCard.Steerpoints[12].Dist;
            dict["STPT_Form_13"] = dataCard.Steerpoints[12].Formation;
            dict["STPT_HDG_13"] = dataCard.Steerpoints[12].HDG;
            dict["STPT_Mach_13"] = dataCard.Steerpoints[12].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_13"] = dataCard.Steerpoints[12].MinFuel;
            dict["STPT_TOS_13"] = dataCard.Steerpoints[12].TOS;

            dict["STPT_Action_14"] = dataCard.Steerpoints[13].Action;
            dict["STPT_Alt_14"] = dataCard.Steerpoints[13].Alt;
            dict["STPT_Dist_14"] = dataCard.Steerpoints[13].Dist;
            dict["STPT_Form_14"] = dataCard.Steerpoints[13].Formation;
            dict["STPT_HDG_14"] = dataCard.Steerpoints[13].HDG;
            dict["STPT_Mach_14"] = dataCard.Steerpoints[13].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_14"] = dataCard.Steerpoints[13].MinFuel;
            dict["STPT_TOS_14"] = dataCard.Steerpoints[13].TOS;

            dict["STPT_Action_15"] = dataCard.Steerpoints[14].Action;
            dict["STPT_Alt_15"] = dataCard.Steerpoints[14].Alt;
            dict["STPT_Dist_15"] = dataCard.Steerpoints[14].Dist;
            dict["STPT_Form_15"] = dataCard.Steerpoints[14].Formation;
            dict["STPT_HDG_15"] = dataCard.Steerpoints[14].HDG;
            dict["STPT_Mach_15"] = dataCard.Steerpoints[14].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_15"] = dataCard.Steerpoints[14].MinFuel;
            dict["STPT_TOS_15"] = dataCard.Steerpoints[14].TOS;

            dict["STPT_Action_16"] = dataCard.Steerpoints[15].Action;
            dict["STPT_Alt_16"] = dataCard.Steerpoints[15].Alt;
            dict["STPT_Dist_16"] = dataCard.Steerpoints[15].Dist;
            dict["STPT_Form_16"] = dataCard.Steerpoints[15].Formation;
            dict["STPT_HDG_16"] = dataCard.Steerpoints[15].HDG;
            dict["STPT_Mach_16"] = dataCard.Steerpoints[15].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_16"] = dataCard.Steerpoints[15].MinFuel;
            dict["STPT_TOS_16"] = dataCard.Steerpoints[15].TOS;

            dict["STPT_Action_17"] = dataCard.Steerpoints[16].Action;
            dict["STPT_Alt_17"] = dataCard.Steerpoints[16].Alt;
            dict["STPT_Dist_17"] = dataCard.Steerpoints[16].Dist;
            dict["STPT_Form_17"] = dataCard.Steerpoints[16].Formation;
            dict["STPT_HDG_17"] = dataCard.Steerpoints[16].HDG;
            dict["STPT_Mach_17"] = dataCard.Steerpoints[16].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_17"] = dataCard.Steerpoints[16].MinFuel;
            dict["STPT_TOS_17"] = dataCard.Steerpoints[16].TOS;

            dict["STPT_Action_18"] = dataCard.Steerpoints[17].Action;
            dict["STPT_Alt_18"] = dataCard.Steerpoints[17].Alt;
            dict["STPT_Dist_18"] = dataCard.Steerpoints[17].Dist;
            dict["STPT_Form_18"] = dataCard.Steerpoints[17].Formation;
            dict["STPT_HDG_18"] = dataCard.Steerpoints[17].HDG;
            dict["STPT_Mach_18"] = dataCard.Steerpoints[17].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_18"] = dataCard.Steerpoints[17].MinFuel;
            dict["STPT_TOS_18"] = dataCard.Steerpoints[17].TOS;

            dict["STPT_Action_19"] = dataCard.Steerpoints[18].Action;
            dict["STPT_Alt_19"] = dataCard.Steerpoints[18].Alt;
            dict["STPT_Dist_19"] = dataCard.Steerpoints[18].Dist;
            dict["STPT_Form_19"] = dataCard.Steerpoints[18].Formation;
            dict["STPT_HDG_19"] = dataCard.Steerpoints[18].HDG;
            dict["STPT_Mach_19"] = dataCard.Steerpoints[18].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_19"] = dataCard.Steerpoints[18].MinFuel;
            dict["STPT_TOS_19"] = dataCard.Steerpoints[18].TOS;

            dict["STPT_Action_20"] = dataCard.Steerpoints[19].Action;
            dict["STPT_Alt_20"] = dataCard.Steerpoints[19].Alt;
            dict["STPT_Dist_20"] = dataCard.Steerpoints[19].Dist;
            dict["STPT_Form_20"] = dataCard.Steerpoints[19].Formation;
            dict["STPT_HDG_20"] = dataCard.Steerpoints[19].HDG;
            dict["STPT_Mach_20"] = dataCard.Steerpoints[19].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_20"] = dataCard.Steerpoints[19].MinFuel;
            dict["STPT_TOS_20"] = dataCard.Steerpoints[19].TOS;

            dict["STPT_Action_21"] = dataCard.Steerpoints[20].Action;
            dict["STPT_Alt_21"] = dataCard.Steerpoints[20].Alt;
            dict["STPT_Dist_21"] = dataCard.Steerpoints[20].Dist;
            dict["STPT_Form_21"] = dataCard.Steerpoints[20].Formation;
            dict["STPT_HDG_21"] = dataCard.Steerpoints[20].HDG;
            dict["STPT_Mach_21"] = dataCard.Steerpoints[20].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_21"] = dataCard.Steerpoints[20].MinFuel;
            dict["STPT_TOS_21"] = dataCard.Steerpoints[20].TOS;

            dict["STPT_Action_22"] = dataCard.Steerpoints[21].Action;
            dict["STPT_Alt_22"] = dataCard.Steerpoints[21].Alt;
            dict["STPT_Dist_22"] = dataCard.Steerpoints[21].Dist;
            dict["STPT_Form_22"] = dataCard.Steerpoints[21].Formation;
            dict["STPT_HDG_22"] = dataCard.Steerpoints[21].HDG;
            dict["STPT_Mach_22"] = dataCard.Steerpoints[21].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_22"] = dataCard.Steerpoints[21].MinFuel;
            dict["STPT_TOS_22"] = dataCard.Steerpoints[21].TOS;

            dict["STPT_Action_23"] = dataCard.Steerpoints[22].Action;
            dict["STPT_Alt_23"] = dataCard.Steerpoints[22].Alt;
            dict["STPT_Dist_23"] = dataCard.Steerpoints[22].Dist;
            dict["STPT_Form_23"] = dataCard.Steerpoints[22].Formation;
            dict["STPT_HDG_23"] = dataCard.Steerpoints[22].HDG;
            dict["STPT_Mach_23"] = dataCard.Steerpoints[22].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_23"] = dataCard.Steerpoints[22].MinFuel;
            dict["STPT_TOS_23"] = dataCard.Steerpoints[22].TOS;

            dict["STPT_Action_24"] = dataCard.Steerpoints[23].Action;
            dict["STPT_Alt_24"] = dataCard.Steerpoints[23].Alt;
            dict["STPT_Dist_24"] = dataCard.Steerpoints[23].Dist;
            dict["STPT_Form_24"] = dataCard.Steerpoints[23].Formation;
            dict["STPT_HDG_24"] = dataCard.Steerpoints[23].HDG;
            dict["STPT_Mach_24"] = dataCard.Steerpoints[23].MachGS?.Replace(" / ", "/");
            dict["STPT_MinFuel_24"] = dataCard.Steerpoints[23].MinFuel;
            dict["STPT_TOS_24"] = dataCard.Steerpoints[23].TOS;

            dict["STPT_Form_1"] = dataCard.Steerpoints[0].Formation;
            dict["STPT_Form_2"] = dataCard.Steerpoints[1].Formation;
            dict["STPT_Form_3"] = dataCard.Steerpoints[2].Formation;
            dict["STPT_Form_4"] = dataCard.Steerpoints[3].Formation;
            dict["STPT_Form_5"] = dataCard.Steerpoints[4].Formation;
            dict["STPT_Form_6"] = dataCard.Steerpoints[5].Formation;
            dict["STPT_Form_7"] = dataCard.Steerpoints[6].Formation;
            dict["STPT_Form_8"] = dataCard.Steerpoints[7].Formation;
            dict["STPT_Form_9"] = dataCard.Steerpoints[8].Formation;
            dict["STPT_Form_10"] = dataCard.Steerpoints[9].Formation;
            dict["STPT_Form_11"] = dataCard.Steerpoints[10].Formation;
            dict["STPT_Form_12"] = dataCard.Steerpoints[11].Formation;
            dict["STPT_Form_13"] = dataCard.Steerpoints[12].Formation;
            dict["STPT_Form_14"] = dataCard.Steerpoints[13].Formation;
            dict["STPT_Form_15"] = dataCard.Steerpoints[14].Formation;
            dict["STPT_Form_16"] = dataCard.Steerpoints[15].Formation;
            dict["STPT_Form_17"] = dataCard.Steerpoints[16].Formation;
            dict["STPT_Form_18"] = dataCard.Steerpoints[17].Formation;
            dict["STPT_Form_19"] = dataCard.Steerpoints[18].Formation;
            dict["STPT_Form_20"] = dataCard.Steerpoints[19].Formation;
            dict["STPT_Form_21"] = dataCard.Steerpoints[20].Formation;
            dict["STPT_Form_22"] = dataCard.Steerpoints[21].Formation;
            dict["STPT_Form_23"] = dataCard.Steerpoints[22].Formation;
            dict["STPT_Form_24"] = dataCard.Steerpoints[23].Formation;

            #endregion

            #region RADIO SECTION

            // INTRA FLIGHT CONFIG
            string uhf_callSign = "--";
            string uhf_chNumber = "";
            string vhf_callSign = "--";
            string vhf_chNumber = "";

            string intraFlight_callSign = "";
            // Only the first matching package is used because of the break. With no match, the
            // callsign and channel fields stay empty and both frequencies stay "--".
            for (int i = 0; i < acTypes.Length; ++i)
            {
                // The comparison uses ordinal string equality and is case-sensitive. An absent
                // package slot is passed over, also when OwnCallSign is null.
                if (acTypes[i] != null && acTypes[i].CallSign == dataCard.OwnCallSign)
                {
                    // The first package entry whose callsign equals the own callsign selects the
                    // radio table row at index i + 14. For example, the third package (i = 2)
                    // reads compTable[16]. The radio table therefore needs at least 19 rows to
                    // cover all five package positions.
                    uhf_callSign = compTable[i + 14].UhFformatted ?? ""; // + 14 - offset to the Wing member UHF frequency
                    // Channel labels are one-based while compTable is zero-based, so row 16 is
                    // shown as "[17]". The same index + 1 rule holds for every fixed channel label
                    // below, for example compTable[1] shown as "[2]".
                    uhf_chNumber = $"[{i + 14 + 1}]";
                    vhf_callSign = compTable[i + 14].VhFformatted ?? ""; // + 14 - offset to the Wing member VHF frequency
                    vhf_chNumber = $"[{i + 14 + 1}]";

                    intraFlight_callSign = acTypes[i].CallSign;
                    break;
                }
            }
            dict["RAD_INTRA_FLIGHT_CALLSIGN"] = intraFlight_callSign;
            dict["RAD_INTRA_FLIGHT_UHF"] = uhf_callSign;
            dict["RAD_INTRA_FLIGHT_UHF_CH"] = uhf_chNumber;
            dict["RAD_INTRA_FLIGHT_VHF"] = vhf_callSign;
            dict["RAD_INTRA_FLIGHT_VHF_CH"] = vhf_chNumber;
            // RadioComment is read through its indexer, so a key missing from the table throws
            // KeyNotFoundException.
            dict["RAD_INTRA_FLIGHT_NOTES"] = RadioComment["IntraFlight"];

            // GUARD CONFIG
            dict["RAD_GUARD_CALLSIGN"] = "None";
            // These are the standard international guard frequencies and are fixed regardless of
            // mission data.
            dict["RAD_GUARD_UHF"] = "243.000"; // Guard UHF
            dict["RAD_GUARD_VHF"] = "121.500"; // Guard VHF
            dict["RAD_GUARD_NOTES"] = RadioComment["Guard"];

            // COMMON CONFIG
            dict["RAD_COMMON_CALLSIGN"] = null;
            // The common frequencies and their channel are constants and do not come from the
            // radio table.
            dict["RAD_COMMON_UHF"] = "339.500"; //Common UHF
            dict["RAD_COMMON_UHF_CH"] = "[14]"; //Common UHF Channel
            dict["RAD_COMMON_VHF"] = "119.500"; //Common VHF
            dict["RAD_COMMON_VHF_CH"] = "[14]"; //Common VHF Channel
            dict["RAD_COMMON_NOTES"] = "Advisory/UNICOM";

            // CHECK IN CONFIG
            string check_in_callSign = "None";
            string check_in_uhf = "--";
            string check_in_vhf = "--";
            string check_in_notes = "";

            // TACTICAL CONFIG
            string tactical_callSign = "None";
            string tactical_uhf = "--";
            string tactical_vhf = "--";
            string tactical_notes = "";

            // AWACS takes precedence over JSTAR. When AWACS is present it fills both check-in and
            // tactical. When only JSTAR is present, only tactical is filled and check-in stays
            // "None" with "--" frequencies.
            if (!string.IsNullOrEmpty(dataCard.Support.AWACS.AcType))
            {
                // Only the first space-separated word of the aircraft type is used as the
                // callsign, for example "Alpha 1" becomes "Alpha". The surrounding IsNullOrEmpty
                // check guarantees a non-empty string here, so Split always yields at least one
                // element.
                check_in_callSign = dataCard.Support.AWACS.AcType?.Split(' ')[0];
                check_in_uhf = compTable[4].UhFformatted ?? ""; // AWACS UFH
                check_in_notes = RadioComment["CheckIn"];

                tactical_callSign = dataCard.Support.AWACS.AcType?.Split(' ')[0];
                tactical_uhf = compTable[5].UhFformatted ?? ""; // AWACS UFH
                tactical_notes = RadioComment["Tactical"];
            }
            else if (!string.IsNullOrEmpty(dataCard.Support.JSTAR.AcType))
            {
                tactical_callSign = dataCard.Support.JSTAR.AcType?.Split(' ')[0];
                tactical_uhf = compTable[5].UhFformatted ?? ""; // AWACS UFH
                tactical_notes = RadioComment["Tactical"];
            }

            dict["RAD_CHECK_IN_CALLSIGN"] = check_in_callSign;
            dict["RAD_CHECK_IN_UHF"] = check_in_uhf;
            // The channel labels are written even when no AWACS or JSTAR is present, so the card
            // always shows "[5]" and "[6]" next to the "--" frequencies.
            dict["RAD_CHECK_IN_UHF_CH"] = "[5]"; //AWACS UHF Channel
            dict["RAD_CHECK_IN_VHF"] = check_in_vhf;
            dict["RAD_CHECK_IN_NOTES"] = check_in_notes;

            dict["RAD_TACTICAL_CALLSIGN"] = tactical_callSign;
            dict["RAD_TACTICAL_UHF"] = tactical_uhf;
            dict["RAD_TACTICAL_UHF_CH"] = "[6]"; // AWACS STRIKE UHF CH
            dict["RAD_TACTICAL_VHF"] = tactical_vhf;
            dict["RAD_TACTICAL_NOTES"] = tactical_notes;

            //TANKER CONFIG
            string tanker_callSign = "";
            string tanker_uhf = "--";
            string tanker_chUhf = "";
            string tanker_vhf = "--";
            string tanker_notes = "";
            // Only the first tanker feeds the radio section. Without it the callsign and channel
            // stay empty and the UHF field shows "--".
            if (!string.IsNullOrEmpty(dataCard.Support.Tanker_1.AcType))
            {
                tanker_callSign = dataCard.Support.Tanker_1.AcType?.Split(' ')[0];
                tanker_uhf = compTable[12].UhFformatted ?? ""; // Tanker 1 UFH
                tanker_notes = RadioComment["Tanker"];
                // This label matches compTable[12] under the index + 1 rule.
                tanker_chUhf = "[13]";
            }

            dict["RAD_TANKER_CALLSIGN"] = tanker_callSign;
            dict["RAD_TANKER_UHF"] = tanker_uhf;
            dict["RAD_TANKER_UHF_CH"] = tanker_chUhf; // Tanker 1 UFH
            dict["RAD_TANKER_VHF"] = tanker_vhf;
            dict["RAD_TANKER_NOTES"] = tanker_notes;

            // DEP CONFIG
            dict["RAD_DEP_APR_ATIS_CALLSIGN"] = dataCard.AirBasePanel?.ARR?.Name ?? "";
            dict["RAD_DEP_ARR_ATIS_UHF"] = "--";
            dict["RAD_DEP_ARR_ATIS_VHF"] = compTable[1].VhFformatted ?? "";
            dict["RAD_DEP_ARR_ATIS_VHF_CH"] = "[2]";
            dict["RAD_DEP_ARR_ATIS_NOTES"] = RadioComment["DepArr"];

            dict["RAD_DEP_APR_GROUND_CALLSIGN"] = dataCard.AirBasePanel?.ARR?.Name ?? "";
            dict["RAD_DEP_ARR_GROUND_UHF"] = compTable[1].UhFformatted ?? "";
            dict["RAD_DEP_ARR_GROUND_UHF_CH"] = "[2]";
            dict["RAD_DEP_ARR_GROUND_VHF"] = "--";
            dict["RAD_DEP_ARR_GROUND_NOTES"] = RadioComment["DepArr"];

            dict["RAD_DEP_APR_TOWER_CALLSIGN"] = dataCard.AirBasePanel?.ARR?.Name ?? "";
            dict["RAD_DEP_ARR_TOWER_UHF"] = compTable[2].UhFformatted ?? "";
            dict["RAD_DEP_ARR_TOWER_UHF_CH"] = "[3]";
            dict["RAD_DEP_ARR_TOWER_VHF"] = compTable[2].VhFformatted ?? "";
            dict["RAD_DEP_ARR_TOWER_VHF_CH"] = "[3]";
            dict["RAD_DEP_ARR_TOWER_NOTES"] = RadioComment["DepArr"];

            dict["RAD_DEP_APR_CALLSIGN"] = dataCard.AirBasePanel?.ARR?.Name ?? "";
            dict["RAD_DEP_ARR_UHF"] = compTable[3].UhFformatted ?? "";
            dict["RAD_DEP_ARR_UHF_CH"] = "[4]";
            dict["RAD_DEP_ARR_VHF"] = "--";
            dict["RAD_DEP_ARR_NOTES"] = RadioComment["DepArr"];

            // Alternate airbase rows use radio table rows 9 to 11, shown as channels [10] to [12].
            dict["RAD_ALT_ATIS_CALLSIGN"] = dataCard.AirBasePanel?.ALTN?.Name ?? "";
            dict["RAD_ALT_ATIS_UHF"] = "--";
            dict["RAD_ALT_ATIS_VHF"] = compTable[9].VhFformatted ?? "";
            dict["RAD_ALT_ATIS_VHF_CH"] = "[10]";
            dict["RAD_ALT_ATIS_NOTES"] = RadioComment["Alt"];

            dict["RAD_ALT_APPROACH_CALLSIGN"] = dataCard.AirBasePanel?.ALTN?.Name ?? "";
            dict["RAD_ALT_APPROACH_UHF"] = compTable[9].UhFformatted ?? "";
            dict["RAD_ALT_APPROACH_UHF_CH"] = "[10]";
            dict["RAD_ALT_APPROACH_VHF"] = "--";
            dict["RAD_ALT_APPROACH_NOTES"] = RadioComment["Alt"];

            dict["RAD_ALT_TOWER_CALLSIGN"] = dataCard.AirBasePanel?.ALTN?.Name ?? "";
            dict["RAD_ALT_TOWER_UHF"] = compTable[10].UhFformatted ?? "";
            dict["RAD_ALT_TOWER_UHF_CH"] = "[11]";
            dict["RAD_ALT_TOWER_VHF"] = compTable[10].VhFformatted ?? "";
            dict["RAD_ALT_TOWER_VHF_CH"] = "[11]";
            dict["RAD_ALT_TOWER_NOTES"] = RadioComment["Alt"];

            dict["RAD_ALT_GROUND_CALLSIGN"] = dataCard.AirBasePanel?.ALTN?.Name ?? "";
            dict["RAD_ALT_GROUND_UHF"] = compTable[11].UhFformatted ?? "";
            dict["RAD_ALT_GROUND_UHF_CH"] = "[12]";
            dict["RAD_ALT_GROUND_VHF"] = "--";
            dict["RAD_ALT_GROUND_NOTES"] = RadioComment["Alt"];

            #endregion

            return (dict, colors);
        }

        /// <summary>
        /// Returns the first case-sensitive "Day" followed by digits, for example "Op Day12 Strike"
        /// gives "Day12". Null, empty or non-matching input gives an empty string, and lower-case
        /// "day12" does not match.
        /// </summary>
        public static string ExtractDay(string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            Match match = Regex.Match(input, @"Day\d+");
            return match.Success ? match.Value : string.Empty;
        }

        /// <summary>
        /// Fixed note texts for the radio rows, looked up by the keys used in Build. Build reads
        /// each key it needs through the indexer, so every key it uses must stay present here.
        /// </summary>
        private static readonly Dictionary<string, string> RadioComment = new Dictionary<string, string>
        {
            ["IntraFlight"] = "Flight management Comms",
            ["Guard"] = "Distress/Emergency",
            ["Common"] = "Advidory/UNICOM",
            ["CheckIn"] = "AWACS: Global Check-In",
            ["Tactical"] = "AWACS: Package Comms",
            ["Tanker"] = "Boom Operator",
            ["Dep"] = "Departure Airbase",
            ["Arr"] = "Arrival Airbase",
            ["DepArr"] = "Dep/Arr Airbase",
            ["Alt"] = "Alternate Airbase"
        };

    }
}
