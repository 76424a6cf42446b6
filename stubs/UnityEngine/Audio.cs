// Stand-in for the Unity engine's audio: clips of samples, a playback clock, and the output and
// spectrum data read from the clip's samples. Nothing is sent to a sound device.
using System;
using FftSharp;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        /// <summary>Interleaved samples, from the sample frame offsetSamples on.</summary>
        public bool SetData(float[] values, int offsetSamples)
        {
            Array.Copy(values, 0, data, offsetSamples * channels, Math.Min(values.Length, data.Length - offsetSamples * channels));
            return true;
        }

        /// <summary>A channel that the clip lacks reads its first channel; outside the clip is silence.</summary>
        internal float Sample(int frame, int channel) =>
            frame < 0 || frame >= samples ? 0 : data[frame * channels + (channel > 0 && channel < channels ? channel : 0)];
    }

    public class AudioListener : Component { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        bool playing;

        /// <summary>Plays from 0 each time its object becomes live, on unscaled time times pitch, until the clip's end.</summary>
        internal void Tick(float seconds)
        {
            bool live = gameObject.live;
            if (live && !playing) time = 0;
            else if (live && clip != null) time = Math.Min(time + seconds * pitch, clip.length);
            playing = live;
        }

        /// <summary>The latest count samples of the channel up to time.</summary>
        double[] Latest(int count, int channel)
        {
            int now = (int)(time * clip.frequency);
            var x = new double[count];
            for (int i = 0; i < count; i++) x[i] = clip.Sample(now - count + i, channel);
            return x;
        }

        public void GetOutputData(float[] samples, int channel)
        {
            double[] x = Latest(samples.Length, channel);
            for (int i = 0; i < samples.Length; i++) samples[i] = (float)x[i];
        }

        /// <summary>Magnitudes of the latest 2 × samples.Length samples, one bin a value from 0 Hz to half the sample rate.</summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            double[] x = Latest(samples.Length * 2, channel);
            IWindow shape = window switch
            {
                FFTWindow.Rectangular => new FftSharp.Windows.Rectangular(),
                FFTWindow.Triangle => new FftSharp.Windows.Bartlett(),
                FFTWindow.Hamming => new FftSharp.Windows.Hamming(),
                FFTWindow.Hanning => new FftSharp.Windows.Hanning(),
                _ => new FftSharp.Windows.Blackman(),
            };
            shape.ApplyInPlace(x);
            System.Numerics.Complex[] bins = FFT.Forward(x);
            for (int k = 0; k < samples.Length; k++) samples[k] = (float)(bins[k].Magnitude / samples.Length);
        }
    }
}
