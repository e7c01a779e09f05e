using System;
using System.Collections.Generic;
using BridaVex.BmsFile.BMSUtils;
using BridaVex.sharedMem;
using BridaVex.setup;

// ReSharper disable PossibleNullReferenceException
// ReSharper disable SwitchStatementMissingSomeCases

namespace BridaVex.BmsUnits
{
    public class BmsDbGen
    {
        public List<MyUnit> AllUnits { get; }
        public BmsFile.BMSUtils.BmsFile BmsFile;
        public BmsUnitDatabase Units { get; }
        public bool IsDebug { get; private set; }

        public BmsDbGen(string sayText = "", bool isDebug = false, bool deleteSave = true, bool isGenBriefing = true, bool isQuiet = false)
        {
            // The deleteSave argument is always overwritten here, so the quick-save and delete
            // only happen while the simulator is running, whatever the caller passed.
            deleteSave = Config.IsFalconRunning(true);// always delete the save game file
            IsDebug = isDebug;
            try
            {
                if(!isQuiet)
                    Config.SaySomethingN(sayText);
                if (deleteSave)
                {
                    Globals.Callbacks.Press("CampaignQuickSave", "", 100, 1, "Falcon BMS", 100, 250); // do defensive save 
                    // Gives the simulator time to write the quick-save before the file is read;
                    // too short a wait can leave the read failing.
                    System.Threading.Thread.Sleep(700);
                }

                BmsFile = new BmsFile.BMSUtils.BmsFile(deleteSave, "quickSave", isFolder: true, IsGenBriefing: isGenBriefing); // read bms files , create briefing and write data file to temp directory
                // On a failed read, AllUnits and Units stay null, so callers must check them
                // before use.
                if (!BmsFile.IsDataRead)
                {
                    WellaVo.WriteToVaLog("BMS file data could not be read", "orange");
                    return;
                }

                BmsFile.MyCamp.BuildObjectiveIndex() ;
                BmsFile.MyCamp.FillAllUnits("All", 0);
                AllUnits = BmsFile.MyCamp.myUnits;
                Units = new BmsUnitDatabase(BmsFile, AllUnits);

                // Runs only after the units are copied out, so the save can be removed; an
                // exception earlier skips this and leaves the save in place.
                BmsFile.DeleteSavedGame();

            }
            catch (Exception ex)
            {
                WellaVo.LogException(ex, "BmsDbGen");
            }

        }

        private double GetGroundThreatRange(string threatName)
        {
            double globalGroundRange = double.Parse(ConfigFile.GetEntry("globalGroundRange"));
            // Computed but never returned; naval threats use the same path as ground ones.
            double globalNavalRange = double.Parse(ConfigFile.GetEntry("threatsNavalRange")) * .869; // convert SM to Nm

            if (ConfigFile.IsTrue("useGlobalGroundRange"))
                return globalGroundRange;
            var type = BmsFile.MyCamp.GetSAMCodeForVehicle(threatName);
            var rng = BmsFile.MyCamp.GetSAMRng(type); // this one is in feet

            // Feet to nautical miles via 6076.12, e.g. 60761.2 ft gives 10; the double divisor
            // avoids truncation.
            double rngNm = rng / 6076.12;

            return rngNm;
        }
        public enum UnitCategory
        {
            Unknown, Air, Ground, Naval, Fighter, Attack, AttackHelicopter, Bomber, Transport, Tanker, AirDefense, SAM, AAA, TaskForce, Vehicle
        }

        public void UpdateOwnPosition()
        {
            List<string> datakeys = new List<string> { "latitude", "longitude" };
            Dictionary<string, dynamic> values = SharedMem.GetReadings(datakeys);

            // Get latitude and longitude values, handling potential type discrepencies
            var latitude = Convert.ToDouble(values["latitude"]);
            var longitude = Convert.ToDouble(values["longitude"]);

            // Call the method to update owners position
            Units.SetOwnPosition(latitude,longitude);

        }
    }
}
