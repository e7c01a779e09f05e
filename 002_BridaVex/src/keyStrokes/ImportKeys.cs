using System;
using System.IO;
using System.Linq;
using BridaVex.setup;

namespace BridaVex.keyStrokes
{
    /// <summary>
    /// Reads the simulator's key file named by the "KeyFile" setting.
    /// </summary>
    public static class ImportKeys
    {
        private const string Unbound = "0xFFFFFFFF";

        /// <summary>
        /// Fills Globals.CallBacks with the keyboard-bound callbacks (the first binding of each name);
        /// headers, comments, device lines and unbound lines are passed over. Globals.CommandsRead
        /// gets their number.
        /// </summary>
        public static void ReadBmsKeyFile()
        {
            string keyFile = ConfigFile.GetEntry("KeyFile");
            Globals.CallBacks.Clear();
            Globals.CommandsRead = 0;
            if (!File.Exists(keyFile))
            {
                WellaVo.WriteToVaLog($"Key file not found: \"{keyFile}\"", "red");
                return;
            }

            foreach (string line in File.ReadAllLines(keyFile))
            {
                var keyLine = new KeyFileLine(line);
                if (!keyLine.IsCallBack || keyLine.IsComment || keyLine.IsDx || keyLine.PrintAsIs
                    || keyLine.CallBack == "SimDoNothing" || keyLine.Key == Unbound
                    || Globals.CallBacks.ContainsKey(keyLine.CallBack))
                {
                    continue;
                }

                try
                {
                    Globals.CallBacks[keyLine.CallBack] = new CallBack(keyLine.CallBack, keyLine.ModKey, keyLine.Key,
                        keyLine.ComboModKey, keyLine.ComboKey, keyLine.Description);
                }
                catch (Exception e)
                {
                    WellaVo.WriteToVaLog($"Key file line not read: {line}", "orange");
                    WellaVo.LogError(e);
                }
            }

            Globals.CommandsRead = Globals.CallBacks.Count;
            WellaVo.WriteToVaLog($"{Globals.CommandsRead} callbacks read from {Path.GetFileName(keyFile)}", Globals.LogStatus);
        }

        /// <summary>
        /// Lists in the log the callbacks this version needs that the key file doesn't bind.
        /// </summary>
        public static void ShowMissingCallbacks()
        {
            var missing = AllCallbacks.CallBackLists[Globals.BmsVersion]
                .Where(name => !AllCallbacks.IsOptionalCallback(name) && !Globals.CallBacks.ContainsKey(name))
                .Distinct()
                .ToList();
            foreach (string name in missing)
            {
                WellaVo.WriteToVaLog(name, "orange");
            }
            WellaVo.WriteToVaLog($"{missing.Count} callbacks missing in the key file", missing.Count == 0 ? Globals.LogStatus : "red");
        }
    }
}
