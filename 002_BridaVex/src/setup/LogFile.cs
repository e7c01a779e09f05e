/*
 * Manages the plugin's text logs under the app directory's Data folder: a main log whose first
 * line records the plugin version, and a separate entry log of timestamped, column-aligned
 * messages. AddEntry either starts the main log with a fresh header or appends to it, and
 * CheckIfEntryExist scans it for a substring. The Show methods open a log with the shell's default
 * handler, or report a missing file to the host log. Failures in AddEntry and in the read paths go
 * both to the error file and to the host log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace BridaVex.setup

{
    public class LogFile
    {
        /// <summary>
        /// Returns true at the first line containing searchString, using an ordinal, case-sensitive
        /// match, so an empty searchString matches any line. An empty fileName selects the default
        /// main log. If the file cannot be opened or read, the error is logged and the method
        /// returns false.
        /// </summary>
        public static bool CheckIfEntryExist(string searchString, string fileName = "")
        {
            var logFileLocation = fileName != ""
                ? fileName
                : string.Format("{0}\\{1}\\Data\\logFile.txt", Globals.vaProxy.AppsDir, Globals.PluginName);

            var found = false;

            try
            {
                using (var reader = new StreamReader(logFileLocation))
                {
                    while (reader.ReadLine() is { } line)
                    {
                        if (!line.Contains(searchString))
                            continue;

                        found = true;
                        break;
                    }
                }

                return found;
            }
            catch (Exception e)
            {
		ErrorLogger.LogError(e);
		Globals.vaProxy.WriteToLog(e.Message, Globals.LogError);
            }

            // Reached only after an exception was caught; found is still false unless a match was
            // made before the failure.
            return found;
        }

        public static void CreateLogEntryFile()
        {
          var logFileLocation = string.Format("{0}\\{1}\\Data\\entryLog.txt",
            Globals.vaProxy.AppsDir,
                Globals.PluginName);

          // FileMode.Create truncates any existing entry log, so calling this discards all earlier
          // entries and leaves only the version header.
          using var fileStream = File.Open(logFileLocation, FileMode.Create);
          using var streamWriter = new StreamWriter(fileStream);

          LogFileHeader(streamWriter);
        }

        public static void WriteLogEntryToFile(DateTime theDate, string theMsg, string iconColor)
        {
	    // The date is left-aligned in 20 characters and the colour in 10 so the pipe separators
	    // line up. For example, a colour of red is followed by seven spaces. The whole line is
	    // then prefixed with the write time padded to 30.
	    var logEntry = $"{theDate,-20}|{iconColor,-10}|{theMsg}";
	    var logFileLocation = string.Format("{0}\\{1}\\Data\\entryLog.txt",
            Globals.vaProxy.AppsDir,
                Globals.PluginName);

            // Append mode creates the file if it is missing; the writer owns the stream and closes
            // it when disposed.
            var fileStream = File.Open(logFileLocation, FileMode.Append);
            using var streamWriter = new StreamWriter(fileStream);
            streamWriter.WriteLine($"{DateTime.Now,-30} : {logEntry}");
        }

        /// <summary>
        /// Uses the same file name that ErrorLogger writes to, so the two must change together.
        /// </summary>
        public static void ShowErrorFile()
        {
            var logFileLocation = Path.Combine(new[]
            {
                Path.Combine(Globals.PluginMiscFolder, "DraroNo_Bms_Errors.txt")
            });

            if (File.Exists(logFileLocation))
            {
                // UseShellExecute lets the OS open the text file with its associated application
                // instead of trying to run it as an executable.
                var process = new ProcessStartInfo { FileName = logFileLocation, UseShellExecute = true };
                Process.Start(process);
            }
            else
            {
                Globals.vaProxy.WriteToLog(logFileLocation + " could not be located", Globals.LogError);
            }
        }

        /// <summary>
        /// Opens the entry log written by WriteLogEntryToFile, not the main log.
        /// </summary>
        public static void ShowVaLogFile()
        {
            var logFileLocation = string.Format("{0}\\{1}\\Data\\entryLog.txt",
                Globals.vaProxy.AppsDir,
                Globals.PluginName);

            if (File.Exists(logFileLocation))
            {
                var process = new ProcessStartInfo { FileName = logFileLocation, UseShellExecute = true };
                Process.Start(process);
            }
            else
            {
                Globals.vaProxy.WriteToLog(logFileLocation + " could not be located", Globals.LogError);
            }
        }

        public static void AddEntry(string entry, bool isNew = false, string fileName = "")
        {
            var logFileLocation = fileName != ""
                ? fileName
                : string.Format("{0}\\{1}\\Data\\logFile.txt", Globals.vaProxy.AppsDir, Globals.PluginName);

            try
            {
                // The file is recreated only when isNew is set and the file is missing or carries
                // another version's header; in that case entry is not written. When isNew is set
                // but the header matches, the existing file is kept and a non-empty entry is
                // appended.
                if (isNew && (!File.Exists(logFileLocation) || !IsLogFromNewVersion(logFileLocation)))
                {
                    using var fileStream = File.Open(logFileLocation, FileMode.Create);
                    using var streamWriter = new StreamWriter(fileStream);

                    LogFileHeader(streamWriter);
                }
                else if (entry != "")
                {
                    var fileStream = File.Open(logFileLocation, FileMode.Append);
                    using var streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine($"{DateTime.Now,-30} : {entry}");
                }
            }
            catch (Exception e)
            {
		ErrorLogger.LogError(e);
		Globals.vaProxy.WriteToLog("Cannot write to log file: " + logFileLocation, Globals.LogError);
                Globals.vaProxy.WriteToLog(e.Message, Globals.LogError);
            }
        }

        /// <summary>
        /// Reads the first line of the given log file.
        /// </summary>
        private static bool IsLogFromNewVersion(string logFileLocation)
        {
            string? versionString = null;

            try
            {
                using (var reader = new StreamReader(logFileLocation))
                {
                    versionString = reader.ReadLine();
                }

                // ReadLine returns null on an empty file, which never equals the header, so an
                // empty log counts as outdated and is recreated.
                if (versionString == "Plugin Version: " + Globals.PluginVersion)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
		ErrorLogger.LogError(e);
		Globals.vaProxy.WriteToLog(e.Message, Globals.LogError);
                return false;
            }
        }

        /// <summary>
        /// The first line written here is exactly what IsLogFromNewVersion reads back and compares,
        /// so the two must stay in step.
        /// </summary>
        public static void LogFileHeader(TextWriter w)
        {
            w.WriteLine("Plugin Version: " + Globals.PluginVersion);
            w.WriteLine("-------------------------------");
        }

        /// <summary>
        /// Opens the main log that AddEntry writes, as opposed to the entry log opened by
        /// ShowVaLogFile.
        /// </summary>
        public static void ShowLogFile()
        {
            var logFileLocation = string.Format("{0}\\{1}\\Data\\logFile.txt",
                Globals.vaProxy.AppsDir,
                Globals.PluginName);

            if (File.Exists(logFileLocation))
            {
                var process = new ProcessStartInfo { FileName = logFileLocation, UseShellExecute = true };
                Process.Start(process);
            }
            else
            {
                Globals.vaProxy.WriteToLog(logFileLocation + " could not be located", Globals.LogError);
            }
        }
    }
}
