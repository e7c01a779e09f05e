using System;
using System.Diagnostics;
using BridaVex.setup;

namespace BridaVex.openKneeboards
{
    /// <summary>
    /// The plug-in's calls to the kneeboard, each through an OpenKneeboardCommandSender.
    /// </summary>
    public static class OpenKneeboardSender
    {
        /// <summary>
        /// Nothing is sent while OK_Path is unset: the sender finds its DLL from it once, when first used.
        /// </summary>
        public static void SendCommandToOk(string cmd, string var = "", int page = 0)
        {
            if (ConfigFile.GetEntry("OK_Path") == "") return;
            new OpenKneeboardCommandSender().sendCommand(cmd, var, page);
        }

        /// <summary>
        /// Starts the kneeboard program of OK_Path unless it runs, then selects the day or night profile.
        /// </summary>
        public static void StartOK()
        {
            try
            {
                if (!Config.IsProcessRunning("OpenKneeboardApp"))
                {
                    Process.Start(ConfigFile.GetEntry("OK_Path"));
                }
                new OpenKneeboardCommandSender().SelectProfileDayNight();
            }
            catch (Exception ex)
            {
                WellaVo.LogError(ex);
                WellaVo.LogException(ex, "StartOK");
            }
        }

        /// <summary>
        /// Copies the charts of the nearest airport to the charts folder and shows its tab.
        /// </summary>
        public static void ShowChart()
        {
            string tower = map.FindAirport.NearestOrDistance(true, isQuiet: true);
            GameResources.CopyCharts(tower);
            SendCommandToOk("selectTabByName", ConfigFile.IsTrue("OK_UseSingleTab") ? "DraroNo" : "DraroNo Charts");
            SendCommandToOk("show");
        }

        public static void ShowMap()
        {
            SendCommandToOk("selectTabByName", ConfigFile.IsTrue("OK_UseSingleTab") ? "DraroNo" : "DraroNo Maps");
            SendCommandToOk("show");
        }
    }
}
