using System;
using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Campaign;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign stand-in (install and quick-save) with the simulator running and flying at
    /// Osan (37.09 N, 127.03 E, the stand-in's flight data), and the red side given as the
    /// country DPRK (team colour 2).
    /// </summary>
    public sealed class UnitsEnv : IDisposable
    {
        public readonly CampaignEnv Campaign = new CampaignEnv();

        public string SaveFile => Path.Combine(Campaign.Sim.FalconDir, "Data", "Campaign", QuickSave.FileName);

        public UnitsEnv(bool redIsDprk = true)
        {
            Campaign.Sim.StartFalcon();
            ConfigFile.AddEntry("useRedBlueCountryNames", redIsDprk);
            ConfigFile.AddEntry("redCountry1", redIsDprk ? "DPRK" : "None");
        }

        public void Dispose()
        {
            Campaign.Dispose();
        }
    }
}
