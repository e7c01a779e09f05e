using System;
using System.IO;
using BridaVex.keyStrokes;
using BridaVex.setup;
using BridaVex.Tests.Campaign;
using BridaVex.Tests.Common;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign stand-in (install and quick-save) with the simulator running and flying at
    /// Osan (37.09 N, 127.03 E, the stand-in's flight data), and the red side given as the
    /// country DPRK (team colour 2); the key file is read, so key presses reach the keyboard stand-in.
    /// </summary>
    public sealed class UnitsEnv : IDisposable
    {
        public readonly CampaignEnv Campaign = new CampaignEnv();
        private readonly string _theaterDataFolder = Globals.TheaterDataFolder;

        public string SaveFile => Path.Combine(Campaign.Sim.FalconDir, "Data", "Campaign", QuickSave.FileName);

        /// <param name="redFlight">the quick-save with an airborne DPRK flight (QuickSave.Build)</param>
        public UnitsEnv(bool redIsDprk = true, bool redFlight = false)
        {
            if (redFlight) File.WriteAllBytes(SaveFile, QuickSave.Build("Korea", redFlight: true));
            Campaign.Sim.StartFalcon();
            ConfigFile.AddEntry("KeyFile", Campaign.Sim.KeyFile);
            ImportKeys.ReadBmsKeyFile();
            // the theater data folder, made at the plug-in's start (AirportsData)
            Globals.TheaterDataFolder = Path.Combine(PluginEnv.DataDir, "Theaters");
            Directory.CreateDirectory(Globals.TheaterDataFolder);
            ConfigFile.AddEntry("useRedBlueCountryNames", redIsDprk);
            ConfigFile.AddEntry("redCountry1", redIsDprk ? "DPRK" : "None");
        }

        public void Dispose()
        {
            Globals.CallBacks.Clear();
            Globals.CommandsRead = 0;
            Globals.TheaterDataFolder = _theaterDataFolder;
            Campaign.Dispose();
        }
    }
}
