// Stand-in for the Unity engine (not Unity): clips, sound sources and the listener's spectrum. Nothing is heard.
using System.Numerics;

namespace UnityEngine
{
    public enum FFTWindow { Hamming }

    /// <summary>One channel of samples, -1..1.</summary>
    public class AudioClip : Object
    {
        internal readonly float[] data;
        public readonly int frequency;

        public AudioClip(string name, float[] data, int frequency)
        {
            this.name = name;
            this.data = data;
            this.frequency = frequency;
        }

        public int samples { get { return data.Length; } }
        public float length { get { return samples / (float)frequency; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>Plays when its object enters the running level, by a level load or by Instantiate.</summary>
        public bool playOnAwake;
        bool playing;
        int startFrame;

        /// <summary>Seconds since Play.</summary>
        internal float time { get { return (Engine.frame - startFrame) * Time.deltaTime; } }

        /// <summary>Until the clip's length has passed since Play, or until Stop; always while looping.</summary>
        public bool isPlaying { get { return playing && clip != null && (loop || time < clip.length); } }

        /// <summary>From the clip's start.</summary>
        public void Play()
        {
            playing = true;
            startFrame = Engine.frame;
        }

        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        /// <summary>The magnitudes of numSamples bins of the sound playing now: the last 2 × numSamples samples of every playing clip, mixed, windowed, |X_k| over the number of samples.</summary>
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            int count = 2 * numSamples;
            double[] mix = new double[count];
            foreach (GameObject o in Engine.objects)
            {
                AudioSource source = o.GetComponent<AudioSource>();
                if (source == null || !source.isPlaying) continue;
                float[] data = source.clip.data;
                int end = (int)(source.time * source.clip.frequency);
                for (int i = 0; i < count; i++)
                {
                    int at = end - count + i;
                    if (source.loop) at = (at % data.Length + data.Length) % data.Length;
                    if (at >= 0 && at < data.Length) mix[i] += data[at];
                }
            }
            new FftSharp.Windows.Hamming().ApplyInPlace(mix);
            Complex[] bins = FftSharp.FFT.Forward(mix);
            float[] spectrum = new float[numSamples];
            for (int k = 0; k < numSamples; k++)
                spectrum[k] = (float)(bins[k].Magnitude / count);
            return spectrum;
        }
    }
}
