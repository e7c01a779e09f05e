using System.Threading;
using BridaVex.commands.cni;
using BridaVex.commands.MFD;
using BridaVex.sharedMem;
using BridaVex.setup;
using BridaVex.commands.sim;
using BridaVex.VA;

namespace BridaVex.commands.other
{
    /// <summary>
    /// This class runs the cockpit start-up and shutdown sequences by pressing simulator controls,
    /// and each optional step depends on a configuration entry.
    /// </summary>
    public class StartUp
    {
        
        /// <summary>
        /// Passing "coldStart" runs the full sequence from power-on to engine start. Any other
        /// value applies only the shared cockpit defaults, and "InitSequenceComplete" adds a final
        /// spoken cue at the end.
        /// </summary>
        public static void InitSequence(string sequence)
        {
            var simCommands = new Sim();
            var isNight = DayNightHelper.IsNight();
            var isSpotLight = false;
            var mfd = new Mfd();
            if (sequence == "coldStart")
            {
                var isCheckEngineOn = ConfigFile.GetEntry("CheckIfEngineIsOn") == "True";
                var mainPower = SharedMem.GetReadings("MainPower");
                // A reading of "2" is treated as main power fully on. With the engine check
                // enabled, this refuses a cold start on a jet that is already powered.
                if (mainPower == "2" && isCheckEngineOn)
                {
                    Config.SaySomething("Aborting start up. Main Power switch is on.", true);
                    return;
                }

                if (isNight && ConfigFile.IsTrue("toggleSpotlight"))
                {
                    // Any reading other than "1" switches the battery on first, so the spotlight
                    // has power. The 300 ms pause lets the switch settle before the light is
                    // pressed.
                    if (mainPower != "1")
                    {
                        Globals.Callbacks.Press("SimMainPowerBatt", "Battery on");
                        Thread.Sleep(300);
                    }
                    Globals.Callbacks.Press("SimSpotLight", "");
                    isSpotLight = true;
                }
                Globals.Callbacks.Press("SimFuelPumpNorm", "Fuel pump Norm");
                Globals.Callbacks.Press("SimMainPowerMain", "Main Power");
                Globals.Callbacks.Press("SimJfsStartDown", "Set JFS Start 2");
                Globals.Callbacks.Press("SimAirSourceNorm", "Set Air source Norm");
                int targetRpm;
                if (!(int.TryParse(ConfigFile.GetEntry("IdleRpm"), out targetRpm)))
                {
                    targetRpm = 23;
                }
                // If the configured IdleRpm is missing or not a number, 23% is used. A timeout
                // here stops the whole sequence before the throttle is moved.
                if (!WaitForRpm(targetRpm, 30))
                    return;
                Globals.Callbacks.Press("SimThrottleIdleDetentForward",
                    "Throttle Idle Detent Forward");
                if (ConfigFile.GetEntry("IsCloseCanopy") == "True")
                {
                    Globals.Callbacks.Press("AFCanopyClose");
                }

                // This is a second wait, for 60% RPM with up to 60 polls (about 120 s). Avionics
                // are powered only after the engine passes this threshold.
                if (!WaitForRpm(60, 60))
                    return;
                
                // The trailing 300 delays space out the first power-ups. Later presses leave that
                // value out.
                Globals.Callbacks.Press("SimFCCOn", "Turning Avionics And Sensors On", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimINSNorm", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimSMSOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimMFDOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimUFCOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimGPSOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimDLOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimMAPOn", "", 100, 1, "Falcon BMS", 300);
                Globals.Callbacks.Press("SimMIDSLVTOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimLeftHptOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimRightHptOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimFCROn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimHmsOn", "", 100, 1, "Falcon BMS");
                var lightKnobs = new LightKnobs();
                lightKnobs.SetLightsDefaults(isNight);
                // This second press of the same control turns the spotlight back off once the
                // light knobs have been set to their defaults.
                if (isSpotLight)
                {
                    Globals.Callbacks.Press("SimSpotLight", "");
                }

                if (ConfigFile.GetEntry("IsCloseCanopy") == "True")
                    Globals.Callbacks.Press("AFCanopyLock", "", 100, 1, "Falcon BMS");
                if (ConfigFile.IsTrue("TaxiLights"))
                {
                    Config.SaySomething("Taxi Lights on", true);
                    
                    Debug.Print("Pressing SimLandingLightDown", 0, "purple");
                    Globals.Callbacks.Press("SimLandingLightDown");
                }
                else
                {
                    Globals.Callbacks.Press("SimLandingLightMid");
                    Debug.Print("Pressing SimLandingLightMid", 0, "purple");
                }
            }
            // This runs for every sequence, not only coldStart. The same goes for the sound
            // defaults, the DED, MFD and CMDS defaults, the fuel transfer and the nav mode below.
            if (ConfigFile.GetEntry("IsRdrAlt") == "True") 
            {
                Globals.Callbacks.Press("SimRALTON", "", 100, 1, "Falcon BMS");
            }
            if (sequence == "coldStart")
            {
                Globals.Callbacks.Press("SimAntiIceInc", "Anti Ice On", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimIFFMasterNorm", "IFF Norm", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimAuxComUFC", "CNI UFC", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimBupUhfBoth", "Backup UHF Both", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimRwrPowerOn", "RWR power on", 100, 1, "Falcon BMS");
            }
            var soundKnobs = new SoundKnobs();
            soundKnobs.SetSoundDefaults();
            if (sequence == "coldStart")
            {
                Globals.Callbacks.Press("SimEWSRWROn", "CMDS Panel", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSJammerOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSFlareOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSDispOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSMwsOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSChaffOn", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSModeMan", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimEWSProgOne", "", 100, 1, "Falcon BMS");
                if (ConfigFile.GetEntry("DteLoad") == "True")
                {
                    mfd.DteLoad(false, true);
                    Config.SaySomething("Loading D T E", true);
                    Thread.Sleep(3000);
                }

                if (ConfigFile.IsTrue("isSetEcm"))
                {
                    Config.SaySomething("Setting ECM", true);
                    simCommands.SetEcm(true);
                }

                // A termination request stops the sequence here. Everything after this point is
                // skipped, including the fuel transfer selection.
                if (Status.CheckTermFlag(true)) return;
                if (ConfigFile.GetEntry("IsRwrTest") == "True")
                    Globals.Callbacks.Press("SimRWRSysTest", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimOxySupplyOn", "Oxygen On", 100, 1, "Falcon BMS");

                if (ConfigFile.IsTrue("ExtLights"))
                {
                    simCommands.LightsOn("", ConfigFile.IsTrue("TaxiLights"));
                    if (ConfigFile.IsTrue("ExtLightsFlash"))
                    {
                        Globals.Callbacks.Press("SimLightsFlash", "", 100, 1, "Falcon BMS");
                    }
                    Config.SaySomething("Lights On", true);
                }
                

                if (ConfigFile.GetEntry("TestClr") == "True")
                {
                    var attempts = 0;
                    var wait = true;
                    bool isDteLoaded = false;
                    bool isWaitAnnounced = false;
                    while (wait)
                    {
                        // The delay grows with each pass: 0 s, 1 s, 2 s and so on. After ten
                        // passes that is 45 s of waiting in total, with one more refresh after
                        // that.
                        Thread.Sleep(1000 * attempts);
                        mfd.RefreshMfd();
                        // Index 3 of the right MFD is read as the DTE-load indicator. Once it is
                        // no longer selected, the load is treated as finished.
                        var isSelected = mfd.LrMfd["Right"][3].isSelected;
                        // This check does not break out of the loop. The current pass still
                        // finishes, and a final check of isSelected can still mark the DTE as
                        // loaded on the eleventh pass.
                        if (attempts >= 10)
                        {
                            wait = false;
                        }
                        
                        if (!isSelected)
                        {
                            wait = false;
                            isDteLoaded = true;
                        }
                        attempts++;
                        if (!isWaitAnnounced)
                        {
                            Config.SaySomething("Waiting for D T E to load", true);
                            isWaitAnnounced = true;
                        }
                        Debug.Print($"waiting for dte to load...{attempts}", 1, "purple");
                    }

                    if (isDteLoaded)
                    {
                        Config.SaySomething("Test clear", true);
                        mfd.TestClr();
                    }
                    else
                    {
                       Config.SaySomething("Cannot clear test. DTE mat still be loading", true);
                    }
                }

                if (ConfigFile.GetEntry("FlcsReset") == "True")
                {
                    Globals.Callbacks.Press("SimFLCSReset", "", 100, 1, "Falcon BMS");
                }
                if (ConfigFile.IsTrue("flirStby"))
                {
                    Config.SaySomething("Flir on", true);
                    mfd.TurnFlirOn();
                }
                
            }

            if (ConfigFile.IsTrue("DedOffHud"))
            {
                Config.SaySomething("D E D Off Hud", false);
                Globals.Callbacks.Press("SimHUDDEDOff", "", 100, 1, "Falcon BMS");
            }

            if (ConfigFile.IsTrue("LoadDefaultMfds"))
            {
                mfd.LoadDefaults("lr", false);
            }

            if (ConfigFile.IsTrue("LoadDefaultCMDS") 
                && ConfigFile.IsCmdsProgSelected())
            {
                // This is only entered when CMDS defaults are enabled and a CMDS program is
                // selected.
                CmdSelect.RunIcpCommand(() => commands.icp.Icp.EnterCmdsData(true));
            }

            // int.Parse throws if the externalFuel reading is not an integer. Wing-first transfer
            // is chosen only when external fuel is strictly above 3000 and extFuelTrans is
            // enabled. For example, 3000 gives Norm and 3001 gives Wing.
            var fuelIntBingo = int.Parse(SharedMem.GetReadings("externalFuel"));
            const int bingoTargetMin = 3000;
            var isAboveBingoTarget = fuelIntBingo > bingoTargetMin;
            var useExtFuelTransLogic = ConfigFile.IsTrue("extFuelTrans");
            var isEnoughForWingTransfer = useExtFuelTransLogic && isAboveBingoTarget;

            string fuelTransPfx;
            string fuelTransCmd;
            
            if (isEnoughForWingTransfer)
            {
                fuelTransPfx = "wing first";
                fuelTransCmd = "SimFuelTransWing";
            }
            else
            {
                fuelTransPfx = "";
                fuelTransCmd = "SimFuelTransNorm";
            }
            Globals.Callbacks.Press(fuelTransCmd,
                fuelTransPfx, 100, 1, "Falcon BMS");
            
            var setNavMode = ConfigFile.IsTrue("setNavMode");

            if (setNavMode)
            {
                // AG is pressed twice so it toggles back out of air-to-ground, which leaves the
                // ICP in NAV mode.
                Globals.Callbacks.Press("SimICPAG", "", 100, 1, "Falcon BMS");
                Globals.Callbacks.Press("SimICPAG", "", 100, 1, "Falcon BMS");
            }

            if (sequence == "coldStart")
            {
                var isFlcsBit = ConfigFile.IsTrue("FlcsBit");
                if (isFlcsBit)
                {
                    Config.SaySomething("Running FLCS Bit test", true);
                    Globals.Callbacks.Press("SimFLTBIT", "", 100, 1, "Falcon BMS");
                }
                
                // The pause lets earlier spoken messages finish before the completion call.
                Thread.Sleep(1000);  // let some messages play before computer talks
                VA.CommandAttr.SaySomething("Startup sequence complete", true);

                if (ConfigFile.IsTrue("hmcsAlign")) CmdSelect.RunIcpCommand(() => commands.icp.Icp.HmcsAlign(false));
            }

            // This is the final spoken cue, which lets the caller's setup flow continue.
            if (sequence == "InitSequenceComplete")
            {
                // This is the last command to press so setup can continue;
                VA.CommandAttr.SaySomething("Cockpit defaults loaded.", true);
            }
        }
        /// <summary>
        /// Polls engine RPM every 2 s for up to maxCount polls (30 polls is about 60 s). It returns
        /// false only on timeout, after announcing the abort. A termination flag or a failed
        /// shared-memory read returns true, so the caller does not abort on either of those.
        /// </summary>
        private static bool WaitForRpm(decimal targetRpm, int maxCount)
        {
            var waitCount = 0;
            VA.CommandAttr.SaySomething($"Waiting for RPM to reach {targetRpm} %", true);
            while (waitCount < maxCount)
            {
                if (Status.CheckTermFlag())
                    return true;
                if (!SharedMem.GetDataFromSharedMem())
                    return true;
                int engineRpm = (int)SharedMem.GetReadings("engineRpm");
                Debug.Print($"Engine RPM: {engineRpm}", 0, "purple");
                if (engineRpm >= targetRpm)
                {
                    break;
                }
                Thread.Sleep(2000);
                waitCount++;
            }
            
            if (waitCount >= maxCount)
            {
                VA.CommandAttr.SaySomething($"RPM did not reach {targetRpm} % -Timeout. Aborting", true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shuts down
        /// </summary>
        public static void ShutDown()
        {
            // Avionics are switched off before the throttle is cut off and main power is removed,
            // so that main power goes last.
            Globals.Callbacks.Press("SimSMSOff", "Turning Avionics And Sensors off", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimFCCOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimMFDOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimUFCOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimGPSOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimDLOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimMAPOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimLeftHptOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimRightHptOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimFCROff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimRALTOFF", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimUFCOff", "", 100, 1, "Falcon BMS");
            Globals.Callbacks.Press("SimMAPOff", "");
            Globals.Callbacks.Press("SimThrottleIdleDetentBack", "Throttle cutoff", 100, 1, "Falcon BMS", 300);
            Globals.Callbacks.Press("AFCanopyUnlock");
            Globals.Callbacks.Press("AFCanopyOpen", "", 100, 1, "Falcon BMS", 1000);
            Globals.Callbacks.Press("SimParkingBrakeUp", "Parking Brake On");
            Globals.Callbacks.Press("SimMainPowerOff", "Main Power off");
        }
    }
}
