using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaVex.keyStrokes;
using BridaVex.openKneeboards;

namespace BridaVex.setup
{
    /// <summary>
    /// Shows the spoken phrases that match a spoken filter without opening the phrase window:
    /// in OpenKneeboard, or in the simulator's view.
    /// </summary>
    public static class SilentFilter
    {
        private const string TabName = "DraroNo Phrases";

        /// <summary>
        /// Phrases containing the filter and, when a second filter was spoken ("Not set" when not),
        /// that one too. Case is ignored.
        /// </summary>
        public static List<string> Filter(string filterPhrase, string showPhraseType)
        {
            return Globals.AllPhraseCommands
                .Where(p => p.IndexOf(filterPhrase, StringComparison.OrdinalIgnoreCase) >= 0 &&
                            (showPhraseType == "Not set" ||
                             p.IndexOf(showPhraseType, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToList();
        }

        /// <summary>
        /// Writes the matches to "DraroNo Phrases.txt" in the plug-in's misc folder and shows the
        /// OpenKneeboard tab of that name.
        /// </summary>
        public static void ShowInOK(string filterPhrase, string showPhraseType)
        {
            var phrases = Filter(filterPhrase, showPhraseType);
            Directory.CreateDirectory(Globals.PluginMiscFolder);
            File.WriteAllLines(Path.Combine(Globals.PluginMiscFolder, TabName + ".txt"), phrases);
            var sender = new OpenKneeboardCommandSender();
            sender.sendCommand("selectTabByName", TabName, 0);
            sender.sendCommand("show", "", 0);
        }

        /// <summary>
        /// Writes at most BmsMaxRows matches as chat lines, which the simulator shows in the 3D
        /// view for g_nMessageScrollTime seconds. Characters with no key are left out.
        /// </summary>
        public static void ShowInBms(string filterPhrase, string showPhraseType)
        {
            var rows = int.TryParse(ConfigFile.GetEntry("BmsMaxRows"), out var max) ? max : 15;
            foreach (var phrase in Filter(filterPhrase, showPhraseType).Take(rows))
            {
                Globals.Callbacks.Press("SimOpenChatBox", "", 100, 1, "Falcon BMS");
                foreach (var c in phrase)
                {
                    var key = c == ' ' ? "Space" : c.ToString().ToUpper();
                    if (Modifiers.ScanCodes.ContainsKey(key))
                    {
                        PressKey.PressChar(key);
                    }
                }
                PressKey.PressChar("Enter");
            }
        }
    }
}
