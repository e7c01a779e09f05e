using System;
using System.Collections.Generic;
using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.setup;
namespace BridaVex.Reports.Templates
{
   /// <summary>
   /// Builds the filled values for the second briefing page from Globals.DataCard. It returns the
   /// value dictionary together with a format dictionary that this method never fills, so callers
   /// get an empty formats map.
   /// </summary>
   public static class Page2
    {
        /// <summary>
        /// Keys must match Page2_Data and Page2_TokenFormatMap character for character, including
        /// spaces and case, as in "AC Type" and the lowercase "tanker2". A key spelled differently
        /// here creates a new field instead of filling the template one.
        /// </summary>
        public static (Dictionary<string, object> data, Dictionary<string, string> formats) Build()
        {
            // d and b are read once at the start. If Globals.DataCard, its Briefing, LoadoutBrf or
            // any Support entry is null, the later member access throws NullReferenceException,
            // and no partial result is returned.
            var d = Globals.DataCard;
            var b = Globals.DataCard.Briefing;

            var data = new Dictionary<string, object>();
            var fmt = new Dictionary<string, string>();

            data["Aircraft"] = b.Aircraft;
            data["Briefing_airbase"] = b.Airbase;

            // FIXED slots: intel 0–5
            var intel = Helpers.FillSlotsFromList(b.Intel, 6, 100);
            // The slot count passed to FillSlotsFromList must be at least 6, because indices 0
            // through 5 are read directly. Asking for fewer slots would throw when the list is
            // indexed. Intel, objective and situation all follow this same rule.
            data["Briefing_intel_0"] = intel[0];
            data["Briefing_intel_1"] = intel[1];
            data["Briefing_intel_2"] = intel[2];
            data["Briefing_intel_3"] = intel[3];
            data["Briefing_intel_4"] = intel[4];
            data["Briefing_intel_5"] = intel[5];

            //  FIXED slots: objective 0–5
            var objective = Helpers.FillSlotsFromList(b.MissionObjective, 6, 100);
            data["Briefing_objective_0"] = objective[0];
            data["Briefing_objective_1"] = objective[1];
            data["Briefing_objective_2"] = objective[2];
            data["Briefing_objective_3"] = objective[3];
            data["Briefing_objective_4"] = objective[4];
            data["Briefing_objective_5"] = objective[5];

            //  FIXED slots: situation 0–5
            var situation = Helpers.FillSlotsFromList(b.Situation, 6, 100);
            data["Briefing_situation_0"] = situation[0];
            data["Briefing_situation_1"] = situation[1];
            data["Briefing_situation_2"] = situation[2];
            data["Briefing_situation_3"] = situation[3];
            data["Briefing_situation_4"] = situation[4];
            data["Briefing_situation_5"] = situation[5];

            // Dictionary indexer assignment overwrites silently, so writing a key twice keeps only
            // the last value and raises no error.
            data["callsign"] = b.Callsign;
            data["descp"] = b.YourDescp;
            data["description"] = b.Description;

            // Loadout
            data["Loadout_AA"] = d.LoadoutBrf.AA;
            data["Loadout_AG"] = d.LoadoutBrf.AG;
            data["Loadout_ECM"] = d.LoadoutBrf.ECM;
            data["Loadout_Tanks"] = d.LoadoutBrf.Tanks;

            data["mission"] = b.Mission;
            data["Package"] = b.Package;
            data["Squadron"] = b.Squadron;
            data["takeoff"] = b.Takeoff;

            // The five support aircraft share one field set (AcType, Loc, Notes, Tacan, Uhf, Vhf).
            // Only the key prefix differs, and that prefix is not consistent: "Tanker1" starts
            // uppercase while "tanker2" starts lowercase.
            data["Tanker1_AC Type"] = d.Support.Tanker_1.AcType;
            data["Tanker1_LOC"] = d.Support.Tanker_1.Loc;
            data["Tanker1_Notes"] = d.Support.Tanker_1.Notes;
            data["Tanker1_TACAN"] = d.Support.Tanker_1.Tacan;
            data["Tanker1_UHF"] = d.Support.Tanker_1.Uhf;
            data["Tanker1_VHF"] = d.Support.Tanker_1.Vhf;

            data["tanker2_AC Type"] = d.Support.Tanker_2.AcType;
            data["tanker2_LOC"] = d.Support.Tanker_2.Loc;
            data["tanker2_Notes"] = d.Support.Tanker_2.Notes;
            data["tanker2_TACAN"] = d.Support.Tanker_2.Tacan;
            data["tanker2_UHF"] = d.Support.Tanker_2.Uhf;
            data["tanker2_VHF"] = d.Support.Tanker_2.Vhf;

            data["AWACS_AC Type"] = d.Support.AWACS.AcType;
            data["AWACS_LOC"] = d.Support.AWACS.Loc;
            data["AWACS_Notes"] = d.Support.AWACS.Notes;
            data["AWACS_TACAN"] = d.Support.AWACS.Tacan;
            data["AWACS_UHF"] = d.Support.AWACS.Uhf;
            data["AWACS_VHF"] = d.Support.AWACS.Vhf;

            data["JSTAR_AC Type"] = d.Support.JSTAR.AcType;
            data["JSTAR_LOC"] = d.Support.JSTAR.Loc;
            data["JSTAR_Notes"] = d.Support.JSTAR.Notes;
            data["JSTAR_TACAN"] = d.Support.JSTAR.Tacan;
            data["JSTAR_UHF"] = d.Support.JSTAR.Uhf;
            data["JSTAR_VHF"] = d.Support.JSTAR.Vhf;

            data["FAC_AC Type"] = d.Support.FAC.AcType;
            data["FAC_LOC"] = d.Support.FAC.Loc;
            data["FAC_Notes"] = d.Support.FAC.Notes;
            data["FAC_TACAN"] = d.Support.FAC.Tacan;
            data["FAC_UHF"] = d.Support.FAC.Uhf;
            data["FAC_VHF"] = d.Support.FAC.Vhf;

            data["task"] = b.YourTask;
            data["tot"] = b.Tot;
            data["bingoFuel"] = b.BingoFuel;
            data["totalFuel"] = b.TotalFuel;

            // fmt is returned empty. Per-field formatting comes from Page2_TokenFormatMap.Get
            // instead, and that lookup falls back to TokenFormat.Default for any token it does not
            // list.
            return (data, fmt);
        }
    }
}
