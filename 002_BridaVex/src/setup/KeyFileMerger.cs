using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaVex.keyStrokes;

namespace BridaVex.setup
{
    /// <summary>
    /// "Add keystrokes": every callback the plug-in needs that has no keystroke in the selected
    /// key file gets a free key combination. Existing assignments are kept, and the old file is
    /// kept as &lt;fileName&gt;_bck.key.
    /// </summary>
    public static class KeyFileMerger
    {
        /// <summary>
        /// Keys never handed out (the Setup tab names them): Esc, Tab, Backspace, Return, Print,
        /// Delete, End, Num Del and F1.
        /// </summary>
        public static List<string> KeyFilters = new List<string>
        {
            "0x01", "0x0F", "0x0E", "0x1C", "0xB7", "0xD3", "0xCF", "0x53", "0x3B"
        };

        /// <summary>The modifier and lock keys, which can't be the key of a combination.</summary>
        private static readonly string[] NotKeys = { "0x1D", "0x2A", "0x36", "0x38", "0x3A", "0x45", "0x46" };

        /// <summary>Modifier codes tried in turn: Shift Ctrl Alt, Ctrl Alt, Shift Alt, Shift Ctrl.</summary>
        private static readonly string[] ModifierOrder = { "7", "6", "5", "3" };

        /// <summary>
        /// Writes the merged key file named by the config's KeyFile. Returns false when there is no
        /// such file, when it can't be written, or when free combinations run out. With notify set
        /// the result is told to the user.
        /// </summary>
        public static bool Create(bool notify)
        {
            var keyFile = ConfigFile.GetEntry("KeyFile");
            if (!File.Exists(keyFile))
            {
                WellaVo.WriteToVaLog("Key file not found: " + keyFile, Globals.LogError);
                return false;
            }

            var lines = File.ReadAllLines(keyFile).Select(l => new KeyFileLine(l)).ToList();
            var used = new HashSet<string>(lines
                .Where(l => l.IsCallBack && !l.IsComment && !l.IsDx && !l.IsEmpty && l.Key != "")
                .Select(l => Combination(l.ModKey, l.Key)), StringComparer.OrdinalIgnoreCase);
            var blocked = new HashSet<string>(KeyFilters.Concat(NotKeys).Concat(UserFilters()), StringComparer.OrdinalIgnoreCase);
            var freeKeys = Modifiers.ScanCodes.Values
                .Where(c => c.StartsWith("0x") && Convert.ToInt32(c, 16) <= 0x58 && !blocked.Contains(c))
                .Distinct().ToList();
            var required = AllCallbacks.CallBackLists.TryGetValue(Globals.BmsVersion, out var list)
                ? new HashSet<string>(list) : null;

            var free = (from m in ModifierOrder from k in freeKeys select (m, k))
                .Where(c => !used.Contains(Combination(c.m, c.k))).GetEnumerator();
            var newlyMapped = new List<KeyFileLine>();
            foreach (var line in lines.Where(l => l.IsCallBack && l.IsEmpty && l.CallBack != "" &&
                                                  (required == null || required.Contains(l.CallBack))))
            {
                if (!free.MoveNext())
                {
                    WellaVo.WriteToVaLog("No free key combination left for " + line.CallBack, Globals.LogError);
                    return false;
                }
                line.SetKeyBinding($"{free.Current.k} {free.Current.m} 0 0");
                line.UseCombo = false;
                line.IsEmpty = false;
                newlyMapped.Add(line);
            }

            if (newlyMapped.Count > 0)
            {
                try
                {
                    var backup = Path.Combine(Path.GetDirectoryName(keyFile),
                        Path.GetFileNameWithoutExtension(keyFile) + "_bck.key");
                    File.Copy(keyFile, backup, true);
                    File.WriteAllLines(keyFile, lines.Select(l => l.PrintLine()));
                }
                catch (Exception ex)
                {
                    WellaVo.LogError(ex);
                    WellaVo.WriteToVaLog("Could not write the key file " + keyFile, Globals.LogError);
                    return false;
                }
                KeyboardBindingsJsonSync.Sync(keyFile, newlyMapped);
            }

            WellaVo.WriteToVaLog($"{newlyMapped.Count} keystrokes added to {Path.GetFileName(keyFile)}", Globals.LogStatus);
            if (notify)
            {
                Config.SaySomething(newlyMapped.Count > 0 ? "Keystrokes added" : "No keystrokes missing");
            }
            ImportKeys.ReadBmsKeyFile();
            return true;
        }

        /// <summary>The scan codes of the filter keys the user has ticked on the Setup tab.</summary>
        private static IEnumerable<string> UserFilters()
        {
            for (var i = 0; i < Globals.MaxUserFilters; i++)
            {
                var key = ConfigFile.GetEntry($"FilterKey_{i}");
                if (key == "\\") key = "\\\\";
                if (ConfigFile.IsTrue($"FilterKeyCb_{i}") && Modifiers.ScanCodes.TryGetValue(key, out var code))
                {
                    yield return code;
                }
            }
        }

        private static string Combination(string mod, string key)
        {
            return mod + " " + key.Replace("0X", "0x");
        }
    }
}
