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
    /// Points the plug-in at the simulator stand-in (stubs/FalconBMS) for the Korea theater and
    /// writes a quick-save into its campaign folder. The install is reached through a
    /// lower-case link, because the terrain reader lower-cases its folder and Mono does not
    /// fold case.
    /// </summary>
    public sealed class CampaignEnv : IDisposable
    {
        public static readonly string Stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "FalconBMS"));
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "bridavex-campaign-" + ((uint)Stub.GetHashCode()).ToString("x"), "falconbms");
        public readonly string SaveFile = Path.Combine(Stub, "Data", "Campaign", QuickSave.FileName);
        private readonly string _theater;

        public readonly VaProxy Proxy;

        public CampaignEnv(string theaterName = "Korea")
        {
            Proxy = PluginEnv.Start();
            InstallData.Write(Stub);
            Directory.CreateDirectory(Path.GetDirectoryName(Root));
            Process.Start("ln", $"-sfn \"{Stub}\" \"{Root}\"").WaitForExit();
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + Globals.BmsVersion, "baseDir", Root);
            _theater = Globals.DraroNoTheater;
            Globals.DraroNoTheater = "Korea KTO";
            File.WriteAllBytes(SaveFile, QuickSave.Build(theaterName));
        }

        public void Dispose()
        {
            File.Delete(SaveFile);
            Globals.DraroNoTheater = _theater;
        }
    }
}
