// Stand-in for UnityEngine (Unity engine): UnityEngine.Video — VideoPlayer keeps its settings; Prepare finishes on the next frame; nothing is shown.
using System;

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public sealed partial class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler prepareCompleted;
        public event EventHandler started;

        bool m_Prepared, m_Playing, m_Paused;
        public string url { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;
        public bool isLooping { get; set; }
        public bool playOnAwake { get; set; } = true;
        public double time { get; set; }
        public long frame { get; set; }
        public bool isPrepared { get { return m_Prepared; } }

        /// <summary>
        /// Both bodies are empty, so no track choice or AudioSource is kept, unlike Unity, where
        /// the chosen track's audio then plays or stops through that AudioSource.
        /// </summary>
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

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
        public void Stop() { m_Playing = false; m_Paused = false; m_Prepared = false; time = 0; frame = 0; }
    }
}
