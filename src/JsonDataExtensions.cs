using LitJson;

/// <summary>
/// The one JsonData member the app calls that the LitJson package lacks.
/// </summary>
public static class JsonDataExtensions
{
    /// <summary>
    /// Whether the JSON object has the key; false for anything that is not an object.
    /// </summary>
    public static bool Contains(this JsonData js, string key)
    {
        return js.IsObject && js.ContainsKey(key);
    }
}
