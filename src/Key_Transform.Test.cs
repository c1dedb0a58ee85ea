using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The "transform" string of a node holds "key:values" entries split by ';', the values split by
/// ',', e.g. "lp:0,100,0;lr:0,90,0;ls:1,1,1" or, for a UI node, "ap:0,-50;size:300,80". The values
/// may stand in brackets and '=' may stand for ':'.
/// </summary>
public partial class Key_Transform {

    /// <summary>
    /// False when the string has no entry for key. An entry with other than three numbers throws,
    /// which Parser catches.
    /// </summary>
    public static bool Test(string str, string key, out Vector3 vec) {
        vec = Vector3.zero;
        float[] v = TestValues(str, key, 3);
        if (v == null) {
            return false;
        }
        vec = new Vector3(v[0], v[1], v[2]);
        return true;
    }

    /// <summary>
    /// The numbers of key's entry, or null when there is none; the last entry of a key wins.
    /// </summary>
    internal static float[] TestValues(string str, string key, int count) {
        string found = null;
        foreach (string entry in str.Split(';')) {
            int sep = entry.IndexOfAny(new char[] { ':', '=' });
            if (sep > 0 && entry.Substring(0, sep).Trim() == key) {
                found = entry.Substring(sep + 1);
            }
        }
        if (found == null) {
            return null;
        }
        string[] sp = found.Trim().Trim('(', ')', '[', ']').Split(',');
        if (sp.Length != count) {
            throw new FormatException("transform '" + key + "' needs " + count + " values: " + found);
        }
        float[] v = new float[count];
        for (int i = 0; i < count; i++) {
            v[i] = float.Parse(sp[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        return v;
    }
}
