using System;
using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Common;
using VoiceAttackHost;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// The simulator environment (SimEnv) with a quick-save of the test's own campaign in its
    /// campaign folder, and the plug-in started as the host starts it (VA_Init1, InitProfile): the
    /// theater and its airport data come from the simulator stand-in through the generator. While
    /// the simulator's program is not running, the plug-in reads that save as it is.
    /// </summary>
    public sealed class CampaignEnv : IDisposable
    {
        public readonly VaProxy Proxy;
        public readonly SimEnv Sim;
        private readonly string _theaterDataFolder = Globals.TheaterDataFolder;

        public CampaignEnv(string theaterName = "Korea")
        {
            Proxy = PluginEnv.Start();
            Sim = new SimEnv();
            File.WriteAllBytes(Path.Combine(Sim.FalconDir, "Data", "Campaign", QuickSave.FileName), QuickSave.Build(theaterName));
            ConfigFile.AddEntry("checkForUpdates", false);
            ConfigFile.AddEntry("KeyFile", Sim.KeyFile);
            ConfigFile.AddEntry("BmsVersion", Sim.Version);
            ConfigFile.AddEntry("autoGenMissingTheaters", true);
            VoiceAttackPlugin.VA_Init1(Proxy);
            Proxy.Context = "InitProfile";
            VoiceAttackPlugin.VA_Invoke1(Proxy);
        }

        public void Dispose()
        {
            VoiceAttackPlugin.VA_Exit1(Proxy);
            Globals.IsProfileLoaded = false;
            Globals.CallBacks.Clear();
            Globals.TheaterDataFolder = _theaterDataFolder;
            Sim.Dispose();
        }
    }
}
