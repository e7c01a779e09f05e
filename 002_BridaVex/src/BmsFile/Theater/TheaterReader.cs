/*
 * Finds the simulator's install folder through the registry and reads the theater list file in its
 * Data folder. Each listed .tdf is parsed into a TheaterInfo, keyed by theater name in a
 * TheaterCollection. A missing install folder or list file gives an empty collection.
 * SetSelectedTheater then picks one key of such a collection, falling back to the first key when
 * the wanted name is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BridaVex.setup;
using Microsoft.Win32;

namespace BridaVex.BmsFile.Theater
{
    /// <summary>One theater of the install: its .tdf and the folders it names.</summary>
    public class TheaterInfo
    {
        public string Name;
        public string TdfFile;
        public string CampaignDir;
        public string ObjectDir;
        public string TerrainDir;
        public string ArtDir;
        public string TileSet;
    }

    public class TheaterCollection
    {
        /// <summary>
        /// Keys compare ignoring case, so "Alpha" and "ALPHA" count as one theater, and a lookup by
        /// SelectedTheater ignores case too.
        /// </summary>
        public Dictionary<string, TheaterInfo> Theaters = new Dictionary<string, TheaterInfo>(StringComparer.OrdinalIgnoreCase);
        public string SelectedTheater;
    }

    /// <summary>Reads the simulator's theater list (theater.lst) and the .tdf files it names.</summary>
    public class TheaterReader
    {
        public TheaterCollection ReadTheaterList()
        {
            // Registry.GetValue returns null when the key or value is absent. Globals.BmsVersion
            // picks which key is read.
            string baseDir = (string)Registry.GetValue(
                "HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Benchmark Sims\\Falcon BMS " + Globals.BmsVersion, "baseDir", null);
            var collection = new TheaterCollection();
            if (baseDir is null)
            {
                return collection;
            }
            string dataDir = baseDir + "\\Data\\";
            string lst = dataDir + "Terrdata\\theaterdefinition\\theater.lst";
            if (!File.Exists(lst))
            {
                return collection;
            }
            foreach (string line in File.ReadAllLines(lst))
            {
                // Each list line is a path relative to the Data folder. Blank lines and entries
                // whose file does not exist are skipped.
                string tdf = dataDir + line.Trim();
                if (line.Trim().Length == 0 || !File.Exists(tdf))
                {
                    continue;
                }
                var info = new TheaterInfo { TdfFile = tdf };
                foreach (string tdfLine in File.ReadAllLines(tdf))
                {
                    string text = tdfLine.Trim();
                    // A .tdf line is a key, a space and a value, split at the first space only.
                    // "name Alpha Sea" gives key "name" and value "Alpha Sea". A line with no
                    // space has IndexOf -1 and is skipped.
                    int space = text.IndexOf(' ');
                    if (space <= 0)
                    {
                        continue;
                    }
                    string value = text.Substring(space + 1).Trim();
                    // Keys match ignoring case, unknown keys are ignored, and a repeated key keeps
                    // its last value. Directory keys are joined to the Data folder, while name and
                    // tileset stay as written.
                    switch (text.Substring(0, space).ToLower())
                    {
                        case "name":
                            info.Name = value;
                            break;
                        case "campaigndir":
                            info.CampaignDir = dataDir + value;
                            break;
                        case "objectdir":
                            info.ObjectDir = dataDir + value;
                            break;
                        case "terraindir":
                            info.TerrainDir = dataDir + value;
                            break;
                        case "artdir":
                            info.ArtDir = dataDir + value;
                            break;
                        case "tileset":
                            info.TileSet = value;
                            break;
                    }
                }
                // A file without a name is dropped. When two files name the same theater, the one
                // listed first is kept.
                if (!string.IsNullOrEmpty(info.Name) && !collection.Theaters.ContainsKey(info.Name))
                {
                    collection.Theaters.Add(info.Name, info);
                }
            }
            return collection;
        }

        /// <summary>Selects the theater of that name, or the first one when none has it.</summary>
        public void SetSelectedTheater(TheaterCollection collection, string name)
        {
            // The null check comes first because Dictionary.ContainsKey throws on a null key.
            if (name != null && collection.Theaters.ContainsKey(name))
            {
                collection.SelectedTheater = name;
                return;
            }
            // Takes the first key the dictionary enumerates. With no theaters the loop body never
            // runs, and SelectedTheater keeps its earlier value.
            foreach (string key in collection.Theaters.Keys)
            {
                collection.SelectedTheater = key;
                break;
            }
        }
    }
}
