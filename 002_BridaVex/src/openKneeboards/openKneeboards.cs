using HtmlAgilityPack;
using BridaVex.setup;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaVex.openKneeboards
{
    public class OpenKneeboards
    {

        private const string RegistryKeyPath = @"SOFTWARE\Example Vendor\OpenKneeboard";
        private const string PathValueName = "InstallationBinPath";

        public static string GetPathToExe()
        {
            try
            {
                // Open the registry key
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
                {
                    if (key != null)
                    {
                        // Read the value as a string
                        string pathValue = key.GetValue(PathValueName) as string;
                        // If the value is missing or is not a string, pathValue is null and the
                        // result becomes just "\OpenKneeboardApp.exe".
                        return $"{pathValue}\\OpenKneeboardApp.exe";

                    }
                }
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.WriteToVaLog($"Error accessing registry: {ex.Message}", "orange");
            }
            // An empty string means either that the key is absent or that reading it failed.
            return "";
        }

        public static void BriefingsToDraroNo()
        {
            string briefingDir = Path.Combine(Globals.FalconDir, "User", "Briefings");
            var directory = new DirectoryInfo(briefingDir);
            try
            {
                // Picks the most recently written .html file whose name contains "briefing". The
                // match is case-sensitive.
                FileInfo lastBriefing = directory.GetFiles()
                    .Where(fileName => fileName.Name.Contains("briefing") && fileName.Extension == ".html")
                    .OrderByDescending(f => f.LastWriteTime)
                    .First();
                // This check never catches a missing match, because First() throws on an empty
                // sequence; that case is handled by the catch below.
                if (lastBriefing is not null)
                {
                    // The .html file is copied under a .pdf name. The content is not converted,
                    // and an existing target is overwritten.
                    string targetPath = $"{briefingDir}\\{lastBriefing.Name.Replace(".html", ".pdf")}";
                    System.IO.File.Copy($"{briefingDir}\\{lastBriefing.Name}", targetPath, true);
                }
            } catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.WriteToVaLog("Could not read BMS briefing file. Did you save the briefing? Make sure that Briefings are saved as html.", "orange");
            }

        }

        /// <summary>
        /// Every binding uses the same four modifiers and differs only by letter, A through S. The
        /// order and letters must match the bindings configured on the receiving side.
        /// </summary>
        public static List<keyStrokes.customCallback> OpenNeeboardCallBacks = new()
        {
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_showHide", "Shift Ctrl Alt Lwin", "A", "Show/Hide OpenNeeboard", "0", "0"),
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_prevTab", "Shift Ctrl Alt Lwin", "B", "Show/Hide OpenNeeboard", "0", "0"),
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_nextTab", "Shift Ctrl Alt Lwin", "C", "Show/Hide OpenNeeboard", "0", "0"),
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_prevPage", "Shift Ctrl Alt Lwin", "D", "Show/Hide OpenNeeboard", "0", "0"),
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_nextPage", "Shift Ctrl Alt Lwin", "E", "Show/Hide OpenNeeboard", "0", "0"),
            new BridaVex.keyStrokes.customCallback("OpenNeeboard_selectPhraseTab", "Shift Ctrl Alt Lwin", "F", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res13", "Shift Ctrl Alt Lwin", "G", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res12", "Shift Ctrl Alt Lwin", "H", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res11", "Shift Ctrl Alt Lwin", "I", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res10", "Shift Ctrl Alt Lwin", "J", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res9", "Shift Ctrl Alt Lwin", "K", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res8", "Shift Ctrl Alt Lwin", "L", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res7", "Shift Ctrl Alt Lwin", "M", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res6", "Shift Ctrl Alt Lwin", "N", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res5", "Shift Ctrl Alt Lwin", "O", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res4", "Shift Ctrl Alt Lwin", "P", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res3", "Shift Ctrl Alt Lwin", "Q", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res2", "Shift Ctrl Alt Lwin", "R", "reserved", "0", "0"),
            new BridaVex.keyStrokes.customCallback("res1", "Shift Ctrl Alt Lwin", "S", "reserved", "0", "0")
        };

    };
    public class OpenKneeboardCommandSender
    {
        private static OPENKNEEBOARD_CAPIDelegate OPENKNEEBOARD_CAPI;
        /// <summary>
        /// Runs once, on first use of the type. The DLL is looked up next to the file named by the
        /// OK_Path config entry. If it is absent, the delegate stays null and every later send
        /// fails inside the sendCommand overloads.
        /// </summary>
        static OpenKneeboardCommandSender()
        {
            string dllPathDir = new FileInfo(BridaVex.setup.ConfigFile.GetEntry("OK_Path")).Directory.FullName;
            string dllPath = dllPathDir + "\\OpenKneeboard_CAPI64.dll";


            if (!File.Exists(dllPath))
            {
                WellaVo.WriteToVaLog($"OpenKneeboard could not be found under: {dllPath}", "orange");
            }
            else OPENKNEEBOARD_CAPI = (OPENKNEEBOARD_CAPIDelegate)FunctionLoader.LoadFunction<OPENKNEEBOARD_CAPIDelegate>(dllPath, "OpenKneeboard_send_utf8");
        }
        public void sendCommand(string command, string cmdVar)
        {
            List<string> cmd = GetCommand(command, cmdVar);

            if (cmd[0]=="")
            {
                WellaVo.WriteToVaLog($"Could not run OpenKeeboard {command} {cmdVar}", "orange");
                return;
            }

            string message = cmd[0];
            string messageValue = cmd[1];

            byte[] messageBytes = Encoding.UTF8.GetBytes(message);
            byte[] messageValueBytes = Encoding.UTF8.GetBytes(messageValue);

            // The three-argument overload has an optional pageNum, but a call with exactly two
            // arguments binds to this overload. It has no try/catch, so when the static
            // constructor found no DLL, OPENKNEEBOARD_CAPI is null and this throws
            // NullReferenceException to the caller.
            OPENKNEEBOARD_CAPI.Invoke(messageBytes, messageBytes.Length, messageValueBytes, messageValueBytes.Length);

            Debug.Print($"Sending OK command: {message}, {messageValue}", 0, "purple");
        }

        public void sendCommand(string command, string cmdVar,int pageNum=0)
        {
            try
            {
                List<string> cmd = GetCommand(command, cmdVar, pageNum);

                if (cmd[0] == "")
                {
                    WellaVo.WriteToVaLog($"Could not run OpenKeeboard {command} {cmdVar}", "orange");
                    return;
                }

                string message = cmd[0];
                string messageValue = cmd[1];

                byte[] messageBytes = Encoding.UTF8.GetBytes(message);
                byte[] messageValueBytes = Encoding.UTF8.GetBytes(messageValue);

                Debug.Print($"Sending OK command: {message} - {messageValue}", 0, "purple");
                OPENKNEEBOARD_CAPI.Invoke(messageBytes, messageBytes.Length, messageValueBytes, messageValueBytes.Length);

            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.LogException(ex, "sendCommand");
            }

        }

        private List<string> GetCommand(string command, string cmdVar, int pageNum=0)
        {
            string message = "";
            string messageValue = "";

            string value;

            switch (command)
            {
                case "SetBrightness":
                    if (cmdVar == "")
                    {
                        // With no explicit level, the level is taken from the fourth segment
                        // (index 3) of the spoken voice command.
                        value = Globals.vaProxy.Command.Segment(3);

                        if (value == "" || value == "Not Set")
                        {
                            WellaVo.WriteToVaLog($"Missing level for for {command}", "orange");
                            // Leaves the switch with message still empty, so the caller treats
                            // this as a failed command.
                            break;
                        }
                    }
                    else
                    {
                        value = cmdVar;
                    }
                    
                    bool success = Int32.TryParse(value, out int intValue);
                    if (success)
                    {
                        // Converts a percentage to the 0..1 fraction sent as Brightness, rounded
                        // to one decimal. For example, 35 becomes 0.35 and then 0.4 (banker's
                        // rounding to even), 100 becomes 1, and 250 becomes 2.5 because no
                        // clamping is done.
                        double dblValue = Math.Round((double)intValue / (double)100, 1);
                        message = "SetBrightness";
                        // InvariantCulture keeps the decimal point a '.' in the JSON even on
                        // locales that use ','. If parsing fails, message stays empty and the
                        // caller logs and skips the command.
                        messageValue = "{" + $" \"Mode\": \"Absolute\", \"Brightness\": {dblValue.ToString(CultureInfo.InvariantCulture)}" + "}";
                    }
                    break;
                case "selectTabByName": // command requires tab name
                    if (cmdVar=="")
                    {
                        WellaVo.WriteToVaLog($"Missing cmdVar for {command}", "orange");
                        return new List<string> { "", "" };
                    }
                    TabList tabList = new TabList();

                    if (tabList.TabsData == null)
                    {
                        WellaVo.WriteToVaLog($"Could not get tab data for {tabList.SlectedProfile}","orange");
                        return new List<string> { "", ""} ;
                    }
                    // The name is sent only if it exactly matches a key in the tab data. The match
                    // is case-sensitive unless TabsData's comparer says otherwise.
                    if (!tabList.TabsData.ContainsKey(cmdVar))
                    {
                        WellaVo.WriteToVaLog($"there is no {cmdVar} tab in {tabList.SlectedProfile} profile.","orange");
                        return new List<string> { "", "" };
                    }

                    message = "SetTabByName";
                    // A PageNumber is added only for positive values; 0, the default, selects the
                    // tab without changing the page.
                    if (pageNum > 0)
                    {
                        messageValue = "{" + $" \"Name\": \"{cmdVar}\", \"PageNumber\": {pageNum}" + "}";
                    }
                    else
                    {
                        // The tab name is concatenated into the JSON unescaped, so a name
                        // containing a quote or backslash produces invalid JSON. The same applies
                        // to the profile name below.
                        messageValue = "{\"Name\": \"" + cmdVar + "\"}";
                    }
                    break;
                case "selectProfileByName":
                    if (cmdVar == "")
                    {
                        WellaVo.WriteToVaLog($"Missing cmdVar for {command}", "orange");
                        return new List<string> { "", "" };
                    }
                    message = "SetProfileByName";
                    messageValue = "{\"Name\": \"" + cmdVar + "\"}";
                    break;
                case "show":
                    message = "RemoteUserAction";
                    messageValue = "SHOW";
                    break;
                case "selectNextPage":
                    message = "RemoteUserAction";
                    messageValue = "NEXT_PAGE";
                    break;
                case "selectPrevPage":
                    message = "RemoteUserAction";
                    messageValue = "PREVIOUS_PAGE";
                    break;
                case "selectNextTab":
                    message = "RemoteUserAction";
                    messageValue = "NEXT_TAB";
                    break;
                case "selectPrevTab":
                    message = "RemoteUserAction";
                    messageValue = "PREVIOUS_TAB";
                    break;
                case "hide":
                    message = "RemoteUserAction";
                    messageValue = "HIDE";
                    break;
                case "decBrightness":
                    message = "RemoteUserAction";
                    messageValue = "DECREASE_BRIGHTNESS";
                    break;
                case "incBrightness":
                    message = "RemoteUserAction";
                    messageValue = "INCREASE_BRIGHTNESS";
                    break;
                case "center":
                    message = "RemoteUserAction";
                    messageValue = "RECENTER_VR";
                    break;
                // The names are inverted relative to the values sent: enTint sends DISABLE_TINT
                // and disTint sends ENABLE_TINT.
                case "enTint":
                    message = "RemoteUserAction";
                    messageValue = "DISABLE_TINT";
                    break;
                case "disTint":
                    message = "RemoteUserAction";
                    messageValue = "ENABLE_TINT";
                    break;
                case "nextBookmark":
                    message = "RemoteUserAction";
                    messageValue = "NEXT_BOOKMARK";
                    break;
                case "prevBookmark":
                    message = "RemoteUserAction";
                    messageValue = "PREVIOUS_BOOKMARK";
                    break;
                // An unknown command returns an empty message. Both sendCommand overloads check
                // for this and log instead of sending.
                default:
                    message = "";
                    messageValue = "";
                    break;

            }

            return new List<string> { message, messageValue };
        }

        public void SelectProfileDayNight()
        {
            try
            {
                bool isNight = DayNightHelper.IsNight();
                if (ConfigFile.IsTrue("OK_ChangeProfile"))
                {

                    string profileSelectedName;

                    // select profile (only if required)
                    if (ConfigFile.IsTrue("OK_UseNightProfile"))
                    {
                        if (isNight)
                        {
                            profileSelectedName = ConfigFile.GetEntry("OK_ProfileNameNight");
                        }
                        else
                        {
                            profileSelectedName = ConfigFile.GetEntry("OK_ProfileNameDay");
                        }
                    }
                    else
                    {
                        profileSelectedName = ConfigFile.GetEntry("OK_ProfileNameDay");
                    }
                    ProfilesList profileList = new ProfilesList();
                    var profileActiveName = profileList.ActiveProfileName;
                    // A profile change is sent only when the active profile differs, so repeated
                    // calls do not reselect the same profile.
                    if (profileActiveName != profileSelectedName)
                    {
                        this.sendCommand("selectProfileByName", profileSelectedName);
                    }
                }

                if (ConfigFile.IsTrue("OK_useNightBrightness"))
                {
                    string brightness;
                    if (isNight)
                    {
                        brightness = ConfigFile.GetEntry("OK_nightBrightness");
                    }
                    else
                    {
                        // During the day, brightness is always reset to full, undoing any night
                        // dimming.
                        brightness = "100";
                    }

                    this.sendCommand("SetBrightness", brightness);

                }
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.LogException(ex, "SelectProfileDayNight");
            }

        }

        /// <summary>
        /// The byte counts are passed explicitly and the arrays carry no terminator, so each length
        /// must be the UTF-8 byte count, not the string length. SizeParamIndex tells the marshaller
        /// which parameter holds each array's length.
        /// </summary>
        public delegate void OPENKNEEBOARD_CAPIDelegate(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] messageName,
            int messageNameByteCount,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] messageValue,
            int messageValueByteCount);
    }
    public class Profile
    {
        public string Guid { get; set; }
        public string Name { get; set; }

    }

    public class ProfileFile
    {
        public string ActiveProfile { get; set; }
        public string ActiveProfileName { get; set; }
        public string DefaultProfile { get; set; }
        public bool Enabled { get; set; }
        public bool LoopProfiles { get; set; }
        public List<Profile> Profiles { get; set; }
    }

    public class FunctionLoader
    {
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, String procName);

        /// <summary>
        /// Neither the LoadLibrary handle nor the GetProcAddress result is checked. A zero address
        /// reaches GetDelegateForFunctionPointer, which throws, and because this runs inside a
        /// static constructor the sender type then fails with TypeInitializationException.
        /// </summary>
        public static Delegate LoadFunction<T>(string dllPath, string functionName)
        {
            var hModule = LoadLibrary(dllPath);
            var functionAddress = GetProcAddress(hModule, functionName);
            return System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(functionAddress, typeof(T));
        }
    }
}
