using System;
using System.IO;

namespace BridaVex.setup
{
    public class FalconCfgFile
    {
        /// <summary>
        /// Returns true when g_nKnobAccelerationDelta was newly added, so the simulator must be
        /// restarted. The briefing entry is written only when the entry was already there.
        /// </summary>
        public static bool AddCftEntries()
        {
            bool RequireBmsRestart;

            // Create new or write over existing entry
            RequireBmsRestart = !SetEntry("g_nKnobAccelerationDelta", "0", "DraroNo override. When set to 0 it will make the By1 and default By5 callbacks");

            if (!RequireBmsRestart)
            {
                if (ConfigFile.IsTrue("briefingHtml"))
                {
                    SetEntry("g_bBriefHTML", "1");
                }
                else
                {
                    SetEntry("g_bBriefHTML", "0");
                }
            }

            return RequireBmsRestart;
        }

        /// <summary>
        /// Rewrites the user config with every "set &lt;entry&gt;" line replaced by newEntry, or
        /// appends newEntry when no such line exists. Returns true when an existing line was
        /// replaced. Returns false, without writing, when the file is missing.
        /// </summary>
        public static bool SetEntry(string entry, string value, string remark = "")
        {
            // An empty remark still leaves a trailing "// ".
            string newEntry = "set " + entry + " " + value + " // " + remark;

            bool alreadySet = false;

            string CfgPath = Path.Combine(Globals.FalconDir, @"User", "Config");
            string CfgFile = Path.Combine(CfgPath, "Falcon BMS User.cfg");

            if (File.Exists(CfgFile))
            {
                // Read the entire Cfg File into memory, copy over the new or modified entry
                // before writing it back in its entirety
                string[] falconCfgContents = File.ReadAllLines(CfgFile);

                string BackupFile = Path.Combine(CfgPath, Path.GetFileNameWithoutExtension(CfgFile) + ".cfg.bck");
                // A failed backup is logged and beeped, but the rewrite still goes ahead.
                try
                {
                    File.Copy(CfgFile, BackupFile, true);
                }
                catch (Exception ex)
                {
                    WellaVo.LogError(ex);
                    WellaVo.WriteToVaLog("Cannot backup " + BackupFile, "orange");
                    Console.Beep();
                }
                // FileMode.Create truncates the file. The contents were read into memory first, so
                // they are written back from that copy.
                FileStream f = File.Open(CfgFile, FileMode.Create);
                using (StreamWriter sw = new StreamWriter(f))
                {
                    foreach (string line in falconCfgContents)
                    {
                        if (line.IndexOf("set ", StringComparison.Ordinal) > -1)
                        {
                            // The entry name is matched exactly against the second space-separated
                            // token.
                            string[] splitLine = line.Split(' ');
                            if (splitLine[1] == entry)
                            {
                                sw?.WriteLine(newEntry);
                                alreadySet = true;
                            }
                            else
                            {
                                sw?.WriteLine(line);
                            }
                        }
                        else
                        {
                            sw?.WriteLine(line);
                        }
                    }

                    if (!alreadySet)
                    {
                        sw?.WriteLine(newEntry);
                    }
                }
                return alreadySet;
            }
            return false;
        }
    }
}
