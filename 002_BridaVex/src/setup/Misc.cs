using BridaVex.setup;
using System;
using System.Diagnostics;
using System.IO;

namespace BridaVex.setup
{
    public class Misc
    {
        public static bool StartProcess(string processPath)
        {
            processPath = processPath.Replace("\\\\", "\\");
            bool result = false;

            bool check = File.Exists(processPath);
            if (check == false)
            {
                WellaVo.WriteToVaLog("Cannot find process " + processPath, "orange");
                return false;
            }

            string processName = Path.GetFileName(processPath);
            processName = processName.Replace(".exe","");

            Process[] processlist = Process.GetProcessesByName(processName);

            if (processlist.Length == 0)
            {
                Process proc = new Process();
                proc.StartInfo.FileName = @"explorer.exe";
                proc.StartInfo.Arguments = (char)34 + processPath + (char)34;
                proc.Start();
                proc.WaitForExit();
            }

            result = true;
            return result;
        }
    }
}
