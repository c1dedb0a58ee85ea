// Stand-in for UnityEngine (Unity engine): Time — clocks advanced by EngineLoop, one frame per Tick.
namespace UnityEngine
{
    public partial class Time
    {
        static volatile float s_Time, s_DeltaTime, s_UnscaledTime, s_UnscaledDeltaTime, s_Realtime, s_LevelLoadTime;
        static volatile int s_FrameCount;
        internal static bool s_InFixed;

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float frame)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = frame;
            s_UnscaledTime += frame;
            // The real-time clock moves only by the frame length passed in, so it matches unscaled
            // time; Unity's real-time clock follows the wall clock.
            s_Realtime += frame;
            s_DeltaTime = frame * timeScale;
            s_Time += s_DeltaTime;
        }

        internal static void LevelLoaded() { s_LevelLoadTime = s_Time; }

        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_UnscaledTime = s_UnscaledDeltaTime = s_Realtime = s_LevelLoadTime = 0f;
            s_FrameCount = 0; s_InFixed = false;
            timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }
}
