using Microsoft.Win32;

namespace BridaVex.setup
{
    public static partial class Config
    {
        /// <summary>
        /// The theater the simulator runs (its registry value curTheater), "Korea KTO" when unset.
        /// </summary>
        public static string GetSimTheater()
        {
            string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Benchmark Sims\Falcon BMS " + Globals.BmsVersion;
            return (string)Registry.GetValue(key, "curTheater", null) ?? "Korea KTO";
        }
    }
}
