using BridaVex.BmsFile.Map;
using Microsoft.Win32;

namespace BridaVex.setup
{
    public static partial class Config
    {
        /// <summary>
        /// Generates the airport data of the simulator's current theater; returns whether it was
        /// made, and the theater.
        /// </summary>
        public static (bool, string) GenTheaterData()
        {
            var theater = GetSimTheater();
            return (TheaterChecker.CheckAndCreate(theater, true), theater);
        }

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
