using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;

using BridaVex.BmsFile.BMSUtils.Briefing_WDP;
using BridaVex.BmsUnits;
using BridaVex.commands.cni;
using BridaVex.commands.icp;
using BridaVex.commands.MFD;
using BridaVex.commands.other;
using BridaVex.keyStrokes;
using BridaVex.map;
using BridaVex.setup;
using BridaVex.sharedMem;
using BridaVex.VA;

namespace BridaVex.commands.sim
{
    /// <summary>
    /// Executing sim commands
    /// </summary>
    public class Sim
    {
        static Dictionary<string, Airport> _airportsData;

        /// <summary>
        /// Parses the command arguments from the sentence and calls the appropriate function.
        /// </summary>
        public Sim()
        {
            // The airport table is static, so each new instance replaces it for all instances.
            _airportsData = Globals.DraroNoAirportsData;
            return;
        }

        public void ShowFrameRate()
        {
            // Toggled on, held five seconds, then toggled off, so the display is only shown
            // briefly.
            Globals.Callbacks.Press("OTWToggleFrameRate", "", 100, 1, "Falcon BMS");
            Thread.Sleep(5000);
            Globals.Callbacks.Press("OTWToggleFrameRate", "", 100, 1, "Falcon BMS");
        }

        public void TimeAccelerate(string direction)
        {
            string reply;
            switch (direction)
            {
                case "up":
                    reply = "step up";
                    Globals.Callbacks.Press("TimeAccelerateInc", "", 100, 1, "Falcon BMS");
                    ++Globals.TimeStepUpCount;
                    break;
                case "dn":
                    reply = "step down";
                    Globals.Callbacks.Press("TimeAccelerateDec", "", 100, 1, "Falcon BMS");
                    --Globals.TimeStepUpCount;
                    break;
                case "norm":
                    reply = "normal";
                    // TimeStepUpCount records the net steps taken through this class; "norm"
                    // undoes exactly that many in the opposite direction. Example: count 3 presses
                    // Dec three times, count -2 presses Inc twice. Steps changed by other means
                    // are not counted.
                    if (Globals.TimeStepUpCount > 0)
                    {
                        for (int i = 0; i < Globals.TimeStepUpCount; i++)
                            Globals.Callbacks.Press("TimeAccelerateDec", "", 100, 1, "Falcon BMS");
                    }
                    else if (Globals.TimeStepUpCount < 0)
                    {
                        for (int i = 0; i < (-1 * Globals.TimeStepUpCount); i++)
                            Globals.Callbacks.Press("TimeAccelerateInc", "", 100, 1, "Falcon BMS");
                    }
                    // Reset after undoing, so the next "norm" starts from normal speed.
                    Globals.TimeStepUpCount = 0;
                    break;
                default:
                    reply = "unable";
                    break;
            }

            Config.SaySomething(reply, true);
            return;
        }

        /// <summary>
        /// Displays the MP online status for 5 seconds
        /// </summary>
        public void ShowOnlineStatus()
        {
            Globals.Callbacks.Press("OTWToggleFrameRate", "", 100, 1, "Falcon BMS");
            Thread.Sleep(5000);
            Globals.Callbacks.Press("OTWToggleFrameRate", "", 100, 1, "Falcon BMS");
            return;
        }

        /// <summary>
        /// Displays the score for 5 seconds
        /// </summary>
        public void ShowScoreDisplay()
        {
            // show the score list
            Globals.Callbacks.Press("OTWToggleScoreDisplay", "", 100, 1, "Falcon BMS");
            Thread.Sleep(5000);
            // hide the score list
            Globals.Callbacks.Press("OTWToggleScoreDisplay", "", 100, 1, "Falcon BMS");
            return;
        }

        /// <summary>
        /// Prepares the aircraft for a refueling
        /// </summary>
        public void PrepForRefuel()
        {
            Action runCommands = () =>
            {
                Globals.Callbacks.Press("SimHUDDEDDED", "", 100, 1, "Falcon BMS");
                Icp.SelectSubPage("ALOW", "");
                Globals.Callbacks.Press("SimFuelDoorOpen", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimLaserArmOff", "", 100, 1, "Falcon BMS");

                if (ConfigFile.IsTrue("PrepForRefuelGetTanker"))
                {
                    // Fills Globals.NearestTanker, which is read right after; the tanker may still
                    // be null, and then no TACAN or UHF is set.
                    BmsUnits.Command.NearestTanker(false, true, false);
                    Support tanker = Globals.NearestTanker;

                    if (tanker != null)
                    {
                        if (!string.IsNullOrEmpty(tanker.Tacan))
                        {
                            // strip type from tacan code, in form <CODE><TYPE>
                            string tacanCode = tanker.Tacan.Substring(0, tanker.Tacan.Length - 1);
                            string tacanType = tanker.Tacan.Substring(tanker.Tacan.Length - 1, 1); // X or Y only supported types right now
                            Icp.SetTacanChannel(tacanCode, tacanType, true);
                        }

                        if (!string.IsNullOrEmpty(tanker.Uhf))
                        {
                            // The ICP takes the frequency without the dot, so "123.4" is entered
                            // as "1234".
                            var fr = tanker.Uhf.Replace(".", ""); // freq in icp: 123.4 -> 1234
                            Icp.SetComFreq("1", fr);
                        }
                    }
                }
            };
            // The whole sequence runs through RunIcpCommand so the ICP steps run through that
            // single entry point.
            CmdSelect.RunIcpCommand(runCommands);
            return;
        }

        /// <summary>
        /// Unprepares the aircraft for a refueling
        /// </summary>
        public void UnPrepForRefuel()
        {
            Globals.Callbacks.Press("SimHUDDEDOff", "", 100, 1, "Falcon BMS");
            Icp.Press("RTN", 1);
            Globals.Callbacks.Press("SimFuelDoorClose", "", 100, 1, "Falcon BMS");
            return;
        }

        /// <summary>
        /// Prepares the aircraft for a dogfight
        /// </summary>
        public void FenceIn()
        {
            Globals.Callbacks.Press("SimArmMasterArm", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimLaserArmOn", "", 100, 1, "Falcon BMS");
            if (ConfigFile.IsTrue("FenceInLightsOff"))
            {
                Globals.Callbacks.Press("SimExtlMasterOff", "", 100, 1, "Falcon BMS");
            }
            Config.SaySomething("in", true);
            if (ConfigFile.IsTrue("fenceInLaserCmbt"))
                CmdSelect.RunIcpCommand(() => Icp.SetLastCmbt());
            return;
        }

        /// <summary>
        /// Prepares the aircraft for a non-dangerous flight
        /// </summary>
        public void FenceOut()
        {
            Globals.Callbacks.Press("SimSafeMasterArm", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimLaserArmOff", "", 100, 1, "Falcon BMS");
            if (ConfigFile.IsTrue("fenceOutLightsOn"))
            {
                Globals.Callbacks.Press("SimExtlMasterNorm", "", 100, 1, "Falcon BMS");
            }
            Config.SaySomething("out", true);
            return;
        }

        /// <summary>
        /// Sets the trim for f18
        /// </summary>
        public void SimF18FCSTOTrim()
        {
            Globals.Callbacks.Press("SimF18FCSTOTrim", "Setting trim", 3000, 1, "Falcon BMS");
        }
        /// <summary>
        /// Sets the HSI nav mode
        /// </summary>
        public void SetNavMode(string mode = "", bool isQuiet = true)
        {
            if (mode == "")
                mode = BridaVex.setup.Globals.vaProxy.Command.Segment(3);
            int curNavMode;
            switch (mode)
            {
                case "ils tacan":
                case "i l s tacan":
                    curNavMode = 0;
                    break;
                case "tacan":
                    curNavMode = 1;
                    break;
                case "nav":
                    curNavMode = 2;
                    break;
                // Any unrecognised mode word maps to position 3.
                default:
                    curNavMode = 3;
                    break;
            }
            // Throws FormatException if the shared-memory reading is not an integer.
            var modus = int.Parse(SharedMem.GetReadings("navMode"));

            // Nothing is pressed or said when the HSI is already in the requested mode.
            if (modus == curNavMode)
                return;

            // HSI mode only steps forward and wraps over four positions (0..3). Example: current
            // 3, wanted 1 gives 4 - 3 + 1 = 2 presses; current 1, wanted 3 gives 2 presses.
            var edge = curNavMode > modus;

            var count = edge
                ? curNavMode - modus
                : 4 - modus + curNavMode;

            var quit = "";
            // The spoken text is passed with the key press only when not quiet.
            if (!isQuiet)
                quit = mode + " mode";
            Globals.Callbacks.Press("SimStepHSIMode", quit, 100, count, "Falcon BMS");
            return;
        }

        /// <summary>
        /// Turns the jammer rack on
        /// </summary>
        public void TurnJammerOn()
        {
            Globals.Callbacks.Press("SimEcmPowerOn", "", 100, 1, "Falcon BMS");

            var ecmPower = SharedMem.GetReadings("EcmPwr");
            // The ECM switch is pressed only when EcmPwr reads "0" after the power-on press.
            if (ecmPower == "0")
            {
                Globals.Callbacks.Press("SimECMOn", "", 100, 1, "Falcon BMS");
            }
            CommandAttr.SaySomething("Jammer On", false);
        }
        /// <summary>
        /// Turns the jammer rack on
        /// </summary>
        public void SetEcm(bool isQuiet = true)
        {
            if (!isQuiet)
            {
                Config.SaySomething("Roger", false);
            }
            Globals.Callbacks.Press("SimEcmPowerOn", "", 100, 1, "Falcon BMS");
            int[] ecmBits = (int[])SharedMem.GetReadings("ecmBits");

            var ecmMode = ConfigFile.GetEntry("ecmMode");

            // The transmit key name is built from the configured ecmMode, e.g. "SimXMit" plus that
            // entry.
            Globals.Callbacks.Press("SimXMit" + ecmMode, "", 100, 1, "Falcon BMS");

            if (ecmBits.Length == 0)
                return;

            for (int x = 0; x < ecmBits.Length; x++)
            {
                if (ecmBits.Length == 0)
                    return;

                // Values 1 and 2 both count as active; the pressed key is 1-based, so index 0
                // presses "SimEcmMode1On".
                var st = (ecmBits[x] == 1 || ecmBits[x] == 2);

                if (st)
                {
                    Globals.Callbacks.Press("SimEcmMode" + (x + 1) + "On", "", 100, 1, "Falcon BMS");
                }
            }
        }

        public void HmcsOn()
        {
            Globals.Callbacks.Press("SimHmsOn", "", 100, 1, "Falcon BMS");
            // The symbology wheel is stepped up four times after turning the HMCS on.
            Globals.Callbacks.Press("SimHmsSymWheelUp", "", 100, 4, "Falcon BMS");
            Config.SaySomething("Helment display on");
        }

        /// <summary>
        /// Lands the gear
        /// </summary>
        public void LandingGearDown()
        {
            bool canExecute = true;

            // The speed check applies only when EnableGearDown is the exact string "True";
            // otherwise the gear is always lowered.
            if (ConfigFile.GetEntry("EnableGearDown") == "True")
            {
                int gearDownThreshold = int.Parse(ConfigFile.GetEntry("GearDownThreshold"));
                int speed = SharedMem.GetReadings("IndicatedAirspeed");

                if (speed > gearDownThreshold)
                {
                    canExecute = false;
                    // The gear is not lowered while speed is above the threshold; only the spoken
                    // warning is given.
                    Config.SaySomething($"Reduce speed below {gearDownThreshold} knots");
                }
            }

            if (canExecute)
            {
                Globals.Callbacks.Press("AFGearDown", "Gear down", 100, 1, "Falcon BMS");
            }
        }

        /// <summary>
        /// Gets and speaks the ILS frequency
        /// </summary>
        public void SayILS()
        {
            Airport currentAirport = Globals.DraroNoRunway;

            // Airports without ILS are logged and answered "Unable".
            if (!currentAirport.CheckIfILS())
            {
                WellaVo.WriteToVaLog($"Cannot set ILS for {currentAirport.Name}", "Orange");
                Config.SaySomething("Unable");
                return;
            }

            ILS.SayILS(currentAirport);

            return;
        }

        /// <summary>
        /// Says the fuel flow
        /// </summary>
        public void SayFuelFlow()
        {
            int fuelFlowThreshold = int.Parse(ConfigFile.GetEntry("FuelFlowThreshold")) * 1000;
            var fuelFlow = SharedMem.GetReadings("fuelFlow");

            Config.SaySomething($"{fuelFlow}");
            return;
        }

        /// <summary>
        /// Says the fuel level
        /// </summary>
        public void SayFuelLevel()
        {
            string fuelOption = Globals.vaProxy.Command.Segment(1);

            var fuelExternal = SharedMem.GetReadings("externalFuel");
            var fuelInternal = SharedMem.GetReadings("internalFuel");

            int fuelExternalInt = int.Parse(fuelExternal);
            int fuelInternalInt = int.Parse(fuelInternal);
            int fuelTotal = fuelExternalInt + fuelInternalInt;

            string fuelPounds;
            switch (fuelOption)
            {
                case "internal":
                    fuelPounds = "Internal fuel " + fuelInternal + " Pounds";
                    break;
                case "external":
                    fuelPounds = "External fuel " + fuelExternal + " Pounds";
                    break;
                default:
                    fuelPounds = "Total fuel " + fuelTotal + " Pounds";
                    break;
            }

            VA.CommandAttr.SaySomething(fuelPounds, false);
        }

        /// <summary>
        /// Says the active airport
        /// </summary>
        public void SayAirportRunway(bool isSelected = false)
        {
            Airport currentAirport;

            if (isSelected)
            {
                currentAirport = Globals.DraroNoRunway;

                // An empty name means no airport has been chosen yet.
                if (currentAirport.Name == "")
                {
                    Config.SaySomething("No airport selected");
                    return;
                }
            }
            else
            {
                string airportInput = Globals.vaProxy.Command.Segment(1);

                // The airport spoken in the command must match a key of the airport data exactly;
                // otherwise it is only logged, nothing is spoken.
                if (!_airportsData.TryGetValue(airportInput, out currentAirport))
                {
                    WellaVo.WriteToVaLog($"Could not find {airportInput}", "Orange");
                    return;
                }
            }

            var say = "Runways for " + currentAirport.Name + " are " + currentAirport.Runway_course;
            Config.SaySomething(say);
        }

        /// <summary>
        /// Turns on the aircraft lights
        /// </summary>
        public void LightsOn(string sayWhat, bool turnTaxiLights = true)
        {
            Globals.Callbacks.Press("SimExtlMasterNorm", "", 100, 1, "Falcon BMS"); // switch to BRIT (up)
            Globals.Callbacks.Press("SimWingLightBrt", "", 100, 1, "Falcon BMS"); // switch to BRIT
            Globals.Callbacks.Press("SimAntiCollOn", "", 100, 1, "Falcon BMS"); // to enable collision lights
            if (turnTaxiLights)
            {
                // Landing light goes to TAXI on the ground and LAND in the air.
                var taxiLand = SharedMem.GetStatus("isOnGround") ? "SimLandingLightDown" : "SimLandingLightUp"; // switch to TAXI (down) when on ground, else set to LAND (up)
                Globals.Callbacks.Press(taxiLand, sayWhat, 100, 1, "Falcon BMS");
            }
            return;
        }

        /// <summary>
        /// Turns off the aircraft lights
        /// </summary>
        internal void LightsOff()
        {
            Globals.Callbacks.Press("SimExtlMasterOff", "", 100, 1, "Falcon BMS");     // switch to all external lights off (STEADY)
            Globals.Callbacks.Press("SimWingLightOff", "", 100, 1, "Falcon BMS");       // switch wing lights off
            Globals.Callbacks.Press("SimAntiCollOff", "Lights Off", 100, 1, "Falcon BMS");        // to turn off anty collision lights
            return;
        }

        /// <summary>
        /// Enables lights flash
        /// </summary>
        internal void AllLightsFlash(bool isQuiet = false)
        {
            // The announcement is played only when isQuiet is false.
            string playAnnounce = isQuiet ? "" : "Lights Flash";
            Globals.Callbacks.Press("SimExtlMasterNorm", "", 100, 1, "Falcon BMS"); // switch to BRIT (up)
            Globals.Callbacks.Press("SimWingLightBrt", "", 100, 1, "Falcon BMS"); // switch to BRIT
            Globals.Callbacks.Press("SimAntiCollOn", "", 100, 1, "Falcon BMS"); // to enable collision lights
            Globals.Callbacks.Press("SimLightsFlash", "", 100, 1, "Falcon BMS");        // and flash
            Globals.Callbacks.Press("SimLandingLightUp", playAnnounce, 100, 1, "Falcon BMS");  // set to LAND (up) - helps lorus be more visible
            return;
        }

        /// <summary>
        ///  Enables anti collison lights
        /// </summary>
        internal void AntiCollision()
        {
            Globals.Callbacks.Press("SimExtlMasterNorm", "", 100, 1, "Falcon BMS");     // switch to BRIT mode (up)
            Globals.Callbacks.Press("SimAntiCollOn", "", 100, 1, "Falcon BMS");         // to enable collision lights
            Globals.Callbacks.Press("SimWingLightOff", "", 100, 1, "Falcon BMS");       // switch to STEADY (down)
            Globals.Callbacks.Press("SimLightsFlash", "Anti Collision", 100, 1, "Falcon BMS");      // and flash
            return;
        }
        /// <summary>
        /// Says your current status
        /// </summary>
        internal void SayStatus()
        {
            var readings = SharedMem.GetReadings(new List<string>
            {
                "IndicatedAirspeed",
                "aauz",
                "currentHeading",
                "callSignInfo"
            });
            int airspeed = readings["IndicatedAirspeed"];
            string baroAltitude = readings["aauz"];
            string heading = readings["currentHeading"];

            CallSignInfo callSignInfo = readings["callSignInfo"];
            // Pads the heading to three digits, so 5 -> "005" and 45 -> "045", then spaces the
            // digits ("0 4 5") so each is spoken separately.
            if (heading.Length == 1) heading = ("00" + heading);
            if (heading.Length == 2) heading = ("0" + heading);

            heading = String.Concat(heading.Select(x => $"{x} ")).TrimStart(' ');

            // Splits trailing digits from the callsign so "Viper12" is spoken as "Viper 12".
            string playerCallsign = Regex.Replace(
                callSignInfo.PlayerCallsign, @"(\D)(\d+)$", "$1 $2");

            Config.SaySomething($"{playerCallsign} {callSignInfo.PlayerSlot}. Heading {heading}, {airspeed} knots, at {baroAltitude} feet");
            // AWACS and tanker lines are spoken only when the callsign is neither empty nor
            // "none".
            if (!string.IsNullOrEmpty(callSignInfo.AwacsCallsign) && callSignInfo.AwacsCallsign != "none")
            {
                Config.SaySomething($"awacs {callSignInfo.AwacsCallsign} {callSignInfo.AwacsNumber}");
            }
            if (!string.IsNullOrEmpty(callSignInfo.TankerCallsign) && callSignInfo.TankerCallsign != "none")
            {
                Config.SaySomething($"tanker {callSignInfo.TankerCallsign} {callSignInfo.TankerNumber}");
            }
        }

        public static void MyStatus()
        {
            var flightStatus = SharedMem.GetStatus();

            int sleepTime = 500;
            // The "Attention," prefix is spoken only once: after the first warning sb is cleared,
            // so later warnings are spoken without it.
            StringBuilder sb = new StringBuilder("Attention,");

            // Fuel-flow, AVTR and ejection-seat warnings are checked only when airborne.
            if (!flightStatus["isOnGround"])
            {
                if (ConfigFile.IsTrue("EnableFuel"))
                {
                    // The configured threshold is in thousands, so an entry of 12 compares against
                    // 12000.
                    int fuelFlowThreshold = int.Parse(ConfigFile.GetEntry("FuelFlowThreshold")) * 1000;
                    var fuelFlow = SharedMem.GetReadings("fuelFlow");
                    // A reading of "-1" means fuel flow is unavailable; it beeps and logs, and
                    // since -1 never exceeds a non-negative threshold, no warning follows.
                    if (fuelFlow == "-1")
                    {
                        Console.Beep();
                        WellaVo.WriteToVaLog("Cannot display dynamic checks for fuel flow", "Orange");
                    }
                    if (int.Parse(fuelFlow) > fuelFlowThreshold)
                    {
                        Config.SaySomething($"{sb} high fuel flow");
                        Thread.Sleep(sleepTime);
                        sb = new StringBuilder("");
                    }
                }

                if (ConfigFile.IsTrue("EnableAVTR") && !ConfigFile.IsTrue("AutoAVTR"))
                {

                    // The AVTR warning is skipped when AutoAVTR is enabled.
                    if (!flightStatus["AVTR"])
                    {
                        Config.SaySomething($"{sb} AVTR is off");
                        sb = new StringBuilder("");
                        Thread.Sleep(sleepTime);
                    }
                }

                if (ConfigFile.IsTrue("EnableEjecSeat"))
                {
                    if (flightStatus["SEAT_ARM"])
                    {
                        Config.SaySomething($"{sb} Ejection seat un armed");
                        sb = new StringBuilder("");
                        Thread.Sleep(sleepTime);
                    }
                }
            }

            if (ConfigFile.IsTrue("EnableSpeedBrake"))
            {
                var spdBreakThreshold = int.Parse(ConfigFile.GetEntry("SpeedBrakeThreshold"));
                var speedBrakes = SharedMem.GetReadings("speedBrake");
                if (speedBrakes == "-1")
                {
                    Console.Beep();
                    WellaVo.WriteToVaLog("Cannot display dynamic checks for speed brake", "Orange");
                }

                // The speed-brake warning applies when not refuel-ready and either on the ground
                // or with all three gears up.
                if (!flightStatus["RefuelRDY"] && (flightStatus["isOnGround"] || !(flightStatus["NoseGearDown"] || flightStatus["LeftGearDown"] || flightStatus["RightGearDown"])))
                {
                    if (int.Parse(speedBrakes) > spdBreakThreshold)
                    {
                        Config.SaySomething($"{sb}, Speed brakes are open");
                        sb = new StringBuilder("");
                        Thread.Sleep(sleepTime);
                    }
                }
            }

            if (ConfigFile.IsTrue("CheckGearUp"))
            {
                dynamic noseGearUp = SharedMem.GetReadings("noseGear");
                int gearDownThreshold = int.Parse(ConfigFile.GetEntry("GearDownThreshold"));
                int speed = SharedMem.GetReadings("IndicatedAirspeed");

                // The gear warning needs the nose gear down and speed above the same threshold
                // used by LandingGearDown.
                if (noseGearUp == "dn" && speed > gearDownThreshold)
                {
                    Config.SaySomething($"{sb}, Landing gear are still down.");
                }
            }

            if (Globals.DraroNoIsSpeedLimit == true)
            {
                int speedLimitDelta = int.Parse(ConfigFile.GetEntry("SpeedLimitDelta"));
                int speedLimit = Globals.DraroNoSpeedLimit;

                int indicatedAirSpeed = SharedMem.GetReadings("IndicatedAirspeed");

                // Fires when the speed is more than the delta above the limit. Example: limit 300,
                // delta 20 fires at 330 but not at 270.
                if (indicatedAirSpeed - speedLimit > speedLimitDelta)
                {
                    Config.SaySomething($"{sb}, Speed above {speedLimit} knots");
                }
            }
        }

        public void WriteInChat(string msg)
        {
            Globals.Callbacks.Press("SimOpenChatBox", "", 100, 1, "Falcon BMS");
            foreach (char c in msg)
            {
                // Spaces are sent as the "Space" key and every other character in upper case.
                PressKey.PressChar(c == ' '
                    ? "Space"
                    : c.ToString().ToUpper()
                );
            }
            PressKey.PressChar("Enter");
        }

        public void ChangeCommsMenu(bool isEnable = true)
        {
            string repeat = isEnable ? "1" : "0";
            // The chat command takes 1 to enable and 0 to disable.
            string cmd = "..commsmenu " + repeat;
            WriteInChat(cmd);

        }

        public void SetHdrToneMap()
        {
            var tmm = BridaVex.setup.Globals.vaProxy.Command.Segment(1);
            string cmd = ".tmm " + tmm;
            WriteInChat(cmd);

        }

        /// <summary>
        ///  Sets the dash illumination
        /// </summary>
        public static void SetIllumination(bool isNight = true)
        {
            LightKnobs lightKnobs = new LightKnobs();
            lightKnobs.SetIllumination(isNight);
        }
        /// <summary>
        /// Presses the optional key
        /// </summary>
        public static void SelectAndPressKey(string lastSpoken = "", int repeat = 1)
        {
            if (lastSpoken == "")
                lastSpoken = BridaVex.setup.Globals.vaProxy.Command.LastSpoken();
            string sendKey;
            string[] split = lastSpoken.ToLower().Split(new char[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            // The first match in the order end, resume, discard decides the key.
            if (split.Contains("end")) sendKey = "E";
            else if (split.Contains("resume")) sendKey = "R";
            else if (split.Contains("discard")) sendKey = "D";
            else sendKey = "";

            if (sendKey == "")
            {
                Config.SaySomething("unable to");
                Debug.Print($"Unable to press {lastSpoken}");
            }
            else
                PressKey.PressChar(sendKey, repeat);
        }

        /// <summary>
        /// Presses the mf key
        /// </summary>
        public static void PressChar(string sendKey = "", int repeat = 1)
        {
            if (sendKey == "")
            {
                string option = BridaVex.setup.Globals.vaProxy.Command.Segment(1);

                switch (option)
                {
                    case "w":
                    case "wingman":
                        sendKey = "W";
                        break;
                    case "e":
                    case "element":
                        sendKey = "E";
                        break;
                    case "r":
                    case "flight":
                        sendKey = "R";
                        break;
                    case "q":
                    case "awacs":
                        sendKey = "Q";
                        break;
                    case "t":
                    case "tee":
                    case "tower":
                    case "comm":
                    case "traffic":
                    case "com":
                    case "communication":
                        sendKey = "T";
                        break;
                    case "y":
                    case "tanker":
                        sendKey = "Y";
                        break;
                    // J-TAC reuses the tanker key and presses it twice.
                    case "j tac":
                    case "jtac":
                    case "j tag":
                    case "jay tack":
                        sendKey = "Y";
                        repeat = 2;
                        break;
                    default:
                        sendKey = "";
                        break;
                }
            }

            if (sendKey == "")
            {
                Config.SaySomething("unable");
            }
            else
            {
                Globals.LastPressedChar = sendKey;
                PressKey.PressChar(sendKey, repeat);
            }
        }

        /// <summary>
        /// Presses the number key
        /// </summary>
        public static void PressMenuNumber()
        {
            string sendKey = BridaVex.setup.Globals.vaProxy.Command.Segment(1);
            // Spoken "10" is entered as the single key "0".
            if (sendKey == "10") sendKey = "0";
            // Each character is pressed on its own, so "12" sends "1" then "2".
            for (int x = 0; x < sendKey.Length; x++)
            {
                PressKey.PressChar(sendKey[x].ToString());
            }
            // Cleared so PressAgain does not repeat a menu letter after a number was chosen.
            Globals.LastPressedChar = "";
            return;
        }

        public static void PressAgain()
        {
            if (Globals.LastPressedChar == "")
            {
                Config.SaySomething("Unable");
                return;
            }
            // Repeats the last letter with a single press; the J-TAC double press is not
            // remembered as two.
            PressChar(Globals.LastPressedChar);
        }

        /// <summary>
        /// Sets backup tacan channel-band
        /// for flight plan, is only done in F16v30 - for other planes it is still working with fallback
        /// </summary>
        public static void SetBackupTacanChannel()
        {
            string input = BridaVex.setup.Globals.vaProxy.Command.Segment(1);
            // The first segment must hold at least three characters (hundreds, tens, units of the
            // channel); a shorter segment throws IndexOutOfRangeException before anything is
            // pressed.
            char chan_100 = input[0];
            char chan_010 = input[1];
            char chan_001 = input[2];
            string type = BridaVex.setup.Globals.vaProxy.Command.Segment(2);
            // Band defaults to X; only the spoken word "yankee" selects Y.
            var channelType = "x";
            if (type == "yankee") channelType = "y";
            var go = true;

            // Aircraft whose type starts with any prefix in TacanNonMfdBlocksPrefix are not driven
            // through the MFD and get "unsupported block" instead.
            foreach (var acNmae in Globals.TacanNonMfdBlocksPrefix)
            {
                if (((string)SharedMem.GetReadings("airplaneType")).StartsWith(acNmae))
                {
                    go = false;
                    break;
                }
            }
            if (go)
            {
                // select the TCN page on the right mfd and restore the previous state afterwards
                var mfd = new Mfd();
                // The right MFD is saved here and restored at the end so the pilot's page
                // selection survives the TCN entry; the presses in between depend on the TCN page
                // being shown.
                mfd.SaveState(true, false);
                mfd.SelectPage("Right", 14, "TCN", false, false);
                // When OSB 6 reads "AA T/R" it is pressed once before channel entry.
                if (mfd.LrMfd["Right"][6].line1 == "AA T/R")
                {
                    Globals.Callbacks.Press("SimCBEOSB_6R", "", 100, 1, "Falcon BMS");
                }

                Globals.Callbacks.Press("SimCBEOSB_8R", "", 100, 1, "Falcon BMS");
                var chans = new List<char>() { chan_100, chan_010, chan_001 };
                foreach (var chan in chans)
                {
                    int sndNum;
                    // Maps a channel digit to a right-MFD OSB: 0 -> OSB 10, 1..5 -> OSB 20..16 (21
                    // - n), 6..9 -> the OSB of the same number. Example: channel "105" presses OSB
                    // 20, OSB 10, OSB 16. A non-digit character throws FormatException here.
                    int n = Int32.Parse(chan.ToString());
                    if (n == 0) sndNum = 10;
                    else if (n <= 5) sndNum = 21 - n;
                    else sndNum = n;

                    var sk = $"SimCBEOSB_{sndNum}R";
                    Globals.Callbacks.Press(sk, "", 100, 1, "Falcon BMS");
                }

                Globals.Callbacks.Press("SimCBEOSB_2R", "", 100, 1, "Falcon BMS");
                // OSB 10 is pressed only when the band label at OSB 8 differs from the wanted
                // band, so an already-correct band is not toggled away.
                if (mfd.LrMfd["Right"][8].line1 != channelType)
                {
                    Globals.Callbacks.Press("SimCBEOSB_10R", "", 100, 1, "Falcon BMS");
                }
                Globals.Callbacks.Press("SimCBEOSB_13R", "", 100, 1, "Falcon BMS");
                mfd.RestoreState(true, "Right");
                Config.SaySomething(input + " " + type, true);
            }
            else
            {
                Config.SaySomething("unsupported block", true);
            }
        }
    }
}
