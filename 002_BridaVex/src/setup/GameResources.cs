using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaVex.setup
{
    public class GameResources
    {
        public static void CopyCharts(string tower)
        {
            try
            {
                string savedGamesPath = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Saved Games");
        
                string draronoFolder = Path.Combine(savedGamesPath, "DraroNo");
                if (!Directory.Exists(draronoFolder))
                    Directory.CreateDirectory(savedGamesPath);
                
                string janjangFallback = Path.Combine(draronoFolder, "PluginMisc");
                if(!Directory.Exists(janjangFallback))
                    Directory.CreateDirectory(janjangFallback);
                
                // This setting selects which subfolder the charts land in, so switching it leaves
                // the other folder's charts untouched.
                string mapFolderName = ConfigFile.IsTrue("OK_UseSingleTab") ? "DraroNo" : "Charts";
                string mapFolderPath = Path.Combine(janjangFallback, mapFolderName);
                if (!Directory.Exists(mapFolderPath))
                    Directory.CreateDirectory(mapFolderPath);
                
                // clear directory of old map files
                FileIo.ClearFolder(mapFolderPath);
                
                // copy the current jpg/png map
                List<string> files  = GetTheaterMapFile(tower);
                // Null and empty both mean nothing was found. The user hears "unable" and the copy
                // stops.
                if (files == null || files.Count == 0)
                {
                    Config.SaySomething("unable", true, 70);
                    WellaVo.WriteToVaLog("Could not get map for " + tower, "orange");
                    return;
                }
                foreach (string f in files)
                {
                    string filename = Path.GetFileName(f);
                    string pickerFileName = null;
                    // The tower's main airport or ground chart gets a "1_" prefix to set it apart
                    // from the other copied charts. The tower comparison here ignores case.
                    if (filename.ToLower() == tower.ToLower() + "_airport.png")
                        pickerFileName = "1_" + filename;
                    else if (filename.ToLowerInvariant().StartsWith(tower.ToLower() + " ") && filename.ToLowerInvariant().EndsWith("_agc.png"))
                        pickerFileName = "1_" + filename;
                    else
                        pickerFileName = filename;

                    // Overwrite is allowed so that two source files with the same name do not
                    // throw. The later one replaces the earlier.
                    File.Copy(f, mapFolderPath + "\\" + pickerFileName, true);
                }
            }
            catch (Exception e)
            {
                WellaVo.Log("Failed loading VA");
                WellaVo.LogException(e, "CopyCharts");
            }
        }
        public static List<string> GetTheaterMapFile(string tower)
        {
            List<string> fl = new List<string>();
            
            try
            {
                string theaterDefFile = Path.Combine(Globals.FalconDir, "Data", "TerrData", "TheaterDefinition", "theater.lst");
                if (!File.Exists(theaterDefFile))
                {
                    Config.SaySomething("unable", true, 70);
                    WellaVo.WriteToVaLog("Cannot open " + theaterDefFile, "orange");
                    return null;
                }
                
                string theater = Globals.DraroNoTheater;
                var theaterLines = File.ReadLines(theaterDefFile);
                string theaterPath = "";

                var theaterName = map.AirportsData.GetTheaterRawName();
                foreach (var line in theaterLines)
                {
                    // The raw theater name is compared against a lowercased line. If several lines
                    // contain it, the last one wins.
                    if (line.ToLower().Contains(theaterName + ".tdf"))
                        theaterPath = line;
                }
                if (theaterPath == "")
                {
                    Config.SaySomething("unable", true, 70);
                    WellaVo.WriteToVaLog("Cannot fine " + theater + " theater dir in " + theaterDefFile, "orange");
                    return null;
                }
                
                fl = GetChartFile(theaterPath, tower);
                if (fl == null || fl.Count == 0)
                    return null;
                
                return fl; 
            }
            catch (Exception e)
            {
                WellaVo.Log("Failed loading VA");
                WellaVo.LogException(e, "GetTheaterMapFile");
                // After an exception this returns the list as built so far, which the caller
                // treats as no charts.
                return fl;
            }
        }
        
        public static List<string> GetChartFile(string lstFileLine, string tower)
        {
            try
            {
                var theaterName = map.AirportsData.GetTheaterRawName();
                string chartsFolder;
                
                // The kto theater keeps its charts under Docs in the install root rather than
                // under its theater data folder.
                if (theaterName == "kto")
                { 
                    chartsFolder = Path.Combine(Globals.FalconDir, "Docs", "03 KTO Charts");
                }
                else
                {
                    // The first backslash-separated segment of the theater.lst line is taken as
                    // the theater's folder under Data.
                    var lineName = lstFileLine.Split('\\')[0];
                    var chartParentFolder = Path.Combine(Globals.FalconDir, "Data", lineName, "Docs");
                    
                    if (!Directory.Exists(chartParentFolder))
                    {
                        Config.SaySomething("unable", true, 70);
                        WellaVo.WriteToVaLog("Could not find chart folder in " + chartParentFolder , "orange");
                        return null;
                    }
                    
                    // This takes the first top-level folder whose name ends in "Charts". It is
                    // null when there is none, which the next check handles.
                    chartsFolder = Directory.GetDirectories(chartParentFolder, "*Charts", SearchOption.TopDirectoryOnly).FirstOrDefault();
                }
                
                if (chartsFolder == null || !Directory.Exists(chartsFolder))
                    return null;
                
                List<string> fl = Directory.EnumerateFiles(chartsFolder, "*.*", SearchOption.AllDirectories)
                    .Where(f =>
                    {
                        string ext = Path.GetExtension(f).ToLowerInvariant();
                        return ext == ".png" || ext == ".jpg" || ext == ".jpeg";
                    })
                    .ToList();
                
                // Filter files whose parent folder name starts with the tower name
                string lowerTower = tower.ToLowerInvariant();
                
                var foundFiles = fl.Where(f =>
                {
                    string subDirName = Path.GetFileName(Path.GetDirectoryName(f));
                    if (subDirName == null) return false;

                    // Special handling for Nevatim (ignore case)
                    if (tower.Equals("nevatim", StringComparison.OrdinalIgnoreCase))
                    {
                        // Nevatim bypasses token matching and needs the folder name to start with
                        // "Nevatim " including the space.
                        return subDirName.StartsWith("Nevatim ", StringComparison.OrdinalIgnoreCase);
                    }
                    
                    // An exact match of whole leading tokens keeps a short tower name from matching a
                    // longer folder name that merely begins with it.
                    return IsSafePrefixMatch(subDirName, tower);
                }).ToList();
            
                // No matching chart folder yields null, which callers read as failure.
                if (foundFiles.Count == 0)
                    return null;
                
                if (!ConfigFile.IsTrue("OK_copyAllCharts"))
                {
                    string[] suffixes = { " airport", "_airport", "airport", " agc", "_agc", "agc" };

                    // With a single chart wanted, only files named after the tower and ending in
                    // an airport or agc suffix qualify. A .png is preferred over a .jpg. Among
                    // equal candidates the first in enumeration order wins.
                    string picked = foundFiles.Where(f =>
                        {
                            string nameNoExt = Path.GetFileNameWithoutExtension(f).ToLowerInvariant();

                            return nameNoExt.StartsWith(lowerTower)
                                   && suffixes.Any(s => nameNoExt.EndsWith(s));
                        })
                        .OrderBy(f => Path.GetExtension(f).Equals(".png", StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                        .FirstOrDefault();

                    // This returns an empty list rather than null when nothing qualifies. Both
                    // callers treat empty and null alike as no chart.
                    return picked == null
                        ? new List<string>()
                        : new List<string> { picked };
                }
                
                return foundFiles;
            }
            catch (Exception e)
            {
                WellaVo.Log("Failed loading VA");
                WellaVo.LogException(e, "CopyCharts");
                return null;
            }
        }
        
        private static bool IsSafePrefixMatch(string folderName, string tower)
        {
            string normalizedFolder = folderName?.ToLowerInvariant()
                .Replace(" ab", "")
                .Replace(" intl", "")
                .Replace("-", "")
                .Replace("_", "")
                .Trim() ?? "";
            string normalizedTower = NormalizeName(tower);
        
            // Split by whitespace or common delimiters
            var tokens = System.Text.RegularExpressions.Regex.Split(normalizedFolder, @"[\s_\-()]+")
                              .Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
        
            // Check if the leading tokens, joined, match tower (case-insensitive)
            string joined = "";
            foreach (var t in tokens)
            {
                joined += t;
                if (joined == normalizedTower)
                    return true;
                if (joined.Length >= normalizedTower.Length)
                    break;
            }
            return false;
        }

        private static string NormalizeName(string name)
        {
            // Order matters: " ab" and " intl" are removed while the spaces before them still
            // exist, and only then are the remaining spaces stripped. For example, "Kunsan AB
            // (RKJK)" becomes "kunsan(rkjk)".
            return name?.ToLowerInvariant()
                .Replace(" ab", "")
                .Replace(" intl", "")
                .Replace("-", "")
                .Replace("_", "")
                .Replace(" ", "")
                .Trim();
        }
    }
}
