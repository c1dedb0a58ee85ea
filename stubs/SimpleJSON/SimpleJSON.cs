// Stand-in for the SimpleJSON library: the project only names the namespace in a using directive
// (SkySceneManager) and uses nothing from it, so it holds this marker type alone.
namespace SimpleJSON
{
    /// <summary>Marker so the namespace exists.</summary>
    public static class SimpleJSONNamespace
    {
    }
}
