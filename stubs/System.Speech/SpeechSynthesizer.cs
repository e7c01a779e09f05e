// Stand-in for the Windows speech engine (System.Speech), which Mono lacks. It offers only the
// members the plug-in calls. Each spoken text is appended as one line to the file named by the
// BRIDAVEX_SPEECH_RECORD environment variable; speech sent to an audio stream is written there
// as silence whose length follows the text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Speech.AudioFormat;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Speech.AudioFormat
{
    public enum AudioBitsPerSample
    {
        Eight = 8,
        Sixteen = 16
    }

    public enum AudioChannel
    {
        Mono = 1,
        Stereo = 2
    }

    public class SpeechAudioFormatInfo
    {
        public SpeechAudioFormatInfo(int samplesPerSecond, AudioBitsPerSample bitsPerSample, AudioChannel channel)
        {
            SamplesPerSecond = samplesPerSecond;
            BitsPerSample = (int)bitsPerSample;
            ChannelCount = (int)channel;
        }

        public int SamplesPerSecond { get; }
        public int BitsPerSample { get; }
        public int ChannelCount { get; }
    }
}

namespace System.Speech.Synthesis
{
    public class VoiceInfo
    {
        internal VoiceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class InstalledVoice
    {
        internal InstalledVoice(string name)
        {
            VoiceInfo = new VoiceInfo(name);
        }

        public VoiceInfo VoiceInfo { get; }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private const string VoiceName = "Stand-in Voice";
        private static readonly object RecordLock = new object();
        private Stream _audioStream;
        private SpeechAudioFormatInfo _audioFormat;

        /// <summary>
        /// Any value is accepted and has no effect on the output in this stub, unlike
        /// System.Speech, where a volume outside 0 to 100 throws ArgumentOutOfRangeException.
        /// </summary>
        public int Volume { get; set; } = 100;

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            // Always the same single fixed voice in this stub, whereas System.Speech lists the
            // voices installed on the machine.
            return new ReadOnlyCollection<InstalledVoice>(new List<InstalledVoice> { new InstalledVoice(VoiceName) });
        }

        public void SelectVoice(string name)
        {
            if (name != VoiceName)
            {
                throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.");
            }
        }

        public void SetOutputToDefaultAudioDevice()
        {
            _audioStream = null;
        }

        public void SetOutputToAudioStream(Stream audioDestination, SpeechAudioFormatInfo formatInfo)
        {
            _audioStream = audioDestination;
            _audioFormat = formatInfo;
        }

        /// <summary>
        /// No sound is produced in this stub: the text goes to the record file and, for stream
        /// output, only silent bytes are written.
        /// </summary>
        public void Speak(string textToSpeak)
        {
            string record = Environment.GetEnvironmentVariable("BRIDAVEX_SPEECH_RECORD");
            if (!string.IsNullOrEmpty(record))
            {
                lock (RecordLock)
                {
                    File.AppendAllText(record, textToSpeak + Environment.NewLine);
                }
            }

            if (_audioStream != null)
            {
                // About 60 ms of silence per character, at the requested format.
                int bytesPerSecond = _audioFormat.SamplesPerSecond * _audioFormat.BitsPerSample / 8 * _audioFormat.ChannelCount;
                int blockAlign = _audioFormat.BitsPerSample / 8 * _audioFormat.ChannelCount;
                int length = bytesPerSecond * 60 / 1000 * textToSpeak.Length / blockAlign * blockAlign;
                _audioStream.Write(new byte[length], 0, length);
            }
        }

        public void Dispose()
        {
            _audioStream = null;
        }
    }
}
