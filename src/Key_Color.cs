using LitJson;
using UnityEngine;

/// <summary>
/// Colour values of a page, written as a string: "#RRGGBB" or "#RRGGBBAA" (also the short "#RGB" and
/// "#RGBA"), or "r,g,b" / "r,g,b,a". Comma values are 0-255, unless none is above 1, then they are
/// 0-1. A JSON array of the same numbers is read like the comma form. A value that cannot be read
/// returns false with white.
/// </summary>
public class Key_Color{

    public static bool Parser(JsonData js, out Color val) {
        if (js != null && js.IsString) {
            return Parser((string)js, out val);
        }
        if (js != null && js.IsArray && (js.Count == 3 || js.Count == 4)) {
            string[] parts = new string[js.Count];
            for (int i = 0; i < js.Count; i++) {
                parts[i] = js[i].ToString();
            }
            return Parser(string.Join(",", parts), out val);
        }
        val = Color.white;
        return false;
    }

    public static bool Parser(string str, out Color val) {
        val = Color.white;
        if (string.IsNullOrEmpty(str)) {
            return false;
        }
        str = str.Trim();
        if (str.StartsWith("#")) {
            return ParserHex(str.Substring(1), out val);
        }
        string[] sp = str.Split(',');
        if (sp.Length != 3 && sp.Length != 4) {
            return false;
        }
        float[] c = new float[4] { 0, 0, 0, -1 };
        bool over1 = false;
        for (int i = 0; i < sp.Length; i++) {
            if (!float.TryParse(sp[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out c[i]) || c[i] < 0) {
                return false;
            }
            over1 |= c[i] > 1;
        }
        float scale = over1 ? 255f : 1f;
        val = new Color(c[0] / scale, c[1] / scale, c[2] / scale, c[3] < 0 ? 1f : c[3] / scale);
        return true;
    }

    static bool ParserHex(string hex, out Color val) {
        val = Color.white;
        if (hex.Length == 3 || hex.Length == 4) {
            // "#RGB" is "#RRGGBB" with each digit doubled.
            string full = string.Empty;
            foreach (char ch in hex) {
                full += new string(ch, 2);
            }
            hex = full;
        }
        if (hex.Length != 6 && hex.Length != 8) {
            return false;
        }
        float[] c = new float[4] { 1, 1, 1, 1 };
        for (int i = 0; i < hex.Length / 2; i++) {
            int b;
            if (!int.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out b)) {
                return false;
            }
            c[i] = b / 255f;
        }
        val = new Color(c[0], c[1], c[2], c[3]);
        return true;
    }
}
