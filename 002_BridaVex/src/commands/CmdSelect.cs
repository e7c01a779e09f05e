using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using BridaVex.commands.MFD;
using BridaVex.commands.sim;
using BridaVex.map;
using BridaVex.setup;

namespace BridaVex.commands
{
    public class CmdSelect
    {
        private static Dictionary<string, SimCmd> _simCommands;
        private static Dictionary<string, IcpCmd> _icpCommands;

        /// <summary>
        /// Single entry point for every spoken command. The command argument chooses how the real
        /// command name is found: from the sim command table, from the ICP table, or fixed as
        /// "HSInQNH". Any other value becomes "Error". Lookup, registration and cockpit checks all
        /// run before the second switch performs the action.
        /// </summary>
        public static void Send(string command = "")
        {
            var cmdId = Licensing.GenProductId("DraroNo_BMS", "normal");
            // Both tables are read again from Globals on every call, so edits to the global tables
            // take effect on the next command without a restart.
            _simCommands = Globals.SimCommands;
            _icpCommands = Globals.IcpCommands;

            var cmdIsEnabled = true; //default if can execute

            // Sim is created for every call because many cases below use it. The MFD helper is
            // only created while the sim process is detected.
            var sim = new Sim();
            Mfd Mfd = null;
            if (Config.IsFalconRunning(true)) Mfd = new Mfd();
            string simCommand;
            var callback = "";
            var extraCallback = "";

            Debug.Print("CmdSelect: "+command);

            switch (command)

            {
                // The search phrases are stored in the sim command table too (CommCreator.SearchCreator).
                case "SimSearch":
                case "SimComm":
                    // The voice command name is lowercased before lookup, so the keys in the sim
                    // command table must be stored in lowercase to be found.
                    var simCmdName = Globals.vaProxy.Command.Name().ToLower();

                    Debug.Print($"CmdSelect: {simCmdName}", 1, "purple");

                    // Unknown names log to both the voice-tool log and the plugin log, then
                    // return. This happens before the registration check, so no beep or notify
                    // sound plays.
                    if (!_simCommands.ContainsKey(simCmdName))
                    {
                        WellaVo.WriteToVaLog($"SimComm {simCmdName} could not be found", "red");
                        WellaVo.Log($"SimComm {simCmdName} could not be found");
                        return;
                    }

                    // Callback entries reuse the entry's Cmd as the callback name and SayWhat as
                    // the extra argument. The dispatch then takes the single "callBack" branch
                    // instead of matching on the name.
                    if (_simCommands[simCmdName].IsCallBack)
                    {
                        simCommand = "callBack";
                        callback = _simCommands[simCmdName].Cmd;
                        extraCallback = _simCommands[simCmdName].SayWhat;
                    }
                    else simCommand = _simCommands[simCmdName].Cmd;

                    if (!_simCommands[simCmdName].IsEnable)
                    {
                        cmdIsEnabled = false;
                    }
                    break;
                case "HSInQNH":
                    simCommand = "HSInQNH";
                    break;
                case "IcpComm":
                    // A segment value of "Not set" means the spoken phrase had no matching
                    // segment. In that case the wildcard text is used as the key, if the wildcard
                    // was set.
                    var icpWildcard = (string) Globals.vaProxy.Command.WildcardKey();
                    var icpCommand = (string) Globals.vaProxy.Command.Segment(0);

                    if (icpCommand == "Not set" && icpWildcard != "Not set")
                        icpCommand = icpWildcard;

                    if (_icpCommands.TryGetValue(icpCommand, out var cmd))
                    {
                        simCommand = cmd.Cmd;
                        if (!cmd.IsEnable)
                        {
                            cmdIsEnabled = false;
                        }
                    }
                    else
                    {
                        WellaVo.WriteToVaLog("Command: " + icpCommand + " not found", "red");
                        WellaVo.Log("IcpComm " + icpCommand + " could not be found");
                        // "Error" has no case in the dispatch below, so an unknown ICP command
                        // falls through to the default branch and logs a second time as a wrong
                        // sim command. That only happens if it first passes the registration and
                        // 3D checks.
                        simCommand = "Error";
                    }
                    break;
                default:
                    simCommand = "Error";
                    break;
            }


            // Registration and cockpit-state checks apply only when neither the resolved command
            // nor its callback name is on the allow list. Callbacks are checked by name as well
            // because every callback command resolves to the shared value "callBack". Listing
            // "callBack" itself would exempt all of them at once.
            if (!Globals.AllowSimComWhenBmsIsNotRunning.Contains(simCommand) &&
                !Globals.AllowSimComWhenBmsIsNotRunning.Contains(callback))
            {
                // An unregistered plugin only beeps and logs. No command outside the allow list
                // reaches the dispatch switch below.
                if (!Globals.IsDraroNoBmsRegistered)
                {
                    WellaVo.WriteToVaLog("Please register the plugin to use these commands", "red");
                    Console.Beep();
                    return;
                }
                //check if bms is full screen in 3d

                if (!sharedMem.SharedMem.IsIn3D() && !Globals.DraroNoDummyMode)
                {
                    WellaVo.WriteToVaLog("Can only run when in the Pit", "Orange");
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                    return;
                }
            }


            // A disabled command is blocked only when user command filtering is turned on. With
            // filtering off, IsEnable has no effect. This check comes after the registration
            // check, so an unregistered user hears the registration message rather than the
            // disabled one.
            if (!cmdIsEnabled && ConfigFile.IsTrue("FilterUserCommands"))
            {
                WellaVo.WriteToVaLog(simCommand + " command is disabled", "pink");
                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);

                return;
            }


            switch (simCommand)
            {
                case "callBack":
                    // The callback must exist in the imported key map before it is pressed. If it
                    // is missing, the user gets a beep and a message on every attempt.
                    if (Globals.Callbacks.HasCallback(callback))
                    {
                        Globals.Callbacks.Press(
                            callback, extraCallback);
                    }
                    else
                    {
                        Console.Beep();
                        // The missing callback is written to the log file only once per name, so
                        // repeated commands do not flood the log. The voice-tool message still
                        // appears every time.
                        if (!WellaVo.CheckIfEntryExist(callback))
                        {
                            WellaVo.Log("CallBack missing: " + callback);
                        }

                        WellaVo.WriteToVaLog(callback + " callback is missing or not mapped", "red");
                    }

                    break;

                case "setHeading":
                    commands.dials.HsInQnh.Send("heading","");
                    break;
                
                case "setCourse":
                    commands.dials.HsInQnh.Send("course","");
                    break;

                case "setQnh":
                // The X10 variants share the handler with the plain command. Any difference in
                // scale has to be handled inside the called method.
                case "setQnhX10":
                    commands.dials.HsInQnh.Send("qnh","");
                    break;
                
                case "SetIlsFreq":
                    RunIcpCommand((() => commands.icp.Icp.SetIlsFreq("")));
                    break;

                case "SetILS":
                    RunIcpCommand((() => commands.icp.Icp.SetILS()));
                    break;

                case "SetInstCourse":
                    RunIcpCommand((() => commands.icp.Icp.SetInstCourse("")));
                    break;

                case "SetTacanBand":
                    RunIcpCommand((() => commands.icp.Icp.SetTacanBand("", false)));
                    break;

                case "SetTacanMode":
                    RunIcpCommand((() => commands.icp.Icp.SetTacanMode("", false)));
                    break;

                case "SetTacanChannel":
                    RunIcpCommand((() => commands.icp.Icp.SetTacanChannel("", "", false)));
                    break;

                case "SetCom1Freq":
                    RunIcpCommand((() => commands.icp.Icp.SetComFreq("1", "")));
                    break;

                case "SetCom2Freq":
                    RunIcpCommand((() => commands.icp.Icp.SetComFreq("2", "")));
                    break;

                case "SetCom1Preset":
                    RunIcpCommand((() => commands.icp.Icp.SetComPreset("1")));
                    break;

                case "SetCom2Preset":
                    RunIcpCommand((() => commands.icp.Icp.SetComPreset("2")));
                    break;

                case "SetNavPreset":
                    RunIcpCommand((() => commands.icp.Icp.SetNavPreset()));
                    break;

                case "SetBingoFuel":
                    RunIcpCommand((() => commands.icp.Icp.SetBingoFuel()));
                    break;

                case "SelectTilsPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("1")));
                    break;

                case "SetCmdStrgOn":
                    RunIcpCommand((() => commands.icp.Icp.SetCmdStrg(true)));
                    break;

                case "SetCmdStrgOff":
                    RunIcpCommand((() => commands.icp.Icp.SetCmdStrg(false)));
                    break;

                case "SelectALowPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("2")));
                    break;

                case "SelectStptPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("4")));
                    break;

                case "SelectCrusPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("5")));
                    break;

                case "SelectSixPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("6")));
                    break;

                case "SelectMarkPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("7")));
                    break;

                case "SelectFixPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("8")));
                    break;

                case "SelectNinePage":
                    RunIcpCommand((() => commands.icp.Icp.SelectPage("9")));
                    break;

                case "SelectBingoPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectSubPage("BNGO", "")));
                    break;

                case "SelectSpicePage":
                    // SPICE and JDAM pages sit under MISC. The sub-page must be opened first so
                    // the following button press lands on that page. Both steps run under the same
                    // lock, so no other keypad sequence can slip between them.
                    RunIcpCommand((() =>
                    {
                        commands.icp.Icp.SelectSubPage("MISC", "");
                        commands.icp.Icp.Press("SPICE", 1);
                    }));
                    break;

                case "SelectJdamPage":
                    RunIcpCommand((() =>
                    {
                        commands.icp.Icp.SelectSubPage("MISC", "");
                        commands.icp.Icp.Press("JDAM", 1);
                    }));
                    break;

                case "SelectDlnkPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectSubPage("DLNK", "")));
                    break;

                case "SelectIntraFlightPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectIntraFlightPage()));
                    break;

                case "SelectNavPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectSubPage("STPT", "")));
                    break;

                case "SelectInsPage":
                    RunIcpCommand((() => commands.icp.Icp.SelectSubPage("6", "")));
                    break;

                case "SetLaserCode":
                    RunIcpCommand((() => commands.icp.Icp.SetLaserCode(true)));
                    break;

                case "SetLstCode":
                    RunIcpCommand((() => commands.icp.Icp.SetLaserCode(false)));
                    break;

                case "SelectDataLinkWp":
                    // Datalink waypoint selection reuses the nav preset entry with a fixed
                    // steerpoint number.
                    RunIcpCommand((() => commands.icp.Icp.SetNavPreset("71")));
                    break;

                case "EnterCoordsPoint":
                    RunIcpCommand((() => commands.icp.Icp.EnterCoordsPoint()));
                    break;

                case "EnterCoordNum":
                    // Null coordinates make the method obtain its input by itself rather than from
                    // the caller.
                    RunIcpCommand((() => commands.icp.Icp.EnterCoordNum(null, null, false)));
                    break;

                case "EnterJtacCoord":
                    RunIcpCommand((() => commands.icp.Icp.EnterJtacCoord(false)));
                    break;

                case "PlayMusic":
                    other.VlcPlayer.RunPlayer();
                    break;

                case "PlayPlayList":
                    other.VlcPlayer.RunPlayer(true);
                    break;

                case "ReplaySong":
                    other.VlcPlayer.SendCommand("replay");
                    break;

                case "PlaySongByName":
                    other.VlcPlayer.RunPlayer(false,true);
                    break;

                case "StopMusic":
                    other.VlcPlayer.SendCommand("stop");
                    break;

                case "SearchDoc":
                    other.SearchDocs.SearchDoc();
                    break;

                case "ShowSearchResults":
                    other.SearchDocs.ShowSearchResults();
                    break;

                case "ClearSearch":
                    Globals.SearchDocVars = null;
                    Config.SaySomething("cleared", true);
                    break;

                case "RunEzBoardsBatFile":
                    other.EzBoards.RunEzBoardsBatFile();
                    break;

                case "SelectDoc":
                    other.SearchDocs.SelectDoc();
                    break;

                case "PerformDocSearch":
                    other.SearchDocs.PerformDocSearch();
                    break;

                case "TurnMusicUp":
                    other.VlcPlayer.SendCommand("up");
                    break;

                case "TurnMusicDown":
                    other.VlcPlayer.SendCommand("down");
                    break;

                case "NextMusicTrack":
                    other.VlcPlayer.SendCommand("next");
                    break;

                case "DeleteSong":
                    other.VlcPlayer.SendCommand("delete");
                    break;
                case "FastFwdMusic":
                    other.VlcPlayer.SendCommand("ff");
                    break;

                case "PrevMusicTrack":
                    other.VlcPlayer.SendCommand("prev");
                    break;

                case "PausePlayingMusic":
                    other.VlcPlayer.SendCommand("pause");
                    break;

                case "ContPlayingMusic":
                    other.VlcPlayer.SendCommand("cont");
                    break;

                case "FocusBms":
                    BridaVex.keyStrokes.CallBacks.BringAppToFront("Falcon BMS");
                    break;

                case "SetBackupUhf":
                case "SetBackupUhfX10":
                    BackupUhf.SetBackupUhf();
                    break;

                case "SetAirportAsMark":
                    RunIcpCommand((() => commands.icp.Icp.SetAirportAsMark()));
                    break;

                case "SwitchToProfile":
                    SwitchToProfile();
                    break;

                case "ResetAirWatch":
                    // The last check time is only overwritten when the key already exists. 9999 is
                    // set so the next air watch check treats the previous one as old. The spoken
                    // confirmation plays even when no key was present.
                    if (Globals.SessionState != null && Globals.SessionState.ContainsKey("DraroNoBmsLastAirWatchCheck"))
                    {
                        Globals.SessionState["DraroNoBmsLastAirWatchCheck"] = 9999;
                    }

                    Config.SaySomething("reset", true);
                    break;

                case "UnclutterDisplay":
                    // Display clutter commands press two callbacks in a fixed order. Each press
                    // goes straight through Callbacks.Press without the HasCallback check used by
                    // the callback branch.
                    Globals.Callbacks.Press("SimScalesOff");
                    Globals.Callbacks.Press("SimPitchLadderOff");
                    break;

                case "ClutterDisplay":
                    Globals.Callbacks.Press("SimScalesVAH");
                    Globals.Callbacks.Press("SimPitchLadderATTFPM");
                    break;

                case "InitStartUpSequence":
                    other.StartUp.InitSequence("coldStart");
                    break;

                case "InitSequenceComplete":
                    other.StartUp.InitSequence("InitSequenceComplete");
                    break;

                case "LoadCmdsData":
                    RunIcpCommand((() => commands.icp.Icp.EnterCmdsData(true)));
                    break;

                case "ShutDownSequence":
                    other.StartUp.ShutDown();
                    break;

                case "ShowMissingCallbacks":
                    keyStrokes.ImportKeys.ShowMissingCallbacks();
                    break;

                case "hmcsAlignCourse":
                    RunIcpCommand((() => commands.icp.Icp.HmcsAlign(false)));
                    break;

                case "hmcsAlignFine":
                    RunIcpCommand((() => commands.icp.Icp.HmcsAlign(true)));
                    break;

                case "sayThreatCountry":
                    // A country set to "None" becomes an empty string, so it is not spoken. The
                    // parts are still joined with single spaces, so unset entries only leave extra
                    // blanks. For example, "A", "None", "B", "None" becomes "A  B ".
                    var c_1 = (ConfigFile.GetEntry("redCountry1") == "None") ? "" : ConfigFile.GetEntry("redCountry1");
                    var c_2 = (ConfigFile.GetEntry("redCountry2") == "None") ? "" : ConfigFile.GetEntry("redCountry2");
                    var c_3 = (ConfigFile.GetEntry("redCountry3") == "None") ? "" : ConfigFile.GetEntry("redCountry3");
                    var c_4 = (ConfigFile.GetEntry("redCountry4") == "None") ? "" : ConfigFile.GetEntry("redCountry4");
                    Config.SaySomething(c_1 + " " + c_2 + " " + c_3 + " " + c_4, true);
                    break;

                case "LightsOn":
                    sim.LightsOn("Lights On");
                    break;

                case "LightsOff":
                    sim.LightsOff();
                    break;

                case "AllLightsFlash":
                    sim.AllLightsFlash();
                    break;

                case "AntiCollision":
                    sim.AntiCollision();
                    break;

                case "SimEject":
                    // Eject and emergency jettison hold the key far longer than the seat
                    // adjustments. The third argument is the press duration passed to the callback
                    // layer: 750 and 1000 compared with 50.
                    Globals.Callbacks.Press("SimEject", "", 750);
                    break;

                case "SimSeatUp":
                    Globals.Callbacks.Press("SimSeatUp", "", 50);
                    break;

                case "SimSeatDown":
                    Globals.Callbacks.Press("SimSeatDown", "", 50);
                    break;

                case "SimEmergencyJettison":
                    Globals.Callbacks.Press("SimEmergencyJettison", "", 1000);
                    break;

                case "ResetView":
                    // Recentering depends on the detected sim version. Version "4.38" uses a
                    // single head-tracking recenter. Every other value presses both the TrackIR
                    // and the VR headset resets.
                    if (Globals.BmsVersion == "4.38")
                    {
                        Globals.Callbacks.Press("SimRecenterHeadTracking");
                    }
                    else
                    {
                        Globals.Callbacks.Press("RecenterTrackIR");
                        Globals.Callbacks.Press("SimVRHMDReset");
                    }

                    break;

                case "ShowHideFrameRate":
                    sim.ShowFrameRate();
                    break;
                
                case "ShowScoreDisplay":
                    sim.ShowScoreDisplay();
                    break;
                
                case "ShowOnlineStatus":
                    sim.ShowOnlineStatus();
                    break;
                
                

                case "TimeAccelerateInc":
                    sim.TimeAccelerate("up");
                    break;

                case "TimeAccelerateDec":
                    sim.TimeAccelerate("dn");
                    break;

                case "TimeAccelerateNorm":
                    sim.TimeAccelerate("norm");
                    break;

                case "SetSystemVolume":
                    VolumeControl.SetSystemVolume();
                    break;

                case "ShowAllPhrases":
                    Forms.WPF.Helper.SendPhraseForm.Create();
                    break;

                case "ShowAllAirports":
                    Forms.WPF.Helper.SendTheaterForm.Create();
                    break;
                
                case "TogglePhraseColor":
                    setup.Forms.FormHelper.TogglePhraseColor();
                    break;

                case "ShowLogFile":
                    WellaVo.ShowLogFile("logFile");
                    break;

                case "DebugModeOn":
                    Globals.DraroNoDebug = true;
                    break;

                case "DebugModeOff":
                    Globals.DraroNoDebug = false;
                    break;
                
                case "SetJoystickLoad":
                    // The voice-tool variable and the plugin flag are set together so both sides
                    // agree that the joystick profile is loaded.
                    Globals.vaProxy.SetBoolean("isJoystickProfileLoaded", true);
                    Globals.DraroNoJoystickIsLoaded = true;
                    Config.SaySomething("Roger", true);
                    break;

                case "SetLaserCodeLoad":
                    Globals.DraroNoLaserCodeIsLoad = true;
                    Config.SaySomething("Roger", true);
                    break;

                case "ShowBriefing":
                    // The briefing goes to the kneeboard overlay only when that overlay is enabled
                    // for 3D use. Otherwise it opens locally. HideBriefing does nothing when the
                    // overlay is off, because the local window is not closed here.
                    if (ConfigFile.IsTrue("OK_UseIn3D"))
                    {
                        
                        // The tab is selected before "show" so the overlay opens on the briefing,
                        // not on whatever tab was last active.
                        openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Briefing");
                        openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    }
                    else
                    {
                        Config.ShowBriefing();
                    }

                    break;

                case "HideBriefing":
                    if (ConfigFile.IsTrue("OK_UseIn3D"))
                    {
                        openKneeboards.OpenKneeboardSender.SendCommandToOk("hide");
                    }

                    break;

                case "NearestRunway":
                    FindAirport.NearestOrDistance(true);
                    break;

                case "GetDistToAirport":
                    FindAirport.NearestOrDistance(false);
                    break;

                case "NearestRunway2":
                    FindAirport.NearestOrDistance(true, true, true);
                    break;

                case "TuneNearestRunway":
                    other.ComIlsTacan.TuneNearestRunway();
                    break;

                case "SayAirportRunway":
                    sim.SayAirportRunway();
                    break;

                case "SaySelectedAirportRunway":
                    sim.SayAirportRunway(true);
                    break;

                case "PrepForRefuel":
                    sim.PrepForRefuel();
                    break;

                case "SetNavMode":
                    sim.SetNavMode();
                    break;

                case "sayILS":
                    sim.SayILS();
                    break;

                case "SayFuelLevel":
                    sim.SayFuelLevel();
                    break;

                case "SayFuelFlow":
                    sim.SayFuelFlow();
                    break;

                case "TurnJammerOn":
                    sim.TurnJammerOn();
                    break;

                case "SetEcm":
                    sim.SetEcm();
                    break;

                case "HmcsOn":
                    sim.HmcsOn();
                    break;

                case "LandingGearDown":
                    sim.LandingGearDown();
                    break;

                case "SetNearestGroundThreat":
                case "GetNearestGroundThreat":
                case "ShowNearestGroundThreat":
                    BmsUnits.Command.NearestGroundThreat(simCommand);
                    break;

                case "SetNearestGroundUnit":
                case "GetNearestGroundUnit":
                case "ShowNearestGroundUnit":
                case "RequestAdditionalTasking":
                    BmsUnits.Command.NearestGroundUnit(simCommand);
                    break;

                case "SetNearestNavalThreat":
                case "GetNearestNavalThreat":
                    BmsUnits.Command.NearestNavalThreat(simCommand);
                    break;

                case "DraroNoDeclare":
                    BmsUnits.Command.Declare();
                    break;

                case "IncreaseSearchRadii":
                    ConfigFile.ChangeSearchRadii();
                    break;

                case "DecreaseSearchRadii":
                    ConfigFile.ChangeSearchRadii(false);
                    break;

                case "GetNearestAirThreat":
                case "ShowNearestAirThreat":

                    BmsUnits.Command.NearestAirThreat(simCommand);

                    break;

                case "SayNearestTanker":
                case "GetNearestTanker":

                    BmsUnits.Command.NearestTanker();
                    // The nearest tanker search runs for both commands. Only GetNearestTanker goes
                    // on to tune radios, using whatever the search left in Globals.NearestTanker.
                    // Nothing is tuned if no tanker was found.
                    if (simCommand == "GetNearestTanker")
                    {
                        var tanker = Globals.NearestTanker;
                        if (tanker != null)
                        {
                            RunIcpCommand((() =>
                            {
                                if (!string.IsNullOrEmpty(tanker.Tacan))
                                {
                                    // The last character of the TACAN string is the band and the
                                    // rest is the channel. For example, "29Y" gives channel "29"
                                    // and band "Y". Both are entered in one keypad sequence
                                    // together with the UHF frequency.
                                    var tChan = tanker.Tacan.Substring(0, (tanker.Tacan.Length - 1));
                                    var tBand = tanker.Tacan.Substring((tanker.Tacan.Length - 1), 1);
                                    commands.icp.Icp.SetTacanChannel(tChan, tBand, true);
                                }

                                if (!string.IsNullOrEmpty(tanker.Uhf))
                                {
                                    // Dots are removed so the frequency can be typed as keypad
                                    // digits. For example, "255.500" becomes "255500".
                                    var uhf = tanker.Uhf.Replace(".", "");
                                    commands.icp.Icp.SetComFreq("1", uhf);
                                }
                            }));
                        }
                    }

                    break;

                case "CreateDataCard":
                    // The data card and theater map are shown on the kneeboard only if creation
                    // succeeded and auto-show is enabled. Both commands share the same auto-show
                    // setting.
                    if (BmsUnits.Command.CreateDataCard())
                    {
                        if (ConfigFile.IsTrue("OK_AutoShowDataCard"))
                        {
                            
                            
                            openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Briefing");
                            openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                        }
                    }

                    break;

                case "ShowNearestThreats":

                    BmsUnits.Command.AirWatch("ShowNearestThreats",false,true,true);

                    break;

                case "GenerateTheaterMap":
                    if (BmsUnits.Command.GenerateTheaterMap())
                    {
                        if (ConfigFile.IsTrue("OK_AutoShowDataCard"))
                        {
                            openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Maps");
                            openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                        }
                    }

                    break;

                case "ShowCurrentMap":
                    BmsUnits.Command.ShowCurrentMap();
                    break;

                case "SK_ShowOnlyAir":
                    // These settings are stored as the strings "True" and "False" in the config
                    // file, which is the same form ConfigFile.IsTrue reads elsewhere.
                    ConfigFile.AddEntry("showOnlyAir", "True");
                    Config.SaySomething("only air", true);
                    break;

                case "SK_ShowAirAndGround":
                    ConfigFile.AddEntry("showOnlyAir", "False");
                    Config.SaySomething("Air and ground", true);
                    break;

                case "StopCurrentCommand":
                    // Only sets a flag. Any running long command has to poll it and stop by
                    // itself. Nothing is interrupted from here.
                    Globals.StopCurrentCommandFlag = true;
                    break;

                case "SetComKnownFreq":
                    other.ComIlsTacan.SetComKnownFreq();
                    break;

                case "SetAtis":
                    // ATIS goes through the same known-frequency routine as SetComKnownFreq. Any
                    // ATIS choice must come from the spoken command inside that routine.
                    other.ComIlsTacan.SetComKnownFreq();
                    break;

                case "SwitchComTower":
                    other.ComIlsTacan.SwitchComTower();
                    break;

                case "SwitchBackupComTower":
                    BackupUhf.SwitchBackupComTower();
                    break;

                case "TuneAirportTacan":
                    other.ComIlsTacan.TuneAirportTacan();
                    break;

                case "PrepForLanding":
                    other.ComIlsTacan.PrepForLanding(sim);
                    break;

                case "SetBackupUhfTower":
                    BackupUhf.SetBackupUhfTower();
                    break;
                
                case "SetBackupUhfNearest":
                    BackupUhf.SetBackupUhfNearest();
                    break;
                
                case "SetBackupUhfPreset":
                    BackupUhf.SetBackupUhfPreset();
                    break;
                
                
                
                
                

                case "ShowConfig":
                    BridaVex.Forms.WPF.Helper.SendConfigurationForm.Create();
                    break;
                
                case "FenceIn":
                    sim.FenceIn();
                    break;

                case "FenceOut":
                    sim.FenceOut();
                    break;
                
                case "SimF18FCSTOTrim":
                    sim.SimF18FCSTOTrim();
                    break;
                
                case "SayStatus":
                    sim.SayStatus();
                    break;

                case "SpeedLimitOff":
                    Globals.DraroNoIsSpeedLimit = false;
                    Config.SaySomething("Speed limit off", true);
                    break;

                case "SpeedLimitOn":
                // Both speed limit variants turn the limit on through GameIO. Turning it off only
                // clears the global flag and speaks a confirmation.
                case "SpeedLimitOnX10":
                    other.GameIO.SetSpeedLimit();
                    break;

                case "AutoSaveOn":
                    other.GameIO.AutoSaveOn();
                    break;

                case "AutoSaveOff":
                    other.GameIO.AutoSaveOff();
                    break;

                case "DynamicStatusOn":
                    other.GameIO.DynamicStatusOn();
                    break;

                case "DynamicStatusOff":
                    other.GameIO.DynamicStatusOff();
                    break;

                // The MFD commands use the helper instance that is only created when the sim
                // process is detected at the start of Send; without it (dummy mode) they do nothing.
                case "MfdSaveState":
                    Mfd?.SaveState();
                    break;

                case "MfdRestoreState":
                    Mfd?.RestoreState();
                    break;

                case "MfdTestClr":
                    Mfd?.TestClr();

                    break;
                case "MfdDteLoad":
                    Mfd?.DteLoad();
                    break;

                case "RMfdSelectSmsPage":
                    // 14 is passed with every single-page selection, and both the left and right
                    // displays use the same value.
                    Mfd?.SelectPage("Right", 14, "SMS");
                    break;

                case "LMfdSelectSmsPage":
                    Mfd?.SelectPage("Left", 14, "SMS");
                    break;

                case "RMfdSelectHsdPage":
                    Mfd?.SelectPage("Right", 14, "HSD");
                    break;

                case "LMfdSelectHsdPage":
                    Mfd?.SelectPage("Left", 14, "HSD");
                    break;

                case "RMfdSelectSJPage":
                    Mfd?.SelectPage("Right", 14, "SMS", "S-J");
                    break;

                case "LMfdSelectSJPage":
                    Mfd?.SelectPage("Left", 14, "SMS", "S-J");
                    break;

                case "RMfdSelectFlirPage":
                    Mfd?.SelectPage("Right", 14, "FLIR");
                    break;

                case "LMfdSelectFlirPage":
                    Mfd?.SelectPage("Left", 14, "FLIR");
                    break;

                case "RMfdSelectTfrPage":
                    Mfd?.SelectPage("Right", 14, "TFR");
                    break;

                case "LMfdSelectTfrPage":
                    Mfd?.SelectPage("Left", 14, "TFR");
                    break;

                case "RMfdSelectWpnPage":
                    Mfd?.SelectPage("Right", 14, "WPN");
                    break;

                case "LMfdSelectWpnPage":
                    Mfd?.SelectPage("Left", 14, "WPN");
                    break;

                case "RMfdSelectTgpPage":
                    Mfd?.SelectPage("Right", 14, "TGP");
                    break;

                case "LMfdSelectTgpPage":
                    Mfd?.SelectPage("Left", 14, "TGP");
                    break;

                case "RMfdSelecFcrPage":
                    Mfd?.SelectPage("Right", 14, "FCR");
                    break;

                case "LMfdSelecFcrPage":
                    Mfd?.SelectPage("Left", 14, "FCR");
                    break;

                case "RMfdSelectHadPage":
                    Mfd?.SelectPage("Right", 14, "HAD");
                    break;

                case "LMfdSelectHadPage":
                    Mfd?.SelectPage("Left", 14, "HAD");
                    break;

                case "RMfdSelectTestPage":
                    Mfd?.SelectPage("Right", 14, "TEST");
                    break;

                case "LMfdSelectTestPage":
                    Mfd?.SelectPage("Left", 14, "TEST");
                    break;

                case "RMfdSelectTcnPage":
                    Mfd?.SelectPage("Right", 14, "TCN");
                    break;

                case "LMfdSelectTcnPage":
                    Mfd?.SelectPage("Left", 14, "TCN");
                    break;

                case "MfdSelectPage":
                    Mfd?.SelectByName("Right");
                    break;

                case "LeftMfdSelectPage":
                    Mfd?.SelectByName("Left");
                    break;

                case "LoadMfdDefaults":
                    Mfd?.LoadDefaults("lr");
                    break;

                case "SelectRightTgpAg":
                    Mfd?.SelectTgpAg("Right");
                    break;

                case "SelectLeftTgpAg":
                    Mfd?.SelectTgpAg("Left");
                    break;

                case "SelectRightTgpAa":
                    Mfd?.SelectTgpAa("Right");
                    break;

                case "SelectLeftTgpAa":
                    Mfd?.SelectTgpAa("Left");
                    break;

                case "SetRipple":
                    Mfd?.SetRipple();
                    break;

                case "SetIntervalDistance":
                    Mfd?.SetIntervalDistance();
                    break;

                case "SetHdrToneMap":
                    sim.SetHdrToneMap();
                    break;

                case "EnableCommsMenu":
                    sim.ChangeCommsMenu(true);
                    break;

                case "DisableCommsMenu":
                    sim.ChangeCommsMenu(false);
                    break;

                case "SetBackupTacanChannel":
                    Sim.SetBackupTacanChannel();
                    break;

                case "SayTime":
                    Config.SayTime();
                    break;

                case "SetStptAuto":
                    RunIcpCommand((() => commands.icp.Icp.SetStptAuto()));
                    break;

                case "SetDayIlum":
                    Sim.SetIllumination(false);
                    break;

                case "SetNightIlum":
                    Sim.SetIllumination(true);
                    break;

                case "PressChar":
                    Sim.PressChar();
                    break;

                case "PressKey":
                    Sim.SelectAndPressKey();
                    break;

                case "PressEscape":
                    Sim.PressChar("Esc");
                    break;

                case "PressMenuNumber":
                    Sim.PressMenuNumber();
                    break;

                case "PressAgain":
                    Sim.PressAgain();
                    break;

                case "PrintKeyCodesToChat":
                    Debug.PrintKeyCodesToChat();
                    break;

                case "OpenKneeboard_show":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_hide":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("hide");
                    break;

                case "OpenKneeboard_center":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("center");
                    break;

                case "OpenKneeboard_showPhrase":


                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Phrases");
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_start":
                    
                    Config.SaySomething("hold on", true);
                    openKneeboards.OpenKneeboardSender.StartOK();
                    break;

                case "OpenKneeboard_nextPage":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectNextPage");
                    break;

                case "OpenKneeboard_prevPage":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectPrevPage");
                    break;

                case "OpenKneeboard_nextTab":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectNextTab");
                    break;

                case "OpenKneeboard_prevTab":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectPrevTab");
                    break;

                case "OpenKneeboard_incBrightness":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("incBrightness");
                    break;

                case "OpenKneeboard_decBrightness":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("decBrightness");
                    break;

                case "OpenKneeboard_enTint":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("enTint");
                    break;

                case "OpenKneeboard_disTint":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("disTint");
                    break;

                case "OpenKneeboard_dayProfile":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectProfileByName",
                        ConfigFile.GetEntry("OK_ProfileNameDay"));
                    break;

                case "OpenKneeboard_nightProfile":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectProfileByName",
                        ConfigFile.GetEntry("OK_ProfileNameNight"));
                    break;

                case "OpenKneeboard_defaultProfile":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectProfileByName", "Default");
                    break;

                case "OpenKneeboard_showMap":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Maps");
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_showDraroNo":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo");
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_showBriefing":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Briefing");
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_nextBookmark":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("nextBookmark");
                    break;

                case "OpenKneeboard_prevBookmark":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("prevBookmark");
                    break;

                case "OpenKneeboard_SetBrightness":
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("SetBrightness");
                    break;

                case "OpenKneeboard_showChart":
                case "OpenKneeboard_showChartnearest":
                    openKneeboards.OpenKneeboardSender.ShowChart();
                    break;

                case "OpenKneeboard_showDoc":
                   
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo Docs");
                    openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
                    break;

                case "OpenKneeboard_showSnapShot":
                    ShowSnapShot();
                    break;

                // Recognised on purpose and left without action, so it does not reach the
                // wrong-command log.
                case "EnableListeningMode":
                    break;

                default:

                    WellaVo.WriteToVaLog("Wrong sim command: " + simCommand, "red");
                    break;
            }
        }

        /// <summary>
        /// Copies the newest screenshot from the sim's picture folder into the plugin folder under
        /// the user's Saved Games, then shows the kneeboard tab for that folder. The folder is
        /// created first so the copy has a target on first use.
        /// </summary>
        public static void ShowSnapShot()
        {
            var draroNoFolder = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo",
                "PluginMisc", "DraroNo");
            if (!Directory.Exists(draroNoFolder))
            {
                Directory.CreateDirectory(draroNoFolder);
            }

            FileIo.CopyLatestImage(sharedMem.SharedMem.GetReadings("BmsPictureDirectory"), draroNoFolder);

            openKneeboards.OpenKneeboardSender.SendCommandToOk("selectTabByName", "DraroNo");
            openKneeboards.OpenKneeboardSender.SendCommandToOk("show");
        }

        /// <summary>
        /// Chooses the voice-tool profile from the second spoken segment. Several spoken forms,
        /// with or without a space before the number, map to the same profile name. Unknown phrases
        /// fall back to the profile of the current aircraft model.
        /// </summary>
        public static void SwitchToProfile()
        {
            var profile = Globals.vaProxy.Command.Segment(1);
            var preferredProfileName = "DraroNoBMS_" + Globals.ModelName;
            switch (profile)
            {
                case "dcs f16":
                case "dcs f 16":
                    preferredProfileName = "DraroNo_DCS";
                    break;
                case "dcs f18":
                case "dcs f 18":
                case "dcs hornet":
                    preferredProfileName = "DraroNo_DCS_FA18";
                    break;
                case "falcon":
                case "bms f16":
                case "bms f 16":
                    preferredProfileName = "DraroNoBMS_F16";
                    break;
                case "bms f15":
                case "bms f 15":
                    preferredProfileName = "DraroNoBMS_F15";
                    break;
                
                default:
                    preferredProfileName = "DraroNoBMS_" + Globals.ModelName;
                    break;
            }
            
            // No switch happens when the target equals the current model's profile. So "bms f16"
            // while flying the F16 model, or an unrecognised phrase, does nothing and no profile
            // reload is triggered.
            if (preferredProfileName != "DraroNoBMS_" + Globals.ModelName)
            {
                var switchTo = Globals.vaProxy.Profile;
                switchTo.SwitchTo(preferredProfileName);
            }
        }

        /// <summary>
        /// Runs an ICP keypad sequence only if the shared ICP lock can be taken right away. When
        /// another sequence already holds it, this call returns at once and the command is dropped,
        /// not queued. This keeps two spoken commands from interleaving their key presses on the
        /// same keypad.
        /// </summary>
        public static void RunIcpCommand(Action command)
        {
            if (!Globals.TryAcquireIcpCommandLock()) return;
            try
            {
                command();
            }
            finally
            {
                // Released in finally so that an exception inside a keypad sequence cannot leave
                // the lock held. Otherwise every later ICP command would be silently dropped.
                Globals.IcpCommandLock.Release();
            }
        }
    }
}
