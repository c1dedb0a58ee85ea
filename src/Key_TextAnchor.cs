/*
 * Maps two-letter anchor codes to TextAnchor. The first letter is the row (U upper, M middle, L
 * lower) and the second is the column (L left, C centre, R right), so "LR" is LowerRight.
 */
using LitJson;
using UnityEngine;

public class Key_TextAnchor {

    public static bool Parser(JsonData js,out  TextAnchor val) {
        if (js.IsString) {
            switch (js.ToString()) {
                case "UL":
                    val = TextAnchor.UpperLeft;
                    return true;
                case "UC":
                    val = TextAnchor.UpperCenter;
                    return true;
                case "UR":
                    val = TextAnchor.UpperRight;
                    return true;
                case "ML":
                    val = TextAnchor.MiddleLeft;
                    return true;
                case "MC":
                    val = TextAnchor.MiddleCenter;
                    return true;
                case "MR":
                    val = TextAnchor.MiddleRight;
                    return true;
                case "LL":
                    val = TextAnchor.LowerLeft;
                    return true;
                case "LC":
                    val = TextAnchor.LowerCenter;
                    return true;
                case "LR":
                    val = TextAnchor.LowerRight;
                    return true;
            }
        }

        // Unknown codes, lower-case codes and non-string values fall back to UpperLeft and return
        // false.
        val = TextAnchor.UpperLeft;
        return false;
    }
}
