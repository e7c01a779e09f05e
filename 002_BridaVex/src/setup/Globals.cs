/*
 * Declares the plug-in's process-wide state as static fields of a partial class. These cover the
 * host proxy and session values, names and folder paths, mode flags, counters, command and phrase
 * lists, and two one-slot locks. Static initializers run before first use, so strings start as the
 * literals shown. Most collections start empty, but SearchDocVars and SortedManualDocResults stay
 * null until assigned. Callers that take either lock must pair each successful acquire with one
 * Release.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace BridaVex.setup
{
    /// <summary>
    /// The plug-in's shared state. The members whose types live in other folders are in
    /// Globals.Callbacks.cs (keys), Globals.BmsDb.cs (campaign, units), Globals.Airports.cs (airports)
    /// and Globals.Commands.cs (command tables, MFDs, the WPF settings window).
    /// </summary>
    public static partial class Globals
    {
        /// <summary>
        /// Typed dynamic, so every member access on the host proxy binds at run time. A misspelt
        /// member still compiles and only fails when that line runs, with a RuntimeBinderException.
        /// </summary>
        public static dynamic vaProxy;
        public static sharedMem.CallSignInfo PlayerCallSignInfo;
        /// <summary>
        /// Session values are keyed by name and typed dynamic. The indexer throws
        /// KeyNotFoundException for an absent key, while TryGetValue does not.
        /// </summary>
        public static Dictionary<string, dynamic> SessionState = new Dictionary<string, dynamic>();

        public static string PluginVersion = "1.0.0";
        public static string PluginName = "DraroNo BMS F16";
        /// <summary>
        /// An empty string here means the name or path is not yet set.
        /// </summary>
        public static string ProfileName = "";
        public static string LicenseRegKey = "DraroNoBMS";
        public static string MyUser = "DraroNo";
        public static string BmsVersion = "4.38";
        public static string BmsSubVersion = "";
        public static string FalconDir = "";
        public static string FalconKeyDir = "";
        public static string TheaterDataFolder = "";
        public static string ModelName = "F16";
        public static string PluginMiscFolder = "";
        public static string DraroNoTheater = "";
        public static string CurrentCommMenuKey = "";
        public static string CurrentCommPage = "";
        public static string LastPressedChar = "";

        // Colour names for WriteToLog
        public static string LogDebug = "purple";
        public static string LogError = "red";
        public static string LogStatus = "green";
        public static string LogWarning = "orange";

        /// <summary>
        /// Mode and state flags all start false except IsVa, which starts true.
        /// </summary>
        public static bool isFoxVox = false;
        public static bool IsVa = true;
        public static bool IsDebug = false;
        public static bool FilterUserCommands = false;
        public static bool IsProfileLoaded = false;
        public static bool IsDraroNoBmsRegistered = false;
        public static bool DraroNoDebug = false;
        public static bool DraroNoDummyMode = false;
        public static bool DraroNoIsSpeedLimit = false;
        public static bool DraroNoJoystickIsLoaded = false;
        public static bool DraroNoLaserCodeIsLoad = false;
        public static bool DraroNoBmsThreatCheckIsRunning = false;
        public static bool DraroNoBmsDynamicCheckIsRunning = false;
        public static bool configwindowopen = false;
        public static bool StopCurrentCommandFlag = false;

        /// <summary>
        /// Counters and limits start at zero except MaxUserFilters, which starts at 5.
        /// </summary>
        public static int MinCommandsToRead = 0;
        public static int CommandsRead = 0;
        public static int MaxUserFilters = 5;
        public static int DraroNoSpeedLimit = 0;
        public static int TimeStepUpCount = 0;

        /// <summary>
        /// Version(1, 8) leaves Build and Revision undefined (-1), and an undefined part ranks
        /// below any defined one. So 1.8 compares less than 1.8.0.
        /// </summary>
        public static Version MinVersion = new Version(1, 8);
        public static Licensing.LicenseType LicenseType = Licensing.LicenseType.Normal;

        /// <summary>
        /// Has no initializer, so it is null until assigned, and calling Add on it before then
        /// throws.
        /// </summary>
        public static List<string> SearchDocVars;
        public static List<string> PhraseFilters = new List<string>();
        public static List<string> AllAirportsList = new List<string>();
        public static List<string> AllPhraseCommands = new List<string>();
        public static List<string> UserDisabledCommands = new List<string>();
        // Sim commands that need neither the simulator nor the registration: music, the manual
        // search, the kneeboard and the plug-in's own windows and settings.
        public static List<string> AllowSimComWhenBmsIsNotRunning = new List<string>
        {
            "PlayMusic", "PlayPlayList", "ReplaySong", "PlaySongByName", "StopMusic", "TurnMusicUp", "TurnMusicDown",
            "NextMusicTrack", "DeleteSong", "FastFwdMusic", "PrevMusicTrack", "PausePlayingMusic", "ContPlayingMusic",
            "SearchDoc", "ShowSearchResults", "ClearSearch", "SelectDoc", "PerformDocSearch", "RunEzBoardsBatFile",
            "OpenKneeboard_show", "OpenKneeboard_hide", "OpenKneeboard_center", "OpenKneeboard_showPhrase", "OpenKneeboard_start",
            "OpenKneeboard_nextPage", "OpenKneeboard_prevPage", "OpenKneeboard_nextTab", "OpenKneeboard_prevTab",
            "OpenKneeboard_incBrightness", "OpenKneeboard_decBrightness", "OpenKneeboard_enTint", "OpenKneeboard_disTint",
            "OpenKneeboard_dayProfile", "OpenKneeboard_nightProfile", "OpenKneeboard_defaultProfile", "OpenKneeboard_showMap",
            "OpenKneeboard_showDraroNo", "OpenKneeboard_showBriefing", "OpenKneeboard_nextBookmark", "OpenKneeboard_prevBookmark",
            "OpenKneeboard_SetBrightness", "OpenKneeboard_showDoc",
            "ShowAllPhrases", "ShowAllAirports", "TogglePhraseColor", "ShowLogFile", "ShowConfig", "ShowMissingCallbacks",
            "DebugModeOn", "DebugModeOff", "SwitchToProfile", "SetSystemVolume", "SayTime", "StopCurrentCommand", "EnableListeningMode"
        };
        // The simulator's settings and controller files in User\Config that every backup takes.
        public static List<string> CfgBackupFiles = new List<string> { "Falcon BMS User.cfg", "axismapping.dat", "joystick.cfg", "DeviceSorting.txt" };
        /// <summary>
        /// Both lists start empty, so membership checks find nothing until they are filled.
        /// </summary>
        public static List<string> IsraeliBlocks = new List<string>();
        public static List<string> TacanNonMfdBlocksPrefix = new List<string>();

        public static Dictionary<string, List<string>> BmsMfdStates = new Dictionary<string, List<string>>();
        /// <summary>
        /// Has no initializer, so it is null until a DataTable is assigned.
        /// </summary>
        public static DataTable SortedManualDocResults;

        /// <summary>
        /// Initial and maximum count are both 1, so there is one holder at a time. A Release
        /// without a matching acquire exceeds the maximum and throws SemaphoreFullException.
        /// </summary>
        public static readonly SemaphoreSlim BmsDbOperationLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// A separate one-slot lock for ICP commands, so holding it does not block database work.
        /// </summary>
        public static readonly SemaphoreSlim IcpCommandLock = new SemaphoreSlim(1, 1);

        /// <summary>Takes the ICP lock without waiting; false when another ICP command holds it.</summary>
        public static bool TryAcquireIcpCommandLock()
        {
            // Wait(0) never blocks. If the count is 1 it drops to 0 and returns true, and the
            // caller then owns the lock and must call IcpCommandLock.Release(). If the count is 0
            // it returns false and changes nothing.
            return IcpCommandLock.Wait(0);
        }
    }
}
