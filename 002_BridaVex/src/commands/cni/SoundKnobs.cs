/*
 * Six audio knobs each go through LightKnobs.Turn, which presses the knob all the way down and
 * then up to the setting's value.
 */
namespace BridaVex.commands.cni
{
    /// <summary>
    /// Sets the audio panel's volume knobs to the settings' positions (0 to 8).
    /// </summary>
    public class SoundKnobs
    {
        /// <summary>
        /// Also caps the presses up: a setting of "5" gives 8 presses down then 5 up, while "12"
        /// still gives only 8 up.
        /// </summary>
        private const int VolumeSteps = 8;

        public void SetSoundDefaults()
        {
            LightKnobs.Turn("SimStepComm1VolumeUp", "SimStepComm1VolumeDown", VolumeSteps, "Com1Volume");
            LightKnobs.Turn("SimStepComm2VolumeUp", "SimStepComm2VolumeDown", VolumeSteps, "Com2Volume");
            LightKnobs.Turn("SimILSUp", "SimILSDown", VolumeSteps, "IlsVolume");
            LightKnobs.Turn("SimStepMissileVolumeUp", "SimStepMissileVolumeDown", VolumeSteps, "mslVolume");
            LightKnobs.Turn("SimStepThreatVolumeUp", "SimStepThreatVolumeDown", VolumeSteps, "threatVolume");
            LightKnobs.Turn("SimStepIntercomVolumeUp", "SimStepIntercomVolumeDown", VolumeSteps, "intercomVolume");
        }
    }
}
