// Stand-in for the Unity engine (not Unity): sound sources and the listener's spectrum.
namespace UnityEngine
{
    public enum FFTWindow { Hamming }

    public class AudioSource : Behaviour
    {
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }

        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            return new float[numSamples];
        }
    }
}
