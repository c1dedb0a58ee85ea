// Stand-in for the Lite.Tools library: the project only names the namespace in a using directive
// (ElvetMessaging) and uses nothing from it, so it holds this marker type alone.
namespace Lite.Tools
{
    /// <summary>Marker so the namespace exists.</summary>
    public static class LiteToolsNamespace
    {
    }
}
