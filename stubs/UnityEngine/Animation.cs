// Stand-in for UnityEngine (Unity engine): animation — Animation/AnimationState, Animator (states finish at once: normalizedTime 1), clips, curves, ParticleSystem. Nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public partial class Motion : Object { public bool isLooping { get; set; } }

    public sealed partial class AnimationClip : Motion
    {
        public AnimationClip() { name = ""; }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool empty { get { return true; } }
        public Bounds localBounds { get; set; }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void ClearCurves() { }
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed partial class AnimationState
    {
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float speed { get; set; } = 1f;
        public float normalizedSpeed { get; set; } = 1f;
        public float length { get { return clip != null ? clip.length : 1f; } }
        public int layer { get; set; }
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
    }

    /// <summary>Legacy Animation: clips by name (any name is a clip); Play marks it playing until Stop (looping) or at once (Once).</summary>
    public sealed partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public Bounds localBounds { get; set; }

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
        public bool IsPlaying(string name) { return isPlaying && m_Playing.name == name; }

        public bool Play() { return Play(clip != null ? clip.name : "Default", PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var s = State(animation);
            if (s == null) return false;
            s.enabled = true; s.time = 0f; s.normalizedTime = 0f;
            m_Playing = s;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        public AnimationState PlayQueued(string animation) { Play(animation); return m_Playing; }
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }
        public void Stop() { if (m_Playing != null) m_Playing.enabled = false; m_Playing = null; }
        public void Stop(string name) { if (m_Playing != null && m_Playing.name == name) Stop(); }
        public void Rewind() { foreach (var s in m_States.Values) s.time = 0f; }
        public void Rewind(string name) { State(name).time = 0f; }
        public void Sample() { }
        public void AddClip(AnimationClip clip, string newName) { State(newName).clip = clip; }
        public void RemoveClip(string clipName) { m_States.Remove(clipName); }
        public void RemoveClip(AnimationClip clip) { }
        public AnimationClip GetClip(string name) { return State(name).clip; }
        public int GetClipCount() { return m_States.Count; }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }

    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }

    public partial struct AnimatorStateInfo
    {
        internal int m_Name, m_FullPath, m_Any, m_Tag;
        internal float m_NormalizedTime, m_Length, m_Speed;
        internal bool m_Loop;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_FullPath || h == m_Any; }
        public int fullPathHash { get { return m_FullPath; } }
        [Obsolete("AnimatorStateInfo.nameHash has been deprecated. Use AnimatorStateInfo.fullPathHash instead.")]
        public int nameHash { get { return m_FullPath; } }
        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return 1f; } }
        public int tagHash { get { return m_Tag; } }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == m_Tag; }
        public bool loop { get { return m_Loop; } }
    }

    /// <summary>Keeps parameters and the last state played; every state counts as finished (normalizedTime 1).</summary>
    public partial class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        int m_State, m_StatePath, m_StateAny;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public bool isInitialized { get { return true; } }
        public int layerCount { get { return 1; } }
        public bool keepAnimatorControllerStateOnDisable { get; set; }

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
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            string n = stateName ?? "";
            int dot = n.LastIndexOf('.');
            m_State = StringToHash(dot >= 0 ? n.Substring(dot + 1) : n);
            m_StatePath = StringToHash(dot >= 0 ? n : "Base Layer." + n);
            m_StateAny = StringToHash(n);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { m_State = m_StatePath = m_StateAny = stateNameHash; }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) { Play(stateName, layer); }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration) { Play(stateHashName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }
        [Obsolete] public void Stop() { }
        public void StopPlayback() { }
        public void StartPlayback() { }
        public void Rebind() { m_State = m_StatePath = m_StateAny = 0; }
        public void Update(float deltaTime) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_Name = m_State, m_FullPath = m_StatePath, m_Any = m_StateAny, m_NormalizedTime = 1f, m_Length = 1f, m_Speed = speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        public void SetLayerWeight(int layerIndex, float weight) { }
        public string GetLayerName(int layerIndex) { return "Base Layer"; }
        public bool HasState(int layerIndex, int stateID) { return true; }

        T Param<T>(int id, T def) { return m_Params.TryGetValue(id, out object v) && v is T t ? t : def; }
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }
        public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Params[id] = false; }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) { return Param(StringToHash(name), false); }
        public bool GetBool(int id) { return Param(id, false); }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) { return Param(StringToHash(name), 0); }
        public int GetInteger(int id) { return Param(id, 0); }
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        public float GetFloat(string name) { return Param(StringToHash(name), 0f); }
        public float GetFloat(int id) { return Param(id, 0f); }
    }

    public partial struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) : this() { this.time = time; this.value = value; }
        public Keyframe(float time, float value, float inTangent, float outTangent) : this() { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    /// <summary>A curve evaluated by linear interpolation between keys.</summary>
    [Serializable]
    public partial class AnimationCurve
    {
        List<Keyframe> m_Keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { if (keys != null) m_Keys.AddRange(keys); Sort(); }
        void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys = new List<Keyframe>(value ?? new Keyframe[0]); Sort(); } }
        public int length { get { return m_Keys.Count; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key) { m_Keys.Add(key); Sort(); return m_Keys.IndexOf(key); }
        public void RemoveKey(int index) { m_Keys.RemoveAt(index); }
        public int MoveKey(int index, Keyframe key) { m_Keys[index] = key; Sort(); return m_Keys.IndexOf(key); }
        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            for (int i = 1; i < m_Keys.Count; i++)
                if (time <= m_Keys[i].time)
                {
                    var a = m_Keys[i - 1]; var b = m_Keys[i];
                    float span = b.time - a.time;
                    return span <= 0f ? b.value : Mathf.LerpUnclamped(a.value, b.value, (time - a.time) / span);
                }
            return m_Keys[m_Keys.Count - 1].value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd)); }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) { return Linear(timeStart, valueStart, timeEnd, valueEnd); }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) { return Linear(timeStart, value, timeEnd, value); }
    }

    /// <summary>Particles: play state only.</summary>
    public sealed partial class ParticleSystem : Component
    {
        public partial struct MainModule
        {
            internal ParticleSystem m_Owner;
            public bool loop { get { return m_Owner.m_Loop; } set { m_Owner.m_Loop = value; } }
            public float duration { get { return m_Owner.m_Duration; } set { m_Owner.m_Duration = value; } }
            public bool playOnAwake { get { return m_Owner.m_PlayOnAwake; } set { m_Owner.m_PlayOnAwake = value; } }
            public float simulationSpeed { get; set; }
        }

        internal bool m_Loop = true, m_PlayOnAwake = true, m_Playing, m_Paused;
        internal float m_Duration = 5f;

        public MainModule main { get { return new MainModule { m_Owner = this }; } }
        public bool isPlaying { get { return m_Playing; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing && !m_Paused; } }
        public bool isEmitting { get { return m_Playing; } }
        public int particleCount { get { return 0; } }
        public float time { get; set; }
        [Obsolete] public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        [Obsolete] public float duration { get { return m_Duration; } }
        [Obsolete] public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        [Obsolete] public bool enableEmission { get; set; } = true;

        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_Playing = true; m_Paused = false; if (withChildren) foreach (var c in Children()) c.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_Playing = false; m_Paused = false; if (withChildren) foreach (var c in Children()) c.Stop(false); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { if (m_Playing) { m_Playing = false; m_Paused = true; } if (withChildren) foreach (var c in Children()) c.Pause(false); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public bool IsAlive() { return m_Playing; }
        public bool IsAlive(bool withChildren) { return m_Playing; }
        IEnumerable<ParticleSystem> Children()
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
    }
}
