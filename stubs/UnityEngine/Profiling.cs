// Stand-in for UnityEngine (Unity engine): UnityEngine.Profiling — samples are ignored.
namespace UnityEngine.Profiling
{
    public sealed partial class Profiler
    {
    }
}
