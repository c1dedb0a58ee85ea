// Stand-in for UnityEngine (Unity engine): audio — AudioSource/AudioClip/AudioListener keep their state; nothing is heard.
using System;

namespace UnityEngine
{
    public sealed partial class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public bool GetData(float[] data, int offsetSamples) { return true; }
        public bool SetData(float[] data, int offsetSamples) { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
        internal static AudioClip Blank(string name) { return new AudioClip { name = name, length = 1f, samples = 44100 }; }
    }

    public sealed partial class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public int timeSamples { get; set; }
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        /// <summary>Looping clips play until stopped; others are over at once.</summary>
        public bool isPlaying { get { return m_Playing && loop; } }
        public void Play() { m_Playing = true; }
        public void Play(ulong delay) { m_Playing = true; }
        public void PlayDelayed(float delay) { m_Playing = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void UnPause() { m_Playing = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
