// Stand-in for UnityEngine (Unity engine): UnityEngine.Video — VideoPlayer keeps its settings; Prepare finishes on the next frame; nothing is shown.
using System;

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public sealed partial class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;

        bool m_Prepared, m_Playing, m_Paused;
        public string url { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Texture texture { get { return null; } }
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;
        public bool isLooping { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public double time { get; set; }
        public long frame { get; set; }
        public ulong frameCount { get { return 0; } }
        public float frameRate { get { return 30f; } }
        public double length { get { return 0.0; } }
        public bool isPrepared { get { return m_Prepared; } }
        public bool isPlaying { get { return m_Playing; } }
        public bool isPaused { get { return m_Paused; } }
        public ushort audioTrackCount { get { return 1; } }
        public ushort controlledAudioTrackCount { get; set; } = 1;

        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public bool IsAudioTrackEnabled(ushort trackIndex) { return true; }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }
        public AudioSource GetTargetAudioSource(ushort trackIndex) { return null; }

        public void Prepare()
        {
            if (m_Prepared) return;
            var op = AsyncOperation.DoneNextFrame();
            op.completed += _ => { if (this == null) return; m_Prepared = true; prepareCompleted?.Invoke(this); };
        }
        public void Play()
        {
            m_Paused = false;
            if (m_Playing) return;
            m_Playing = true;
            if (!m_Prepared) Prepare();
            Debug.Log("VideoPlayer.Play: " + url);
            var op = AsyncOperation.DoneNextFrame();
            op.completed += _ => { if (this != null && m_Playing) started?.Invoke(this); };
        }
        public void Pause() { if (m_Playing) { m_Playing = false; m_Paused = true; } }
        public void Stop() { m_Playing = false; m_Paused = false; m_Prepared = false; time = 0; frame = 0; }
    }
}
