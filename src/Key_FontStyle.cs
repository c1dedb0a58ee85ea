/*
 * Maps the exact strings "bold", "italic" and "bold_italic" to Unity font styles; matching is
 * case-sensitive.
 */
using LitJson;
using UnityEngine;

public class Key_FontStyle
{
    public static bool Parser(JsonData js,out FontStyle val)
    {
        if (js.IsString)
        {
            switch (js.ToString())
            {
                case "bold":
                    val = FontStyle.Bold;
                    return true;
                case "italic":
                    val = FontStyle.Italic;
                    return true;
                case "bold_italic":
                    val = FontStyle.BoldAndItalic;
                    return true;
                // Any other string still succeeds as Normal; only a non-string value returns
                // false.
                default:
                    val = FontStyle.Normal;
                    return true;
            }
        }
        val = FontStyle.Normal;
        return false;
    }
}
