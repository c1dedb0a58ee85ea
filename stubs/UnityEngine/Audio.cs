// Stand-in for UnityEngine (Unity engine): audio — AudioSource/AudioClip keep their state; nothing is heard.
using System;

namespace UnityEngine
{
    public sealed partial class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        internal static AudioClip Blank(string name) { return new AudioClip { name = name, length = 1f, samples = 44100 }; }
    }

    public sealed partial class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public bool playOnAwake { get; set; } = true;
        public void Play() { m_Playing = true; }
    }
}
