// Stand-in for UnityEngine (Unity engine): animation — Animation/AnimationState, Animator (states finish at once: normalizedTime 1; a state's clip fires its events as its time passes), clips and their events, curves, ParticleSystem. Nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public partial class Motion : Object { }

    public sealed partial class AnimationClip : Motion
    {
        public AnimationClip() { name = ""; }
        /// <summary>The events, given in the order of their times; the clip (having no curves here) ends at the last one.</summary>
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>Calls functionName (SendMessage on the animated object) when the clip's time reaches time.</summary>
    public sealed partial class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
    }

    public sealed partial class AnimationState
    {
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
    }

    /// <summary>Legacy Animation: clips by name (any name is a clip); Play marks it playing until Stop (looping) or at once (Once).</summary>
    public sealed partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;

        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] { get { return State(name); } }

        AnimationState State(string name)
        {
            if (name == null) return null;
            if (!m_States.TryGetValue(name, out var s))
            {
                s = new AnimationState { name = name, clip = new AnimationClip { name = name }, wrapMode = wrapMode };
                m_States[name] = s;
            }
            return s;
        }

        /// <summary>Playing while a looping clip was started and not stopped; a clip that plays once is over at once.</summary>
        public bool isPlaying { get { return m_Playing != null && (m_Playing.wrapMode == WrapMode.Loop || m_Playing.wrapMode == WrapMode.PingPong || wrapMode == WrapMode.Loop); } }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var s = State(animation);
            if (s == null) return false;
            s.enabled = true; s.time = 0f; s.normalizedTime = 0f;
            m_Playing = s;
            return true;
        }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }

    /// <summary>Its states play the clips of their names (the host gives the clips, as the asset holds them).</summary>
    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public partial struct AnimatorStateInfo
    {
        internal int m_Name, m_FullPath, m_Any;
        internal float m_NormalizedTime, m_Length, m_Speed;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_FullPath || h == m_Any; }
        [Obsolete("AnimatorStateInfo.nameHash has been deprecated. Use AnimatorStateInfo.fullPathHash instead.")]
        public int nameHash { get { return m_FullPath; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    /// <summary>Keeps parameters and the last state played; every state counts as finished (normalizedTime 1), while the
    /// state's clip runs on in time (after Update each frame), firing its events, from its start again when it loops.</summary>
    public partial class Animator : Behaviour
    {
        static readonly List<Animator> s_Playing = new List<Animator>();
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        int m_State, m_StatePath, m_StateAny;
        [NonSerialized] AnimationClip m_Clip;
        [NonSerialized] float m_Time;
        [NonSerialized] int m_Plays;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;

        public static int StringToHash(string name)
        {
            // CRC32 of the name, as Unity hashes state and parameter names.
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            // One layer, "Base Layer": the name is the state's own ("1.FrameShow01") or comes after the layer's.
            string n = stateName ?? "";
            string state = n.StartsWith("Base Layer.") ? n.Substring(11) : n;
            m_State = StringToHash(state);
            m_StatePath = StringToHash("Base Layer." + state);
            m_StateAny = StringToHash(n);
            m_Plays++;
            m_Time = 0f;
            m_Clip = runtimeAnimatorController == null ? null : Array.Find(runtimeAnimatorController.animationClips, c => c.name == state);
            if (m_Clip != null && !s_Playing.Contains(this)) s_Playing.Add(this);
        }

        /// <summary>Runs after Update each frame: the playing clips' time passes, and each event passed is sent.</summary>
        internal static void Advance(float deltaTime)
        {
            foreach (var a in s_Playing.ToArray())
            {
                if (a.m_Destroyed || a.m_Clip == null) s_Playing.Remove(a);
                else if (a.isActiveAndEnabled) a.Step(deltaTime * a.speed);
            }
        }

        void Step(float dt)
        {
            AnimationClip clip = m_Clip;
            int plays = m_Plays;
            float length = clip.events.Length > 0 ? clip.events[clip.events.Length - 1].time : 0f;
            float from = m_Time, to = m_Time + dt;
            for (;;)
            {
                bool wraps = clip.wrapMode == WrapMode.Loop && length > 0f && to > length;
                foreach (var e in clip.events)
                {
                    if (e.time < from || (e.time >= to && !wraps)) continue;
                    gameObject.SendMessage(e.functionName);
                    if (m_Plays != plays) return; // the event played another state
                }
                if (!wraps) break;
                from = 0f;
                to -= length;
            }
            m_Time = to;
            if (to > length && clip.wrapMode != WrapMode.Loop) s_Playing.Remove(this);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { m_State = m_StatePath = m_StateAny = stateNameHash; }
        [Obsolete] public void Stop() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Name = m_State, m_FullPath = m_StatePath, m_Any = m_StateAny, m_NormalizedTime = 1f, m_Length = 1f, m_Speed = speed };
        }
        public bool IsInTransition(int layerIndex) { return false; }

        T Param<T>(int id, T def) { return m_Params.TryGetValue(id, out object v) && v is T t ? t : def; }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public int GetInteger(string name) { return Param(StringToHash(name), 0); }
    }

    public partial struct Keyframe
    {
    }

    /// <summary>A curve evaluated by linear interpolation between keys.</summary>
    [Serializable]
    public partial class AnimationCurve
    {
    }

    /// <summary>Particles: play state only.</summary>
    public sealed partial class ParticleSystem : Component
    {
        internal bool m_Playing, m_Paused;

        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_Playing = true; m_Paused = false; if (withChildren) foreach (var c in Children()) c.Play(false); }
        IEnumerable<ParticleSystem> Children()
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
    }
}
