using NAudio.Dsp;
using NAudio.Wave;
using System;
using System.Collections.Generic;

namespace BridaVex.setup
{
    public class RadioPreset
    {
        public float HighPass;
        public float LowPass;
        public float Q;
        public float Threshold;
        public float Ratio;
        public float Gain;
        public float Edge;
    }

    public static class RadioEffects
    {
        public static float HighPassFrequency = 350f;
        public static float LowPassFrequency = 2800f;
        public static float FilterQ = 1.2f;
        public static float CompressorThreshold = 0.03f;
        public static float CompressorRatio = 12f;
        public static float DistortionGain = 1.8f;
        public static float DistortionEdge = 0.35f;
        public static bool EnableRandomness = true;

        public static Dictionary<string, RadioPreset> Presets = new Dictionary<string, RadioPreset>
        {
            { "StrongMilitary", new RadioPreset {
                HighPass = 350, LowPass = 2800, Q = 1.2f, Threshold = 0.03f, Ratio = 12, Gain = 1.8f, Edge = 0.35f
            }},
            { "AWACS", new RadioPreset {
                HighPass = 300, LowPass = 3200, Q = 0.9f, Threshold = 0.06f, Ratio = 6, Gain = 1.2f, Edge = 0.15f
            }},
            { "JTAC", new RadioPreset {
                HighPass = 450, LowPass = 2000, Q = 1.4f, Threshold = 0.02f, Ratio = 14, Gain = 2.0f, Edge = 0.45f
            }},
            { "Subtle", new RadioPreset {
                HighPass = 300, LowPass = 3000, Q = 0.707f, Threshold = 0.12f, Ratio = 4, Gain = 1.05f, Edge = 0.05f
            }}
        };

        public static void UsePreset(string name)
        {
            // Unknown names throw without changing any current setting, since the fields are
            // assigned only after a match.
            if (!Presets.TryGetValue(name, out RadioPreset p))
                throw new Exception("Preset not found: " + name);

            HighPassFrequency = p.HighPass;
            LowPassFrequency = p.LowPass;
            FilterQ = p.Q;
            CompressorThreshold = p.Threshold;
            CompressorRatio = p.Ratio;
            DistortionGain = p.Gain;
            DistortionEdge = p.Edge;
        }

        public static ISampleProvider Apply(WaveStream wav)
        {
            ISampleProvider src = wav.ToSampleProvider();

            // Filters read the current static settings, so UsePreset must run before Apply to take
            // effect.
            BiQuadFilter hpFilter = BiQuadFilter.HighPassFilter(wav.WaveFormat.SampleRate, HighPassFrequency, FilterQ);
            BiQuadFilter lpFilter = BiQuadFilter.LowPassFilter(wav.WaveFormat.SampleRate, LowPassFrequency, FilterQ);

            BiQuadFilterProvider hp = new BiQuadFilterProvider(src, hpFilter);
            // High-pass runs first, then low-pass, giving a band from HighPassFrequency to
            // LowPassFrequency.
            BiQuadFilterProvider lp = new BiQuadFilterProvider(hp, lpFilter);

            SimpleCompressor comp = new SimpleCompressor(lp)
            {
                Threshold = CompressorThreshold,
                Ratio = CompressorRatio
            };

            DistortionEffect dist = new DistortionEffect(comp)
            {
                Gain = DistortionGain,
                Edge = DistortionEdge
            };

            // Фон добавляем после эффектов, чтобы filters, compressor и distortion не трогали его спектр.
            return new RadioNoiseMixer(dist, wav.WaveFormat.SampleRate, (int)(wav.Length / wav.WaveFormat.BlockAlign), EnableRandomness);
        }
    }

    public class BiQuadFilterProvider : ISampleProvider
    {
        private ISampleProvider source;
        private BiQuadFilter filter;

        public BiQuadFilterProvider(ISampleProvider source, BiQuadFilter filter)
        {
            this.source = source;
            this.filter = filter;
        }

        public WaveFormat WaveFormat => source.WaveFormat;

        public int Read(float[] buffer, int offset, int count)
        {
            int read = source.Read(buffer, offset, count);

            for (int i = offset; i < offset + read; i++)
                buffer[i] = filter.Transform(buffer[i]);

            return read;
        }
    }

    public class SimpleCompressor : ISampleProvider
    {
        private ISampleProvider source;

        public float Threshold { get; set; }
        public float Ratio { get; set; }

        public SimpleCompressor(ISampleProvider source)
        {
            this.source = source;
        }

        public WaveFormat WaveFormat => source.WaveFormat;

        public int Read(float[] buffer, int offset, int count)
        {
            int read = source.Read(buffer, offset, count);

            for (int i = offset; i < offset + read; i++)
            {
                float sample = buffer[i];
                float sign = Math.Sign(sample);
                float abs = Math.Abs(sample);

                if (abs > Threshold)
                {
                    // Above Threshold the excess is divided by Ratio: with 0.03 and 12, an input
                    // of 0.27 becomes 0.03 + 0.24 / 12 = 0.05.
                    abs = Threshold + (abs - Threshold) / Ratio;
                }

                buffer[i] = sign * abs;
            }

            return read;
        }
    }

    public class DistortionEffect : ISampleProvider
    {
        private ISampleProvider source;

        public float Gain { get; set; }
        public float Edge { get; set; }

        public DistortionEffect(ISampleProvider source)
        {
            this.source = source;
        }

        public WaveFormat WaveFormat => source.WaveFormat;

        public int Read(float[] buffer, int offset, int count)
        {
            int read = source.Read(buffer, offset, count);

            for (int i = offset; i < offset + read; i++)
            {
                float x = buffer[i] * Gain;
                // Edge steepens the tanh curve; with Gain 1.8 and Edge 0.35 a sample of 0.05 is
                // scaled by 1.8 * 2.4 = 4.32 before clipping.
                buffer[i] = (float)Math.Tanh(x * (1f + Edge * 4f));
            }

            return read;
        }
    }

    public sealed class RadioNoiseMixer : ISampleProvider
    {
        private readonly ISampleProvider source;
        private readonly Random random;
        private readonly BiQuadFilter highPass;
        private readonly BiQuadFilter lowPass;
        private readonly int sampleRate;
        private readonly int totalSamples;
        private readonly int openingSamples;
        private readonly int closingSamples;
        private readonly float openingPeak;
        private readonly float closingPeak;
        private readonly float quietNoiseLevel;
        private readonly double crackleChance;
        private readonly int crackleMinSamples;
        private readonly int crackleMaxSamples;
        private long samplePosition;
        private int crackleSamples;

        // Шумовой фон: мягко входит, мягко выходит и только иногда хлопает.
        public RadioNoiseMixer(
            ISampleProvider source,
            int sampleRate,
            int totalSamples,
            bool enableRandomness)
        {
            this.source = source;
            this.sampleRate = sampleRate;
            // At least one sample, so an empty or unknown length still gives a defined fade-out
            // point.
            this.totalSamples = Math.Max(1, totalSamples);
            // A fixed seed makes the noise bed, fades and crackles repeat exactly for the same
            // input.
            random = enableRandomness ? new Random(Guid.NewGuid().GetHashCode()) : new Random(1977);
            if (enableRandomness)
            {
                // Небольшой случайный разброс длительностей открытия, закрытия и уровня фона.
                openingSamples = sampleRate * random.Next(45, 101) / 1000;
                closingSamples = sampleRate * random.Next(55, 131) / 1000;
                openingPeak = 0.12f + (float)random.NextDouble() * 0.08f;
                closingPeak = 0.12f + (float)random.NextDouble() * 0.08f;
                quietNoiseLevel = 0.014f + (float)random.NextDouble() * 0.012f;
                crackleChance = 0.0002 + random.NextDouble() * 0.00035;
                crackleMinSamples = Math.Max(1, sampleRate / 300);
                // Keeping max at least min plus one keeps Random.Next from receiving an empty
                // range at very low sample rates.
                crackleMaxSamples = Math.Max(crackleMinSamples + 1, sampleRate / 60);
            }
            else
            {
                openingSamples = Math.Max(1, sampleRate * 70 / 1000);
                closingSamples = Math.Max(1, sampleRate * 90 / 1000);
                openingPeak = 0.16f;
                closingPeak = 0.16f;
                quietNoiseLevel = 0.018f;
                crackleChance = 0.00035;
                // Below 250 Hz this is zero, so a crackle can be drawn with length zero and never
                // adds level.
                crackleMinSamples = sampleRate / 250;
                crackleMaxSamples = sampleRate / 70;
            }
            // The bed gets its own 500 to 3200 Hz band so white noise sounds like radio hiss
            // instead of full-range static.
            highPass = BiQuadFilter.HighPassFilter(sampleRate, 500f, 0.707f);
            lowPass = BiQuadFilter.LowPassFilter(sampleRate, 3200f, 0.707f);
        }

        public WaveFormat WaveFormat => source.WaveFormat;

        public int Read(float[] buffer, int offset, int count)
        {
            int read = source.Read(buffer, offset, count);
            for (int i = offset; i < offset + read; i++)
            {
                // samplePosition counts channel samples; dividing by the channel count gives the
                // frame index, which matches the fades and totalSamples.
                long sample = samplePosition++ / Math.Max(1, source.WaveFormat.Channels);
                float noise = (float)random.NextDouble() * 2f - 1f;
                noise = lowPass.Transform(highPass.Transform(noise));

                float level;
                // Linear fade-in from zero; at 22050 Hz and 70 ms, openingSamples is 1543, so
                // level reaches openingPeak at sample 1543.
                if (sample < openingSamples)
                    level = openingPeak * sample / openingSamples;
                else if (sample >= totalSamples - closingSamples)
                    level = closingPeak * Math.Max(0L, totalSamples - sample) / closingSamples;
                else
                {
                    level = quietNoiseLevel;
                    // A crackle starts only while none is running, so bursts never overlap; at
                    // 0.00035 per sample and 22050 Hz that is about 7.7 starts per second of quiet
                    // bed.
                    if (crackleSamples == 0 && random.NextDouble() < crackleChance)
                        crackleSamples = random.Next(crackleMinSamples, crackleMaxSamples);
                    if (crackleSamples > 0)
                    {
                        level += 0.055f;
                        crackleSamples--;
                    }
                }

                // Noise is added to the processed voice, so the sum can exceed the tanh output
                // range of plus or minus one.
                buffer[i] += noise * level;
            }

            return read;
        }
    }
}
