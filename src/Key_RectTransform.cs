/*
 * Applies layout settings from a string to a RectTransform after the plain Transform keys. Also
 * copies one layout to another and resets a layout to stretch over its whole parent.
 */
using System;
using LitJson;
using UnityEngine;


public partial class Key_RectTransform {

    /// <summary>
    /// Keys are applied in the order written here, so later ones win where they share state. For
    /// example, size is set after omin and omax and overrides the size they give. An exception
    /// stops the remaining keys silently and keeps those already set.
    /// </summary>
    public static void Parser(LitJson.JsonData js, RectTransform t) {
        Key_Transform.Parser(js,t);
        if (js.IsString) {
            try {
                string str = (string)js;
                Vector2 vec;
                if (Test(str, "ap", out vec)) {
                    t.anchoredPosition = vec;
                }
                if (Test(str, "amax", out vec)) {
                    t.anchorMax = vec;
                }
                if (Test(str, "amin", out vec)) {
                    t.anchorMin = vec;
                }
                if (Test(str, "omax", out vec)) {
                    t.offsetMax = vec;
                }
                if (Test(str, "omin", out vec)) {
                    t.offsetMin = vec;
                }
                if (Test(str, "pivot", out vec)) {
                    t.pivot = vec;
                }
                if (Test(str, "size", out vec)) {
                    t.sizeDelta = vec;
                }
            } catch (System.Exception) { }
        }
    }

    /// <summary>
    /// Copies everything except sizeDelta, which the offsets already fix for the anchors and the
    /// pivot copied before them.
    /// </summary>
    public static void Assignment(RectTransform _in,RectTransform _out)
    {
        _out.anchoredPosition = _in.anchoredPosition;
        _out.anchorMax = _in.anchorMax;
        _out.anchorMin = _in.anchorMin;
        _out.pivot = _in.pivot;
        _out.offsetMax = _in.offsetMax;
        _out.offsetMin = _in.offsetMin;
        _out.localScale = _in.localScale;
    }

    /// <summary>
    /// Result: anchors from 0 to 1 with zero offsets, so the rect fills its parent, with a centred
    /// pivot. Scale and rotation are left alone.
    /// </summary>
    public static void SetDefault(RectTransform t) {
		t.anchoredPosition = Vector2.zero;
		t.anchorMax = Vector2.one;
		t.anchorMin = Vector2.zero;
		t.offsetMax = new Vector2 (0, 0);
		t.offsetMin = new Vector2 (0, 0);
		t.pivot = new Vector2 (0.5f, 0.5f);
    }


}
