using System;
using System.Diagnostics;
using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Common;
using Microsoft.Win32;
using VoiceAttackHost;

namespace BridaVex.Tests.Campaign
{
    /// <summary>
    /// The simulator environment (SimEnv) for the Korea theater with a quick-save in its campaign
    /// folder. The code spells Data/data and Terrdata/terrdata both ways, and the terrain reader
    /// lower-cases its whole path; Mono does not fold case, so the copy gets links for the other
    /// spellings and is named through a lower-case link.
    /// </summary>
    public sealed class CampaignEnv : IDisposable
    {
        public readonly VaProxy Proxy;
        public readonly SimEnv Sim;
        private readonly string _theater;
        private readonly string _version;

        public CampaignEnv(string theaterName = "Korea")
        {
            Proxy = PluginEnv.Start();
            Sim = new SimEnv();
            InstallData.Write(Sim.FalconDir);
            File.WriteAllBytes(Path.Combine(Sim.FalconDir, "Data", "Campaign", QuickSave.FileName), QuickSave.Build(theaterName));
            string link = Path.Combine(Path.GetDirectoryName(Sim.FalconDir), "falconbms");
            Link("Data", Path.Combine(Sim.FalconDir, "data"));
            Link("Terrdata", Path.Combine(Sim.FalconDir, "Data", "terrdata"));
            Link(Sim.FalconDir, link);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + Sim.RegistryKey, "baseDir", link);
            _theater = Globals.DraroNoTheater;
            _version = Globals.BmsVersion;
            Globals.DraroNoTheater = "Korea KTO";
            Globals.BmsVersion = Sim.Version;
        }

        public void Dispose()
        {
            Globals.DraroNoTheater = _theater;
            Globals.BmsVersion = _version;
            Sim.Dispose();
        }

        private static void Link(string target, string name)
        {
            Process.Start("ln", $"-s \"{target}\" \"{name}\"").WaitForExit();
        }
    }
}
