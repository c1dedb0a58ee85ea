// Stand-in for UnityEngine (Unity engine): UnityEngine.Profiling — samples are ignored.
namespace UnityEngine.Profiling
{
    public sealed partial class Profiler
    {
        public static bool enabled { get; set; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
        public static long GetTotalAllocatedMemoryLong() { return System.GC.GetTotalMemory(false); }
        public static long GetMonoUsedSizeLong() { return System.GC.GetTotalMemory(false); }
    }
}
