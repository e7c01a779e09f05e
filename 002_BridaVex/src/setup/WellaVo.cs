using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Globalization;

namespace BridaVex.setup
{
    public static class WellaVo
    {
        private static readonly object LockObj = new object();
        /// <summary>
        /// These paths are computed when the class is first touched, so Globals.vaProxy must
        /// already be set by then. If it isn't, the type initializer throws and every logging call
        /// fails from then on.
        /// </summary>
        private static readonly string LogPath = Path.Combine(Globals.vaProxy.AppsDir, Globals.PluginName, "Data", "drarono.log");
        private static readonly string VaWarnErrorLogPath = Path.Combine(Globals.vaProxy.AppsDir, Globals.PluginName, "Data", "vaWarnError.log");

        /// <summary>
        /// Logs a message to the plugin's log file
        /// </summary>
        public static void Log(string message)
        {
            // The lock keeps appends from concurrent threads from interleaving within one file.
            // The failure report in the catch also runs while the lock is held.
            lock (LockObj)
            {
                try
                {
                    File.AppendAllText(LogPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} - {message}{Environment.NewLine}");
                }
                catch
                {
                    Globals.vaProxy.WriteToLog($"Failed to write to log file: {LogPath}. Please check permissions or disk space.", "red");
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                }
            }
        }

        public static void WriteToVaLog(string message, string color)
        {
            // The color is left-aligned and padded to 10 characters to keep the columns lined up.
            // For example, "red" becomes "red" followed by 7 spaces, then " | ".
            string logEntry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} | {color,-10} | {message}";
            lock (LockObj)
            {
                try
                {
                    // Only warnings (orange) and errors (red) are copied to the separate log. The
                    // comparison is exact and case-sensitive, so "Red" is not copied.
                    if (color == "red" || color == "orange")
                    {
                        // The header is written only when the file is new, so an existing
                        // warn/error log keeps its contents.
                        EnsureFileExists(VaWarnErrorLogPath);
                        File.AppendAllText(VaWarnErrorLogPath, logEntry + Environment.NewLine);
                    }
                }
                catch { }
            }
            // This runs outside the lock and always runs, even when the copy to the warn/error
            // file fails, so the host window still gets the message.
            Globals.vaProxy.WriteToLog(message, color);
        }
        private static void EnsureFileExists(string path)
        {
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (StreamWriter writer = new StreamWriter(path, false))
                {
                    writer.WriteLine($"Plugin Version: {Globals.PluginVersion}");
                    writer.WriteLine("-------------------------------");
                }
            }
        }

        /// <summary>
        /// writes a message to the plugin's log file --- does not get logged to vaWarnError.log
        /// </summary>
        public static void WriteLogEntryToFile(DateTime theDate, string theMsg, string iconColor)
        {
            // The caller supplies the timestamp, so entries can be written after the event with
            // the time it actually happened.
            string logEntry = $"{theDate:yyyy-MM-dd HH:mm:ss.fff} | {iconColor,-10} | {theMsg}";
            lock (LockObj)
            {
                try
                {
                    File.AppendAllText(LogPath, logEntry + Environment.NewLine);
                }
                catch
                {
                    Globals.vaProxy.WriteToLog($"Failed to write to log file: {LogPath}. Please check permissions or disk space.", "red");
                    PluginSounds.PlayUiSound(PluginSounds.UiSound.Error);
                }
            }
        }


        /// <summary>
        /// writes an exception to the plugin's log file
        /// </summary>
        public static void LogException(Exception ex, string context = null)
        {
            lock (LockObj)
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(LogPath, true))
                    {
                        writer.WriteLine("========================================");
                        // This uses the invariant-culture default date format, not the millisecond
                        // format of the other entries, so searches by timestamp text will not
                        // match both.
                        writer.WriteLine("Date: " + DateTime.Now.ToString(CultureInfo.InvariantCulture));
                        // A null or empty context leaves out the Context line.
                        if (!string.IsNullOrEmpty(context)) writer.WriteLine("Context: " + context);
                        writer.WriteLine("Exception Type: " + ex.GetType().Name);
                        writer.WriteLine("Message: " + ex.Message);
                        writer.WriteLine("Stack Trace: " + ex.StackTrace);
                        // Only the first level of inner exception is written; deeper nested
                        // exceptions are not.
                        if (ex.InnerException != null)
                        {
                            writer.WriteLine("--- Inner Exception ---");
                            writer.WriteLine("Type: " + ex.InnerException.GetType().Name);
                            writer.WriteLine("Message: " + ex.InnerException.Message);
                            writer.WriteLine("Stack Trace: " + ex.InnerException.StackTrace);
                        }
                        writer.WriteLine("========================================");
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// This logs with no context line.
        /// </summary>
        public static void LogError(Exception ex) => LogException(ex);

        public static void ShowLogFile(string logName)
        {
            string logName1Path;
            switch (logName)
            {
                case "logFile":
                    logName1Path = LogPath;
                    break;
                case "errorLogFile":
                    logName1Path = VaWarnErrorLogPath;
                    break;
                default:
                    Globals.vaProxy.WriteToLog("Unknown log name: " + logName, "red");
                    return;
            }
            try
            {
                if (File.Exists(logName1Path))
                {
                    string selected = ConfigFile.GetEntry("SelectedEditor");
                    ProcessStartInfo psi;
                    // The configured editor is used only when its path exists on disk. Otherwise
                    // the shell's file association opens the log.
                    if (!string.IsNullOrWhiteSpace(selected) && File.Exists(selected))
                    {
                        psi = new ProcessStartInfo
                        {
                            FileName = selected,
                            Arguments = "\"" + logName1Path + "\"",
                            UseShellExecute = true
                        };
                    }
                    else
                    {
                        // fallback to shell association
                        psi = new ProcessStartInfo { FileName = logName1Path, UseShellExecute = true };
                    }
                    Process.Start(psi);
                }
                else
                {
                    Globals.vaProxy.WriteToLog(logName1Path + " could not be located", "red");
                }
            }
            catch (Exception ex)
            {
                // A failed launch is recorded in the log file rather than shown in the host
                // window.
                LogException(ex, "ShowLogFile");
            }
        }
        public static bool CheckIfEntryExist(string searchString)
        {
            try
            {
                // A missing log throws here; the exception is logged and the method returns false.
                using (StreamReader reader = new StreamReader(LogPath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The match is an ordinal, case-sensitive substring test on each line.
                        if (line.Contains(searchString))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            return false;
        }
        private static void WriteVaLogHeader(StreamWriter writer)
        {
            writer.WriteLine($"Plugin Version: {Globals.PluginVersion}");
            writer.WriteLine("-------------------------------");
        }
        public static void CreateLogEntryFile(bool forceClear = false)
        {
            lock (LockObj)
            {
                try
                {
                    // Without forceClear, an existing log is left untouched.
                    if (!forceClear && File.Exists(LogPath)) return;
                    // FileMode.Create truncates an existing file, so a forced clear discards all
                    // earlier entries before writing the header.
                    using (var fs = File.Open(LogPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    using (var writer = new StreamWriter(fs))
                    {
                        WriteVaLogHeader(writer);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here goes only to the console, not to the host window or a log
                    // file.
                    Console.WriteLine($"Failed to create log file: {ex.Message}");
                }
            }

        }
        public static void CreateLogFile(string logName, bool forceClear = false)
        {
            string logPath;
            switch (logName)
            {
                case "logFile":
                    logPath = LogPath;
                    break;
                case "errorLogPath":
                    logPath = VaWarnErrorLogPath;
                    break;
                // An unrecognized name is reported in red and nothing is created.
                default:
                    Globals.vaProxy.WriteToLog("Unknown log name: " + logName, "red");
                    return;
            }

            lock (LockObj)
            {
                try
                {
                    if (!forceClear && File.Exists(logPath)) return;
                    // The Data folder is created first because File.Open does not create missing
                    // directories.
                    Directory.CreateDirectory(Path.GetDirectoryName(logPath));
                    using (var fs = File.Open(logPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    using (var writer = new StreamWriter(fs))
                    {
                        WriteVaLogHeader(writer);
                    }
                }
                catch (Exception ex)
                {
                    // Monitor locks are re-entrant, so LogException can take LockObj again here on
                    // the same thread without deadlocking.
                    LogException(ex, "CreateLogFile");
                }
            }
        }
    }
}
