/*
 * Static helpers that turn a JSON array into a Unity vector, parsing each component from the
 * element's text with float.Parse.
 */
using UnityEngine;
using LitJson;

public class Key_Vector3
{
    /// <summary>
    /// Example: [1, 2.5, 3, 9] gives (1, 2.5, 3) and true, and extra elements are ignored. A
    /// non-array or fewer than three elements returns false with Vector3.zero, while a non-numeric
    /// element throws.
    /// </summary>
    public static bool Parser(JsonData js, out Vector3 vector)
    {
        vector = Vector3.zero;
        if (js.IsArray)
        {
            if (js.Count >= 3)
            {
                vector = new Vector3(float.Parse(js[0].ToString()), float.Parse(js[1].ToString()), float.Parse(js[2].ToString()));
                return true;
            }
        }
        return false;
    }
}

public class Key_Vector4
{
    /// <summary>
    /// This parser reports no success, so a short or missing array cannot be told apart from a real
    /// zero vector.
    /// </summary>
    public static void Parser(JsonData js, out Vector4 vector)
    {
        vector = Vector4.zero;
        if (js.IsArray)
        {
            if (js.Count >= 4)
            {
                vector = new Vector4(float.Parse(js[0].ToString()), float.Parse(js[1].ToString()), float.Parse(js[2].ToString()), float.Parse(js[3].ToString()));
            }
        }
    }
}

public class Key_Vector2
{
    public static bool Parser(JsonData js, out Vector2 vector)
    {
        vector = Vector2.zero;
        if (js.IsArray)
        {
            if (js.Count >= 2)
            {
                vector = new Vector2(float.Parse(js[0].ToString()), float.Parse(js[1].ToString()));
                return true;
            }
        }
        return false;
    }
}
