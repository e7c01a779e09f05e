using BridaVex.commands.sim;
using BridaVex.setup;
using BridaVex.sharedMem;
using BridaVex.BmsUnits;
using System.Collections.Generic;
using System.Threading;

namespace BridaVex.commands.other
{
    public class DynamicChecks
    {
        private readonly int _sleepTime;

        public DynamicChecks(int sleepTime)
        {
            // The sleep time is taken in seconds and stored in milliseconds, so 5 becomes 5000.
            _sleepTime = sleepTime * 1000;
        }

        public void Check()
        {
            // Waits before any check, so each call first pauses the thread for the whole delay.
            Thread.Sleep(_sleepTime);

            if (ConfigFile.IsTrue("EnableStatusReport") == false) return;
            Dictionary<string, object> sessionState = Globals.SessionState;

            if (!Config.IsProcessRunning("Falcon BMS")) return;

            Globals.DraroNoBmsDynamicCheckIsRunning = true;
            var isJoysticLoadedProfileFlag = Globals.vaProxy.GetBoolean("isJoystickProfileLoaded");
            bool isButtonReport = false;
            if (isJoysticLoadedProfileFlag == true)
            {
                isButtonReport = true;
            }

            // Nothing below, including air watch and the status report, runs unless the sim
            // reports flying.
            if (!SharedMem.GetStatus("isFlying")) return;
            if (ConfigFile.IsTrue("EnableJoystickLoaded") && !Globals.DraroNoJoystickIsLoaded && !isButtonReport)
            {
                Config.SaySomething("Verify Joystick profile is loaded", true, 70);
            }

            var currentTimeSince = int.Parse(SharedMem.GetReadings("currentTime")) / 60;

            // Gear, laser, recording and autosave prompts apply only while airborne.
            if (!SharedMem.GetStatus("isOnGround"))
            {
                if (ConfigFile.IsTrue("CheckGearUp"))
                {
                    string gear = SharedMem.GetReadings("gearPos");
                    // The extra 10 gives a margin above the configured threshold before the gear
                    // warning is spoken.
                    var lowerThreshold = int.Parse(ConfigFile.GetEntry("GearDownThreshold")) + 10;
                    var indicateAirSpeed = SharedMem.GetReadings("IndicatedAirspeed");
                    if (gear == "dn" && indicateAirSpeed > lowerThreshold)
                    {
                        Config.SaySomething("Attention, Landing gear are still down.", true, 70);
                    }
                }

                if (ConfigFile.IsTrue("EnableLaseCode") && !Globals.DraroNoLaserCodeIsLoad)
                {
                    Config.SaySomething("Verify laser code is set", true, 70);
                }

                if (ConfigFile.IsTrue("AutoAVTR"))
                {
                    if (SharedMem.GetStatus("AVTR") == false)
                    {
                        Globals.Callbacks.Press("SimAVTRSwitchOn", "AVTR Recording started", 100, 1, "Falcon BMS", 500, 250);
                    }
                }

                if (sessionState.ContainsKey("DraroNoIsAutoSave"))
                {
                    if (Globals.SessionState["DraroNoIsAutoSave"])
                    {
                        if (CheckInterval("AutoSaveInterval", "DraroNoLastSave"))
                        {
                            GameIO.SaveGame();
                            Globals.SessionState["DraroNoLastSave"] = currentTimeSince;
                        }
                    }
                }
            }

            if (ConfigFile.IsTrue("enableAirWatch"))
            {
                if (CheckInterval("airwatchInterval", "DraroNoBmsLastAirWatchCheck"))
                {
                    // The stamp is set before air watch runs, so a failing air watch call still
                    // waits a full interval before retrying.
                    Globals.SessionState["DraroNoBmsLastAirWatchCheck"] = currentTimeSince;
                    Debug.Print("Dynamic: Airwatch", 0, "purple");

                    var productId = Licensing.GenProductId("DraroNo_BMS", "normal");
                    BmsUnits.Command.AirWatch("AirWatch", false, true, true);
                }
            }

            if (!sessionState.ContainsKey("DraroNoIsStatusReport")) return;

            var currentTime = CheckInterval("StatusReportInterval", "DraroNoLastCheck");
            if (currentTime)
            {
                if (Globals.SessionState["DraroNoIsStatusReport"])
                {
                    Debug.Print("Dynamic check...", 0, "purple");
                    Sim.MyStatus();
                    // The stamp is set only when the report is enabled, so a disabled report keeps
                    // the interval due.
                    Globals.SessionState["DraroNoLastCheck"] = currentTimeSince;
                }
            }
        }

        /// <summary>
        /// True when at least the configured interval has passed since the stamp under lastCheck.
        /// Both values are currentTime divided by 60, on a 1440-unit day, so a negative difference
        /// is treated as crossing midnight.
        /// </summary>
        private static bool CheckInterval(string intervalVar, string lastCheck)
        {
            var finallyValue = false;
            var interval = int.Parse(ConfigFile.GetEntry(intervalVar));
            var currentTimeSince = int.Parse(SharedMem.GetReadings("currentTime")) / 60;
            // Throws if the key was never seeded in SessionState, because the cast needs an int
            // value.
            var lastCheckValue = (int)Globals.SessionState[lastCheck];

            var diff = currentTimeSince - lastCheckValue;

            // 9999 marks a stamp never set. It is replaced by the current time and no action
            // fires, so the first interval starts now rather than at time zero.
            if (lastCheckValue == 9999) 
            {
                Globals.SessionState[lastCheck] = currentTimeSince;
                return false;
            }

            if (diff >= 0)
            {
                if (diff >= interval) finallyValue = true;
            }
            else
            {
                // Day wrap example: last stamp 1430 and current 5 gives 10 + 5 = 15, which fires
                // if the interval is 15 or less.
                var remainDayMinute = 1440 - lastCheckValue;
                var minuteForNextDay = remainDayMinute + currentTimeSince;
                if (minuteForNextDay >= interval) finallyValue = true;

            }

            return finallyValue;
        }
    }
}
