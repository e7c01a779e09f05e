using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using BridaVex.Properties;

namespace BridaVex.setup
{
    public class BmsIcpStyleScanner
    {
        /// <summary>
        /// Evaluated once at construction, so creating a scanner without Globals.FalconDir set
        /// throws immediately rather than on first scan.
        /// </summary>
        public string FalconDir { get; } =
            Globals.FalconDir
            ?? throw new InvalidOperationException("FalconDir not found in Globals.SessionState");

        public Dictionary<string, Dictionary<string, bool>> Configurations { get; } =
            new Dictionary<string, Dictionary<string, bool>>(StringComparer.OrdinalIgnoreCase);

        public void ScanAllF16s()
        {
            // Clearing first means a rescan drops theaters whose folders have disappeared instead
            // of keeping stale entries.
            Configurations.Clear();

            // ==================================================
            // KTO
            // ==================================================
            string ktoAc = Path.Combine(FalconDir, "Data", "Sim", "Acdata");
            ScanFolder("KTO", ktoAc);

            // ==================================================
            // Add-On theaters (Data\Add-On*)
            // ==================================================
            string dataDir = Path.Combine(FalconDir, "Data");
            if (Directory.Exists(dataDir))
            {
                foreach (var dir in Directory.GetDirectories(dataDir))
                {
                    var di = new DirectoryInfo(dir);
                    string name = di.Name;

                    if (!name.StartsWith("Add-On", StringComparison.OrdinalIgnoreCase))
                        continue;

                    // Add-On names are like:
                    // Add-On Korea → Korea
                    string theater = name.Substring("Add-On".Length).Trim();

                    string acdata = Path.Combine(dir, "Sim", "Acdata");
                    if (!Directory.Exists(acdata))
                        continue;

                    ScanFolder(theater, acdata);
                }
            }
        }
        private void ScanFolder(string theaterName, string folderPath)
        {
            if (!Directory.Exists(folderPath))
                return;

            // AllDirectories plus file-name-only keys means two files with the same name in
            // different subfolders collapse to one entry, the last one enumerated winning.
            var files = Directory.GetFiles(folderPath, "F-16*.txtpb", SearchOption.AllDirectories);
            var configs = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

            foreach (var file in files)
            {
                string modelName = Path.GetFileNameWithoutExtension(file);
                bool hasDiffIcpStyle = false;

                try
                {
                    var lines = File.ReadAllLines(file);
                    hasDiffIcpStyle = ParseAvionicsDiffIcpStyle(lines);
                }
                catch (Exception ex)
                {
                    Globals.vaProxy.WriteToLog(
                        $"Warning: Could not read {file} - {ex.Message}",
                        "pink"
                    );
                }

                // Store ALL aircraft found in this theater, even without the flag
                configs[modelName] = hasDiffIcpStyle;
            }

            // Add the theater only if aircraft were found
            if (configs.Count > 0)
            {
                // A later folder with the same theater name replaces the earlier dictionary
                // wholesale; the KTO entry can be overwritten by an add-on whose trimmed name is
                // "KTO".
                Configurations[theaterName] = configs;
            }
        }
        private bool ParseAvionicsDiffIcpStyle(string[] lines)
        {
            foreach (var rawLine in lines)
            {
                var line = rawLine.Trim();
                if (line.StartsWith("avionics_diff_icp_style:", StringComparison.OrdinalIgnoreCase))
                {
                    // Splitting into at most two parts keeps any further colons in the value, e.g.
                    // "x: a:b" gives value "a:b".
                    var parts = line.Split(new[] { ':' }, 2);
                    if (parts.Length == 2)
                    {
                        string value = parts[1].Trim().ToLowerInvariant();
                        // Only true, 1 or yes (any case) count; any other value, or no such line,
                        // reads as false. The first matching line that is truthy wins; a false
                        // line does not stop the search.
                        if (value == "true" || value == "1" || value == "yes")
                            return true;
                    }
                }
            }
            return false;
        }

        public void PrintAll()
        {
            Globals.vaProxy.WriteToLog(
                "=== BMS F-16 ICP Style Scanner ===\nFalconDir: " + FalconDir + "\n",
                "pink"
            );

            foreach (var theater in Configurations.OrderBy(t => t.Key))
            {
                Globals.vaProxy.WriteToLog(
                    $"Theater: {theater.Key} ({theater.Value.Count} aircraft)",
                    "pink"
                );

                foreach (var kv in theater.Value.OrderBy(a => a.Key))
                {
                    string icpStyle = kv.Value ? "ICP->Right" : "Standard ICP";
                    Globals.vaProxy.WriteToLog(
                        $" {kv.Key,-40} → {icpStyle}",
                        "pink"
                    );
                }

                Globals.vaProxy.WriteToLog("", "pink");
            }
        }

        public void PrintIsraeliStyle()
        {
            Globals.vaProxy.WriteToLog(
                "=== Israeli Style ICP Planes Only ===\nFalconDir: " + FalconDir + "\n",
                "pink"
            );

            int totalFound = 0;

            foreach (var theater in Configurations.OrderBy(t => t.Key))
            {
                var israelInTheater = theater.Value
                    .Where(kv => kv.Value)
                    .OrderBy(kv => kv.Key)
                    .ToList();
                
                // Theaters with no flagged models are omitted entirely, unlike PrintAll, which
                // lists every theater.
                if (israelInTheater.Count > 0)
                {
                    Globals.vaProxy.WriteToLog(
                        $"Theater: {theater.Key} ({israelInTheater.Count} aircraft)",
                        "pink"
                    );
                    
                    foreach (var kv in israelInTheater)
                    {
                        Globals.vaProxy.WriteToLog($"   {kv.Key}", "pink");
                    }
                    
                    Globals.vaProxy.WriteToLog("", "pink");
                    totalFound += israelInTheater.Count;
                }
            }
            
            Globals.vaProxy.WriteToLog(
                $"Total Israeli Style ICP aircraft found: {totalFound}",
                "pink"
            );
        }

        public bool IsIsraelStyle(string theater, string aircraftModel)
        {
            // Both lookups are case-insensitive because each dictionary uses OrdinalIgnoreCase.
            if (Configurations.TryGetValue(theater, out var aircraft) &&
                aircraft.TryGetValue(aircraftModel, out var israel))
            {
                return israel;
            }
            // An unknown theater or model is indistinguishable from a known standard-layout model.
            return false; // Default: Standard ICP
        }
    }
}
