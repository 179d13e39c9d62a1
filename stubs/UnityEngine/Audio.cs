// Stand-in for the Unity engine (not Unity): sound sources and the listener's spectrum.
namespace UnityEngine
{
    public enum FFTWindow { Hamming }

    /// <summary>No clip is held yet, so Play plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get { return false; } }

        public void Play() { }

        public void Stop() { }
    }

    public static class AudioListener
    {
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            return new float[numSamples];
        }
    }
}
