namespace Elvilor.UI
{
    /// <summary>
    /// A UI piece built from a prefab.
    /// </summary>
    public interface ElvilorUI
    {
    }

    /// <summary>
    /// Marks the app's own components.
    /// </summary>
    public interface SkyObject
    {
    }
}
