// Stand-in for UnityEngine (Unity engine): immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin) — called only from OnGUI, which the loop calls each frame; draws nothing, returns defaults.
using System;

namespace UnityEngine
{
    public partial class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
    }

    public partial class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public sealed partial class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; set; } = new GUIStyle();
    }

    public sealed partial class GUILayoutOption
    {
        internal readonly int m_Kind; internal readonly object m_Value;
        internal GUILayoutOption(int kind, object value) { m_Kind = kind; m_Value = value; }
    }

    public partial class GUI
    {
        static GUISkin s_Skin;
        public static GUISkin skin { get { return s_Skin ?? (s_Skin = ScriptableObject.CreateInstance<GUISkin>()); } set { s_Skin = value; } }
        /// <summary>
        /// This always returns false, as does GUILayout.Button, unlike Unity, which returns true on
        /// the frame the button is clicked, so click branches in OnGUI never run here.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }

    public partial class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(0, width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(1, height); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
