namespace Elvilor.UI
{
    /// <summary>
    /// A UI piece built from a prefab; TestPrefab returns null when the prefab has every part it
    /// needs, otherwise a message naming what is missing.
    /// </summary>
    public interface ElvilorUI
    {
        string TestPrefab();
    }

    /// <summary>
    /// Marks the app's own components.
    /// </summary>
    public interface SkyObject
    {
    }
}
