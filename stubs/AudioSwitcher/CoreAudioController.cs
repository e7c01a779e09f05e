// Stand-in for AudioSwitcher.AudioApi.CoreAudio (not served here): the default playback device's
// volume (0-100), the only members the plug-in uses. There is no sound device to drive: the volume
// is kept by the stand-in, in the file named by BRIDAVEX_VOLUME_FILE when that is set, so a run can
// show what was set.
using System;
using System.Globalization;
using System.IO;

namespace AudioSwitcher.AudioApi.CoreAudio
{
    public class CoreAudioController
    {
        public CoreAudioDevice DefaultPlaybackDevice { get; } = new CoreAudioDevice();
    }

    public class CoreAudioDevice
    {
        private static double _volume = 100;

        public double Volume
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("BRIDAVEX_VOLUME_FILE");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    _volume = double.Parse(File.ReadAllText(file), CultureInfo.InvariantCulture);
                return _volume;
            }
            set
            {
                _volume = value;
                string file = Environment.GetEnvironmentVariable("BRIDAVEX_VOLUME_FILE");
                if (!string.IsNullOrEmpty(file))
                    File.WriteAllText(file, _volume.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
