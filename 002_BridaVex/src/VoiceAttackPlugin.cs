using BridaVex.commands;
using BridaVex.commands.radio;
using BridaVex.commands.other;
using BridaVex.Forms;
using BridaVex.setup.Forms;
using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.test;
using System;
using System.Globalization;
using System.Text;

namespace BridaVex
{
    /// <summary>
    /// DraroNo VA  plugin for Falcon BMS.
    /// </summary>
    public class VoiceAttackPlugin
    {
        /// <summary>
        /// Set by neither entry point other than being cleared to false at the start of each
        /// VA_Invoke1 call, so any stop request only lasts until the next command runs.
        /// </summary>
        public static bool IsTerminate;
        public static bool StopVariableToMonitor;

        /// <summary>
        /// Returns the name of the plugin which is shown in the plugin section of VoiceAttack's Plugins tab.
        /// </summary>
        /// <returns></returns>
        public static string VA_DisplayName()
        {
            return "DraroNo Plugin for BMS " + Globals.PluginVersion;
        }

        /// <summary>
        /// Returns the information of the plugin, which is shown in the plugin section of VoiceAttack's Plugins tab.
        /// </summary>
        /// <returns></returns>
        public static string VA_DisplayInfo()
        {
            return "DraroNo VA  plugin for Falcon BMS (2020).\r\n\r\n " ;
        }

        /// <summary>
        /// Returns the GUID of the plugin, which is used by VoiceAttack to uniquely identify your plugin. This is a required method.
        /// </summary>
        /// <returns></returns>
        public static Guid VA_Id()
        {
            // VoiceAttack uses this value to tell plugins apart, so changing it makes the plugin
            // look like a different one to the host.
            return new Guid("{23FCD386-AA72-49BF-A772-F7BE73D865E4}");
        }

        /// <summary>
        /// Called by VoiceAttack when the user says a command that is associated
        /// with your plugin AND requests your plugin to stop its thread.
        /// </summary>
        public static void VA_StopCommand()
        {
            // Only raises the flag; nothing here waits for running work to end, so it is up to
            // whatever code polls StopVariableToMonitor to check it and exit.
            StopVariableToMonitor = true;
        }

        /// <summary>
        /// Called by VoiceAttack when the plugin is loaded.
        /// </summary>
        /// <param name="vaProxy">Reference to VoiceAttackPlugin's proxy for accessing and
        /// manipulating VoiceAttack variables.</param>
        public static void VA_Init1(dynamic vaProxy)
        {
            try
            {
                // Defaults apply to threads created after this point, so background work started
                // later formats numbers and dates the same way whatever the user's regional
                // settings are.
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
                CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
                // Needed before any code-page encoding other than the built-in ones is requested;
                // registering again on each invoke is harmless.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                Globals.vaProxy = vaProxy;
                if (!Globals.isFoxVox)
                {
                    // The log file is created before LogEntryAdded is hooked below, so entries
                    // forwarded from VoiceAttack have a file to go to.
                    WellaVo.CreateLogFile("logFile", true);
                }

                Globals.ModelName = "F16";

                // Depends on USERPROFILE being set; if it is missing, Path.Combine throws and the
                // catch below ends the rest of the load.
                Globals.PluginMiscFolder = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games", "DraroNo", "PluginMisc");

                // Setup logger
                Globals.vaProxy.LogEntryAdded += new Action<DateTime, string, string>(WellaVo.WriteLogEntryToFile);

                // Get profile
                ConfigFile.IsConfigExist();

                // Read after IsConfigExist so the config file is in place before the BMS version
                // is looked up; the callback count below depends on this value.
                Globals.BmsVersion = ConfigFile.GetEntry("BmsVersion");

                Globals.MinCommandsToRead = AllCallbacks.RequiredCallbackCount(Globals.BmsVersion);

                // To let the plugin control card  show the plugin version
                vaProxy.SetText("DraroNo_Version", Globals.PluginVersion);
                // Reported as false while loading; the profile is expected to flip it once it is
                // ready.
                vaProxy.SetBoolean("isDraroNoLoaded", false);

                vaProxy.SetBoolean("terminateAnyCommand", false);
                vaProxy.SetText("whichSim", "Falcon");

                string verNumber = Globals.PluginVersion;
                WellaVo.WriteToVaLog("DraroNoBMS " + Globals.ModelName + " V" + verNumber + " is loading...","pink");

                // VA version check
                Version vaVersion = vaProxy.VAVersion;
                // A negative result means the host is older than Globals.MinVersion, e.g. a 1.8
                // host against a 1.9 minimum gives -1.
                int vaInt = vaVersion.CompareTo(Globals.MinVersion);

                // The guard makes the version, trial and plugin-option warnings appear only once
                // per process even when init runs again.
                if (!Globals.IsProfileLoaded)
                {
                    Globals.IsProfileLoaded = true;
                    // These checks only warn and beep; loading carries on whatever they find.
                    if (vaInt < 0)
                    {
                        WellaVo.WriteToVaLog($"Incompatible VA version. Plugin version { vaVersion } . Min required version is {Globals.MinVersion}", "red");
                        Console.Beep();
                    }

                    if (vaProxy.IsTrial)
                    {
                        WellaVo.WriteToVaLog("DraroNo Plugin will not run on Trial version of VA", "red");
                        Console.Beep();
                    }

                    if (!vaProxy.PluginsEnabled)
                    {
                        WellaVo.WriteToVaLog("You must enable plugin in VA options ", "red");
                        Console.Beep();
                    }
                }

                // The update check runs last, so a failure anywhere above skips it because control
                // jumps to the catch.
                if (ConfigFile.IsTrue("checkForUpdates"))
                {
                    UpdateChecker.CheckForUpdate(false);
                }
            }
            catch (Exception ex)
            {
                WellaVo.Log("Failed loading VA");
                WellaVo.LogException(ex,nameof(VA_Init1));
            }
        }


        /// <summary>
        /// Called by VoiceAttack when the plugin is unloaded.
        /// Check state variable reset
        /// </summary>
        /// <param name="vaProxy">Reference to VoiceAttackPlugin's proxy for accessing and
        /// manipulating VoiceAttack variables.</param>
        public static void VA_Exit1(dynamic vaProxy)
        {
            if(Globals.SessionState.ContainsKey("myStateValue"))
            {}
            GameIO.StopDynamicChecks();
        }

        /// <summary>
        /// Called by VoiceAttack when the user says a command that is associated with your plugin.
        /// </summary>
        /// <param name="vaProxy">Reference to VoiceAttackPlugin's proxy for accessing and
        /// manipulating VoiceAttack variables.</param>
        public static void VA_Invoke1(dynamic vaProxy)
        {
            // Each invoke may come in on a different VoiceAttack thread, so the culture is set on
            // the current thread rather than relying on the defaults set during init.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Globals.vaProxy = vaProxy;
            // Clears both flags left over from an earlier stop or terminate, so each new command
            // starts out able to run.
            StopVariableToMonitor = false;
            IsTerminate = false;
            try
            {
                // When this returns false the command is dropped without logging anything here.
                if (!Config.CheckContinue())
                    return;

                // Context is the command name the VoiceAttack profile passes in, and it has to
                // match one of these labels exactly, including case.
                switch (vaProxy.Context)
                {
                    case "SetAllVars":
                        Config.SetAllVars();

                        break;

                    case "InitProfile":
                        Config.InitProfile();
                        break;

                    case "config":
                    case "ShowConfig":
                        if (Globals.isFoxVox)
                        {
                            BridaVex.Forms.WPF.Helper.SendConfigurationForm.CreateFv();
                        }
                        else
                        {
                            SendConfigurationForm.Create();
                        }

                        break;

                    case "RadioComm":
                        if (!Globals.IsDraroNoBmsRegistered)
                        {
                            WellaVo.WriteToVaLog("Please register the plugin to use these commands", "red");
                            Console.Beep();
                        }
                        else
                        {
                            // Radio calls are sent only while the simulator is in the 3D cockpit;
                            // outside it the user hears a notify sound and nothing is sent.
                            if (!sharedMem.SharedMem.IsIn3D())
                            {
                                WellaVo.WriteToVaLog("Can only run when in the Pit", "Orange");
                                PluginSounds.PlayUiSound(PluginSounds.UiSound.Notify);
                                return;
                            }
                            RadioCommand.Send();
                        }

                        break;

                    case "SimComm":
                        CmdSelect.Send("SimComm");
                        break;

                    case "SimSearch":
                        CmdSelect.Send("SimSearch");
                        break;

                    case "FilterPhraseComm":
                        FormHelper.FilterPhraseForm();
                        break;

                    case "IcpComm":
                        CmdSelect.Send("IcpComm");
                        break;

                    case "InitDynamic":
                        // A null value means the profile variable was never set; that first time
                        // only, it is written as false and the background checks are started, so
                        // later calls do not start them again.
                        if (Globals.vaProxy.GetBoolean(">draronoDisableDynamicChecks") != null)
                        {
                            if (Globals.vaProxy.GetBoolean(">draronoDisableDynamicChecks"))
                            {
                                WellaVo.WriteToVaLog("Dynamic checks are disables", "orange");
                            }
                        }
                        else
                        {
                            vaProxy.SetBoolean(">draronoDisableDynamicChecks", false);

                            // Indexing SessionState throws KeyNotFoundException if these keys are
                            // missing, and that is reported by the first catch below.
                            if (Globals.SessionState["DraroNoIsAutoSave"])
                            {
                                WellaVo.WriteToVaLog("Running Auto Save in the background", "Orange");
                            }

                            if (Globals.SessionState["DraroNoIsStatusReport"])
                            {
                                WellaVo.WriteToVaLog("Running dynamic reports in the background", "Orange");
                            }

                            // The plugin name string must match exactly, or the standard dynamic
                            // checks run instead.
                            if (Globals.PluginName == "DraroNo FV BMS F16")
                            {
                                GameIO.InitDynamicChecksFv();
                            }
                            else
                            {
                                GameIO.InitDynamicChecks();
                            }
                        }

                        break;

                    case "SendCallbacks":
                        ForTesting.SendCallback();
                        break;

                    case "TestPhrase":
                        ForTesting.TestPhrase();

                        break;

                    case "SendStopAllTest":
                        ForTesting.SendStopAllTest();
                        break;

                    default:
                        WellaVo.WriteToVaLog("Wrong C# command", "red");
                        break;
                }
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                // Including Context in the message shows which spoken command hit the missing key.
                WellaVo.WriteToVaLog($"Missing dictionary key:\r\n{ex.Message}\r\n{vaProxy.Context}", "red");
                Console.Beep();
            }
            catch (IndexOutOfRangeException ex)
            {
                WellaVo.WriteToVaLog($"Index is out of range:\r\n{ex.Message}\r\n{vaProxy.Context}", "red");
                Console.Beep();
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.LogError(ex);

                WellaVo.LogError(ex);
                WellaVo.WriteToVaLog(ex.Message, "red");
                Console.Beep();
            }
        }
    }
}
