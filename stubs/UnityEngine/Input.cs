// Stand-in for UnityEngine (Unity engine): Input — keys, mouse, touches, gyro, location; fed by the host through Input.Set* and turned into per-frame edges by the loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34,
        Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44,
        Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92,
        RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110,
        O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122, Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263,
        Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270,
        KeypadEnter = 271, KeypadEquals = 272, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278,
        End = 279, PageUp = 280, PageDown = 281, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290,
        F10 = 291, F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296, Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303,
        LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, LeftCommand = 310, LeftApple = 310,
        LeftWindows = 311, RightCommand = 309, RightApple = 309, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317,
        Break = 318, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public partial struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public partial class Gyroscope
    {
        internal Quaternion m_Attitude = Quaternion.identity;
        internal Vector3 m_RotationRate;
        public bool enabled { get; set; }
        public Quaternion attitude { get { return m_Attitude; } }
        public Vector3 rotationRate { get { return m_RotationRate; } }
    }

    public partial struct LocationInfo
    {
        internal float m_Lat, m_Lon, m_Alt;
        public float latitude { get { return m_Lat; } }
        public float longitude { get { return m_Lon; } }
        public float altitude { get { return m_Alt; } }
    }

    /// <summary>GPS: running at once after Start; reports the fix fed by Input.SetLocation (0,0,0 until then).</summary>
    public partial class LocationService
    {
        internal LocationInfo m_Data;
        /// <summary>
        /// Reads an environment variable, so this is true unless UNITY_LOCATION_DISABLED is 1;
        /// Unity instead reports whether the user has allowed location access on the device.
        /// </summary>
        public bool isEnabledByUser { get { return Environment.GetEnvironmentVariable("UNITY_LOCATION_DISABLED") != "1"; } }
        public LocationServiceStatus status { get; private set; } = LocationServiceStatus.Stopped;
        public LocationInfo lastData { get { return m_Data; } }
        /// <summary>
        /// Both arguments are ignored and status jumps straight to Running or Failed; in Unity,
        /// Start uses the accuracy and distance, and status passes through Initializing before
        /// Running.
        /// </summary>
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed; }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }

    public partial class Input
    {
        // host-fed state
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static Vector3 s_FedMouse;
        static Touch[] s_FedTouches;
        // per-frame state
        static HashSet<KeyCode> s_FrameHeld = new HashSet<KeyCode>(), s_Prev = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
        static Vector3 s_Mouse, s_PrevMouse;
        static Touch[] s_Touches = new Touch[0];
        /// <summary>
        /// No setter writes acceleration, so it always stays (0, 0, -1), including after Reset;
        /// Unity's value follows the device accelerometer.
        /// </summary>
        static Vector3 s_Acceleration = new Vector3(0f, 0f, -1f);
        static readonly Gyroscope s_Gyro = new Gyroscope();
        static readonly LocationService s_Location = new LocationService();

        // ---- feeding API (host and tests) ----
        /// <summary>Holds (true) or releases (false) a key from the next frame on; GetKeyDown/GetKeyUp see the edge for one frame.</summary>
        public static void SetKey(KeyCode key, bool down) { if (down) s_Held.Add(key); else s_Held.Remove(key); }
        /// <summary>Moves the mouse and holds/releases button 0 (from the next frame on).</summary>
        public static void SetMouse(Vector3 position, bool buttonDown) { s_FedMouse = position; SetKey(KeyCode.Mouse0, buttonDown); }
        /// <summary>The fingers on the screen from the next frame on (none: all lifted): each one Began, Moved or Stationary
        /// against the frame's touch of the same index, and those lifted Ended for one frame.</summary>
        public static void SetTouches(params Vector2[] points)
        {
            var next = new List<Touch>();
            for (int i = 0; i < Math.Max(points.Length, s_Touches.Length); i++)
            {
                bool held = i < s_Touches.Length && s_Touches[i].phase != TouchPhase.Ended && s_Touches[i].phase != TouchPhase.Canceled;
                if (i >= points.Length) { if (held) next.Add(new Touch { position = s_Touches[i].position, phase = TouchPhase.Ended }); continue; }
                Vector2 delta = held ? points[i] - s_Touches[i].position : Vector2.zero;
                next.Add(new Touch { position = points[i], deltaPosition = delta, phase = !held ? TouchPhase.Began : delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved });
            }
            s_FedTouches = next.ToArray();
        }
        public static void SetGyro(Quaternion attitude, Vector3 rotationRate) { s_Gyro.m_Attitude = attitude; s_Gyro.m_RotationRate = rotationRate; }
        /// <summary>The location fix that lastData reports.</summary>
        public static void SetLocation(float latitude, float longitude, float altitude) { s_Location.m_Data = new LocationInfo { m_Lat = latitude, m_Lon = longitude, m_Alt = altitude }; }

        internal static void BeginFrame()
        {
            s_FrameHeld = new HashSet<KeyCode>(s_Held);
            s_Down = new HashSet<KeyCode>(s_FrameHeld); s_Down.ExceptWith(s_Prev);
            s_Up = new HashSet<KeyCode>(s_Prev); s_Up.ExceptWith(s_FrameHeld);
            s_Prev = new HashSet<KeyCode>(s_FrameHeld);
            s_PrevMouse = s_Mouse;
            s_Mouse = s_FedMouse;
            if (s_FedTouches != null) { s_Touches = s_FedTouches; s_FedTouches = null; }
            else
            {
                var next = new List<Touch>();
                foreach (var t in s_Touches)
                {
                    if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
                    var n = t; n.phase = TouchPhase.Stationary; n.deltaPosition = Vector2.zero;
                    next.Add(n);
                }
                s_Touches = next.ToArray();
            }
        }

        internal static void Reset()
        {
            s_Held.Clear(); s_FrameHeld.Clear(); s_Prev.Clear(); s_Down.Clear(); s_Up.Clear();
            s_FedMouse = s_Mouse = s_PrevMouse = Vector3.zero;
            s_FedTouches = null; s_Touches = new Touch[0];
            s_Acceleration = new Vector3(0f, 0f, -1f);
            s_Gyro.m_Attitude = Quaternion.identity; s_Gyro.m_RotationRate = Vector3.zero; s_Gyro.enabled = false;
            s_Location.m_Data = new LocationInfo(); s_Location.Stop();
        }

        // ---- Unity API ----
        public static bool GetKey(KeyCode key) { return s_FrameHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return s_Mouse; } }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static Vector3 acceleration { get { return s_Acceleration; } }
        public static Gyroscope gyro { get { return s_Gyro; } }
        public static LocationService location { get { return s_Location; } }
    }
}
