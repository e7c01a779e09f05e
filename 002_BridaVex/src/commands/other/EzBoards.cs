/*
 * Starts the batch file named by the EzBoardsPath setting, or logs and speaks a failure when no
 * file exists at that path.
 */
using System.Diagnostics;
using System.IO;
using BridaVex.setup;

namespace BridaVex.commands.other
{
    /// <summary>
    /// Runs the kneeboard builder's batch file chosen in the settings (EzBoardsPath).
    /// </summary>
    public static class EzBoards
    {
        public static void RunEzBoardsBatFile()
        {
            var batFile = ConfigFile.GetEntry("EzBoardsPath");
            if (!File.Exists(batFile))
            {
                WellaVo.WriteToVaLog($"EZ boards batch file not found: {batFile}", "orange");
                Config.SaySomething("unable to", true);
                return;
            }
            // The script runs with its own folder as working directory, so relative paths inside
            // it resolve against that folder.
            Process.Start(new ProcessStartInfo(batFile)
            {
                WorkingDirectory = Path.GetDirectoryName(batFile),
                UseShellExecute = false
            });
        }
    }
}
