using System;
using System.Globalization;
using BridaVex.sharedMem;

namespace BridaVex.setup
{
    /// <summary>
    /// Day or night in the simulator, by its clock (nightStart/nightEnd hours) or, with
    /// UseSunForDayNight, by the sun's elevation against the sunset/sunrise slider angles.
    /// </summary>
    public static class DayNightHelper
    {
        public static bool IsNight()
        {
            var hour = int.Parse(SharedMem.GetReadings("currentTime")) / 3600 % 24;
            if (ConfigFile.IsTrue("UseSunForDayNight") && !ConfigFile.IsTrue("UseTimeForDayNight"))
            {
                var elevation = double.Parse(SharedMem.GetReadings("sunElevation"), CultureInfo.InvariantCulture);
                // slider positions 0..6 are 6, 4 .. -6 degrees; before noon the sunrise angle holds
                var slider = hour < 12 ? "SunriseSlider" : "SunsetSlider";
                var position = double.Parse(ConfigFile.GetEntry(slider), CultureInfo.InvariantCulture);
                var index = Math.Max(0, Math.Min(6, (int)Math.Round(position, MidpointRounding.AwayFromZero)));
                return elevation < 6 - index * 2;
            }
            var nightStart = int.Parse(ConfigFile.GetEntry("nightStart"));
            var nightEnd = int.Parse(ConfigFile.GetEntry("nightEnd"));
            return nightStart > nightEnd
                ? hour >= nightStart || hour < nightEnd
                : hour >= nightStart && hour < nightEnd;
        }
    }
}
