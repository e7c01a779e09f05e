using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaVex.setup;

namespace BridaVex.commands
{
    /// <summary>
    /// Reads the plug-in's own tables from its Data folder: {name}.txt, one row a line, cells
    /// separated by '|'.
    /// </summary>
    public static class Resource
    {
        public static List<List<string>> ReadFile(string name, string subFolder)
        {
            string dataDir = $"{Globals.vaProxy.AppsDir}\\{Globals.PluginName}\\Data";
            string path = Path.Combine(dataDir, subFolder, name + ".txt");
            return File.ReadAllLines(path).Select(line => line.Split('|').ToList()).ToList();
        }

        /// <summary>
        /// One word or term a line (the manual finder's term list); empty when the file is missing.
        /// </summary>
        public static List<string> ReadWordsFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return new List<string>();
            }
            return File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line != "").ToList();
        }
    }
}
