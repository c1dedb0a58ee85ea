/*
 * Applies transform settings parsed from a string, and resets a transform to local identity.
 */
using System;
using LitJson;
using UnityEngine;

public partial class Key_Transform {

    /// <summary>
    /// Rotations are Euler angles in degrees. World p and r run after the local keys, so they
    /// override lp and lr when both are given. An exception skips the remaining keys.
    /// </summary>
    public static void Parser(LitJson.JsonData js, Transform t) {
        if (js.IsString) {
            try {
                string str = (string)js;
                Vector3 vec;
                if (Test(str, "lp", out vec)) {
                    t.localPosition = vec;
                }
                if (Test(str, "lr", out vec)) {
                    t.localRotation = Quaternion.Euler(vec);
                }
                if (Test(str, "ls", out vec)) {
                    t.localScale = vec;
                }
                if (Test(str, "p", out vec)) {
                    t.position = vec;
                }
                if (Test(str, "r", out vec)) {
                    t.rotation = Quaternion.Euler(vec);
                }
            } catch (System.Exception) { }
        }
    }

    public static void SetDefault(Transform t) {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.Euler(Vector3.zero);
        t.localScale = Vector3.one;
    }


}
