using BridaVex.setup;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaVex.map.Drawer
{
    public static class TheaterMapConfigManager
    {
        private static readonly string DataDir = string.Format("{0}\\{1}\\Data", Globals.vaProxy.AppsDir, Globals.PluginName);


        public static void GenerateDefaultMapConfig(string bmsVersion = "")
        {
            if (String.IsNullOrWhiteSpace(bmsVersion)) bmsVersion = Globals.BmsVersion;
            // The file name uses Globals.BmsVersion, not the bmsVersion argument, so a different
            // version passed in only changes the paths and header written inside the file.
            string configPath = Path.Combine(Globals.TheaterDataFolder, $"theater_maps_{Globals.BmsVersion}.txt");

            // Ensure directory exists
            Directory.CreateDirectory(Globals.TheaterDataFolder);
            string falconDir = GetFalconDir(bmsVersion);

            List<string> defaultLines = new List<string>
            {
                $"# Default map config for BMS {bmsVersion}",
                "# Format: TheaterName=FullPathToMapFile",
                "# Edit manually if needed. Comments allowed with '#' at the start.",
                "",

                $"Korea KTO={falconDir}\\Docs\\05 Maps\\" + (bmsVersion == "4.38" ? "2_KTO_4k_Airports.png" : "Korea_Elevation_Map_4k.png"),
                $"Israel={falconDir}\\Data\\Add-On Israel\\Docs\\02 Maps\\" + (bmsVersion == "4.38" ? "ITO_UI_Map_Airports_4K.png" : "Theater Map - 16K.png"),
                $"Balkans={falconDir}\\Data\\Add-On Balkans\\Docs\\02 Maps\\"+ (bmsVersion == "4.38" ? "Balkans Map 1_4K.png" : "Theater Map - 4K.png"),
                $"Hellas={falconDir}\\Data\\Add-On Hellas\\Docs\\02 Maps\\" + (bmsVersion == "4.38" ? "Hellas Map 1_4K.png" : "Theater Map - 4K.png"),
                $"Mideast128={falconDir}\\Data\\Add-On Mideast128\\Docs\\" + (bmsVersion == "4.38" ? "kuwait testMap.png" : "kuwait testMap.png")
            };
            // An existing config is never overwritten, which keeps manual edits; the default lines
            // are only written when the file is missing.
            if (!File.Exists(configPath))
            {
                WellaVo.WriteToVaLog($"Creating default theater map config at {configPath}", "blue");
                File.WriteAllLines(configPath, defaultLines);
            }
        }
        public static void UpdateTheaterMapConfigFromLst()
        {
            string bmsVersion = Globals.BmsVersion;
            string falconDir = GetFalconDir(bmsVersion);
            string configPath = Path.Combine(Globals.TheaterDataFolder, $"theater_maps_{Globals.BmsVersion}.txt");
            string lstPath = Path.Combine(falconDir, "Data", "TerrData", "TheaterDefinition", "theater.lst");
            if (!File.Exists(lstPath)) return;

            // Get all existing theater keys from config
            var existingKeys = File.Exists(configPath)
                ? File.ReadAllLines(configPath)
                    .Where(l => !l.TrimStart().StartsWith("#") && l.Contains("="))
                    .Select(l => l.Split('=')[0].Trim())
                    .ToHashSet()
                : new HashSet<string>();

            var lstFiles = File.ReadAllLines(lstPath);

            var newLines = new List<string>();

            foreach (var entry in lstFiles)
            {
                var relPath = entry.Trim();
                // These two theaters get no entry of their own because the lookup falls back to
                // the Korea KTO entry for "Korea TvT".
                if (string.IsNullOrWhiteSpace(relPath) || relPath.Contains("Korea TvT") || relPath.Contains("Israel 1980s")) continue; // skip Korea TvT and Israel 1980s

                var theaterKeyRaw = Path.GetFileNameWithoutExtension(relPath); // can be "Hellas_WCP"
                var theaterKey = theaterKeyRaw.Replace("_", " "); // convert to "Hellas WCP"

                // Keys already in the config are not re-added, so appending is repeatable without
                // creating duplicates.
                if (existingKeys.Contains(theaterKey)) continue;


                // The map folder is derived from the key with spaces, so "Hellas_WCP" looks in
                // "Add-On Hellas WCP\Docs\02 Maps".
                var mapDir = Path.Combine(falconDir, "Data", "Add-On " + theaterKey, "Docs", "02 Maps");

                if (!Directory.Exists(mapDir)) continue;

                // Prefer 4K PNG, fallback to any PNG, then JPG, fallback to JPEG
                var mapFile = Directory.GetFiles(mapDir, "*1_4K.png").FirstOrDefault()
                            ?? Directory.GetFiles(mapDir, "*.png").FirstOrDefault()
                            ?? Directory.GetFiles(mapDir, "*.jpg").FirstOrDefault()
                            ?? Directory.GetFiles(mapDir, "*.jpeg").FirstOrDefault();

                // Theaters without a matching image are left out, so a later run can still add
                // them once an image appears.
                if (!String.IsNullOrWhiteSpace(mapFile))
                    newLines.Add($"{theaterKey}={mapFile}");
            }

            // Add any theaters missing in config
            if (newLines.Count > 0)
            {
                var validLines = newLines.Where(l => !String.IsNullOrWhiteSpace(l)).ToList();
                if (validLines.Count > 0)
                    File.AppendAllLines(configPath, new[] { "" }.Concat(validLines));
            }
        }


        /// <summary>
        /// Returns null when the config is missing or no entry with an existing file matches.
        /// </summary>
        public static string GetMapPathFromConfig(string theaterName)
        {
            string path = Path.Combine(Globals.TheaterDataFolder, $"theater_maps_{Globals.BmsVersion}.txt");
            if (!File.Exists(path)) return null;

            foreach (var line in File.ReadAllLines(path))
            {
                if (line.TrimStart().StartsWith("#") || !line.Contains("=")) continue;

                var parts = line.Split('=');
                string key = parts[0].Trim();
                // Only the text before the first '=' is the key and only the part between the
                // first and second '=' is the path, so a path containing '=' is cut short. Entries
                // whose file no longer exists are skipped rather than returned.
                if (parts[0].Trim() == theaterName && File.Exists(parts[1].Trim()))
                    return parts[1].Trim();
                else if (theaterName == "Hellas WCP" && key == "Hellas" && File.Exists(parts[1].Trim()))
                    return parts[1].Trim();
                else if (theaterName == "Korea TvT" && key== "Korea KTO" && File.Exists(parts[1].Trim()))
                    return parts[1].Trim();

            }

            return null; // not found
        }

        private static string GetFalconDir(string bmsVersion)
        {
            // Reads the 32-bit registry view of the install key; when the key or the baseDir value
            // is absent, the default Program Files path for that version is used.
            string key = $@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS {bmsVersion}";
            return (string)Registry.GetValue(key, "baseDir", null) ?? $@"C:\Program Files\Falcon BMS {bmsVersion}";
        }
    }
}
