/*
 * Scans a config file line by line for `set key value` lines and returns the text of the last
 * match. The bool and integer readers call the string reader and then interpret its text. The
 * integer reader also clears found when the value is not numeric.
 */
using System.IO;
using Microsoft.VisualBasic;

namespace BridaVex.BmsFile.BMSUtils
{
    /// <summary>
    /// Reads one key from the simulator's config files, whose lines read `set key value`
    /// with // comments. The last line naming the key wins; found tells whether one did.
    /// </summary>
    public class clsBmsConfig
    {
        public string ReadBmsCfgString(string file, string key, ref bool found)
        {
            found = false;
            string value = "";
            if (!File.Exists(file))
            {
                return value;
            }
            foreach (string raw in File.ReadAllLines(file))
            {
                // Tabs become spaces so that the split on spaces below also separates
                // tab-delimited words.
                string line = raw.Replace('\t', ' ');
                int comment = line.IndexOf("//");
                if (comment >= 0)
                {
                    line = line.Substring(0, comment);
                }
                // The split gives at most 3 words, so a value with spaces stays whole in words[2];
                // "set key a b" gives "a b".
                string[] words = line.Trim().Split(new[] { ' ' }, 3, System.StringSplitOptions.RemoveEmptyEntries);
                // The keyword and the key compare case-insensitively; with no match, value stays
                // "" and found stays false.
                if (words.Length == 3 && words[0].ToLower() == "set" && words[1].ToLower() == key.ToLower())
                {
                    value = words[2].Trim();
                    found = true;
                }
            }
            return value;
        }

        public bool ReadBmsCfgBool(string file, string key, ref bool found)
        {
            string value = ReadBmsCfgString(file, key, ref found);
            // Only "1" or "true" in any case gives true; "0" or "yes" gives false while found
            // stays true.
            return found && (value == "1" || value.ToLower() == "true");
        }

        public int ReadBmsCfgInteger(string file, string key, ref bool found)
        {
            string value = ReadBmsCfgString(file, key, ref found);
            if (found && Information.IsNumeric(value))
            {
                // Val reads the number and the cast truncates it, so "12.7" gives 12.
                return (int)Conversion.Val(value);
            }
            // A value that is present but not numeric is reported as not found, and the result is
            // 0.
            found = false;
            return 0;
        }
    }
}
