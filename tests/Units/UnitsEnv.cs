using System;
using System.Diagnostics;
using System.IO;
using BridaVex.setup;
using BridaVex.Tests.Campaign;
using Newtonsoft.Json.Linq;

namespace BridaVex.Tests.Units
{
    /// <summary>
    /// The campaign stand-in (install and quick-save) with the simulator running and flying at
    /// Osan (37.09 N, 127.03 E): the stand-in's flight data, a process named "Falcon BMS", and the
    /// red side given as the country DPRK (team colour 2).
    /// </summary>
    public sealed class UnitsEnv : IDisposable
    {
        public readonly CampaignEnv Campaign = new CampaignEnv();
        private readonly string _flightData = Path.Combine(Path.GetTempPath(), "bridavex-units-flightdata.json");
        private readonly Process _falcon;

        public UnitsEnv(bool redIsDprk = true)
        {
            var json = JObject.Parse(File.ReadAllText(Path.Combine(CampaignEnv.Stub, "FlightData.json")));
            json["latitude"] = 37.09;
            json["longitude"] = 127.03;
            File.WriteAllText(_flightData, json.ToString());
            Environment.SetEnvironmentVariable("BRIDAVEX_FLIGHTDATA", _flightData);
            _falcon = Process.Start(new ProcessStartInfo(Path.Combine(CampaignEnv.Stub, "..", "native", "bin", "Falcon BMS")) { UseShellExecute = false });
            for (int i = 0; i < 50 && Process.GetProcessesByName("Falcon BMS").Length == 0; i++) System.Threading.Thread.Sleep(20);
            ConfigFile.AddEntry("useRedBlueCountryNames", redIsDprk);
            ConfigFile.AddEntry("redCountry1", redIsDprk ? "DPRK" : "None");
        }

        public void Dispose()
        {
            if (!_falcon.HasExited) _falcon.Kill();
            _falcon.WaitForExit();
            Environment.SetEnvironmentVariable("BRIDAVEX_FLIGHTDATA", null);
            File.Delete(_flightData);
            Campaign.Dispose();
        }
    }
}
