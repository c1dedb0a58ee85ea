using UnityEngine;

/// <summary>
/// Reads one entry of a "transform" string, in the format Key_Transform.Test reads, e.g.
/// "amin:0,0;amax:1,1;size:0,120".
/// </summary>
public partial class Key_RectTransform {

    /// <summary>
    /// False when the string has no entry for key. An entry with other than two numbers throws,
    /// which Parser catches.
    /// </summary>
    public static bool Test(string str, string key, out Vector2 vec) {
        vec = Vector2.zero;
        float[] v = Key_Transform.TestValues(str, key, 2);
        if (v == null) {
            return false;
        }
        vec = new Vector2(v[0], v[1]);
        return true;
    }
}
