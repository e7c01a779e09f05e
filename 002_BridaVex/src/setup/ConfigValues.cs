using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;

namespace BridaVex.setup
{
    /// <summary>
    /// One settings combo box: the config key it is saved under (also the control's name), its
    /// items, the item chosen when the saved value is not among them, and whether only the
    /// Special and Pro licences save it.
    /// </summary>
    public class Combo
    {
        public string ControlName { get; }
        public List<string> Value { get; }
        public int DefaultIndex { get; }
        public bool isPrivate { get; }

        /// <summary>
        /// The default item is the key's value in DefaultConfigurationJson, else the first item.
        /// </summary>
        public Combo(string controlName, IEnumerable<string> value, bool isPrivate = false)
        {
            ControlName = controlName;
            Value = value.ToList();
            this.isPrivate = isPrivate;
            DefaultIndex = DefaultConfigurationJson.ConfigOptions.TryGetValue(controlName, out var dflt)
                ? System.Math.Max(0, Value.IndexOf(dflt?.ToString()))
                : 0;
        }
    }

    /// <summary>
    /// The combo boxes of the settings form that are filled from a fixed list of values (the key
    /// file, monitor, country, profile, filter key and MFD boxes are filled by their own code).
    /// </summary>
    public class ConfigValues
    {
        public List<Combo> Combos { get; }

        /// <summary>
        /// The combo boxes that only the WPF settings window has (no Windows Forms control).
        /// </summary>
        private readonly List<Combo> _wpfCombos = new List<Combo>
        {
            new Combo("VoiceName", InstalledVoices()),
            new Combo("maxJtacAgeMinutes", new[] { "5", "10", "15", "20", "30", "45", "60", "90", "120" }),
            new Combo("RadioDelay", Range(0, 5)),
            new Combo("BmsManualMaxLines", Range(5, 30, 5)),
            // SkyGuard tab (Special and Pro only)
            new Combo("SearchRadius", Range(500, 5000, 500), true),
            new Combo("threatsNavalCount", Range(1, 10), true),
            new Combo("threatsNavalRange", new[] { "20", "40", "60", "80", "100", "120", "150", "200" }, true),
            new Combo("maxMapAirThreats", Range(1, 20), true),
            new Combo("maxMapGroundThreats", Range(1, 20), true),
            new Combo("MapOpacity", Range(10, 100, 10), true),
            new Combo("InternalMapType", new[] { "Terrain", "Chart" }, true),
        };

        public ConfigValues()
        {
            Combos = new List<Combo>
            {
                new Combo("IdleRpm", Range(20, 30)),
                new Combo("Com1Volume", Range(0, 8)),
                new Combo("Com2Volume", Range(0, 8)),
                new Combo("IlsVolume", Range(0, 8)),
                new Combo("mslVolume", Range(0, 8)),
                new Combo("threatVolume", Range(0, 8)),
                new Combo("intercomVolume", Range(0, 8)),
                new Combo("ecmMode", Range(1, 3)),
                new Combo("HudDay", Range(0, 10)),
                new Combo("HudNight", Range(0, 10)),
                new Combo("HmcsDay", Range(0, 10)),
                new Combo("HmcsNight", Range(0, 10)),
                new Combo("PrimaryInstDay", Range(0, 10)),
                new Combo("PrimaryInstNight", Range(0, 10)),
                new Combo("PrimaryDataDay", Range(0, 10)),
                new Combo("PrimaryDataNight", Range(0, 10)),
                new Combo("InteriorDay", Range(0, 10)),
                new Combo("InteriorNight", Range(0, 10)),
                new Combo("RetWheelDay", Range(0, 10)),
                new Combo("RetWheelNight", Range(0, 10)),
                new Combo("FlirDay", Range(0, 10)),
                new Combo("FlirNight", Range(0, 10)),
                new Combo("nightStart", Range(0, 23)),
                new Combo("nightEnd", Range(0, 23)),
                new Combo("StatusReportInterval", new[] { "1", "2", "3", "4", "5", "10", "15", "20", "30" }),
                new Combo("AutoSaveInterval", new[] { "1", "2", "3", "4", "5", "10", "15", "20", "30" }),
                new Combo("FuelFlowThreshold", Range(10, 60, 5)),
                new Combo("SpeedBrakeThreshold", Range(0, 500, 50)),
                new Combo("GearDownThreshold", Range(200, 350, 10)),
                new Combo("SpeedLimitDelta", new[] { "5", "10", "15", "20", "25", "30", "40", "50" }),
                new Combo("SelectedStpt", Range(1, 99)),
                new Combo("VolumeStep", Range(5, 30, 5)),
                new Combo("PhraseDuration", new[] { "5", "10", "15", "20", "30", "45", "60" }),
                new Combo("BmsMaxRows", Range(5, 30, 5)),
                new Combo("OK_nightBrightness", Range(0, 100, 10)),
                new Combo("MusicVolume", Range(0, 100, 10)),
                new Combo("VlcVolumeInc", Range(5, 25, 5)),
                // The preset boxes are int-parsed: their items are the slots of the preset arrays.
                new Combo("MusicPlaylistFilePreset", Range(0, 3)),
                new Combo("MusicFolderPreset", Range(0, 3)),
                new Combo("Va2Scaling", new[] { "0.5", "0.6", "0.7", "0.8", "0.9", "1" }),
                // SkyGuard tab (Special and Pro only)
                new Combo("threatsMission", new[] { "camp", "tac", "trn" }, true),
                new Combo("threatsAirCount", Range(1, 10), true),
                new Combo("threatsAirRange", new[] { "20", "40", "60", "80", "100", "120", "150", "200" }, true),
                new Combo("threatsGroundCount", Range(1, 10), true),
                new Combo("globalGroundRange", new[] { "10", "20", "30", "40", "50", "60", "80", "100" }, true),
                new Combo("threatsGroundWp", Range(1, 99), true),
                new Combo("airwatchInterval", new[] { "1", "2", "3", "5", "10" }, true),
                new Combo("airwatchRange", new[] { "20", "40", "60", "80", "100" }, true),
                new Combo("airwatchCount", Range(1, 10), true),
            };
        }

        /// <summary>Returns the combo saved under this name, or null.</summary>
        public Combo GetControlByControlName(string controlName)
        {
            return Combos.Concat(_wpfCombos).FirstOrDefault(c => c.ControlName == controlName);
        }

        /// <summary>The voices the speech code can select by name (Config.SaySomething).</summary>
        private static IEnumerable<string> InstalledVoices()
        {
            using (var synth = new SpeechSynthesizer())
            {
                return synth.GetInstalledVoices().Select(v => v.VoiceInfo.Name).ToList();
            }
        }

        private static IEnumerable<string> Range(int from, int to, int step = 1)
        {
            for (var i = from; i <= to; i += step)
            {
                yield return i.ToString();
            }
        }
    }
}
