using BridaVex.setup;

namespace BridaVex.commands.cni
{
    /// <summary>
    /// Sets the cockpit illumination knobs to the day or night positions of the settings
    /// ({knob}Day / {knob}Night, 0 to 10).
    /// </summary>
    public class LightKnobs
    {
        private const int LightSteps = 10;

        /// <summary>
        /// Each knob is turned fully down first, as its position in the jet is not known, then up to
        /// the set position.
        /// </summary>
        public void SetIllumination(bool isNight)
        {
            var suffix = isNight ? "Night" : "Day";
            Turn("SimInteriorLightCW", "SimInteriorLightCCW", LightSteps, "Interior" + suffix);
            Turn("SimInstrumentLightCW", "SimInstrumentLightCCW", LightSteps, "PrimaryInst" + suffix);
            Turn("SimDedBrightnessCW", "SimDedBrightnessCCW", LightSteps, "PrimaryData" + suffix);
            Turn("SimSymWheelUp", "SimSymWheelDn", LightSteps, "Hud" + suffix);
            Turn("SimHmsSymWheelUp", "SimHmsSymWheelDn", LightSteps, "Hmcs" + suffix);
            Turn("SimRetUp", "SimRetDn", LightSteps, "RetWheel" + suffix);
            Turn("SimFlirLevelUp", "SimFlirLevelDown", LightSteps, "Flir" + suffix);
        }

        /// <summary>
        /// The start-up's illumination: the day or night set.
        /// </summary>
        public void SetLightsDefaults(bool isNight)
        {
            SetIllumination(isNight);
        }

        /// <summary>
        /// Turns a knob of steps positions to the setting's position; a setting that is not a number
        /// leaves the knob down.
        /// </summary>
        internal static void Turn(string up, string down, int steps, string configKey)
        {
            int.TryParse(ConfigFile.GetEntry(configKey), out int position);
            Globals.Callbacks.Press(down, "", 25, steps, "Falcon BMS", 25);
            Globals.Callbacks.Press(up, "", 25, System.Math.Min(position, steps), "Falcon BMS", 25);
        }
    }
}
