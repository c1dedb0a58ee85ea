// Stand-in for UnityEngine (Unity engine): Application — platform, paths from environment settings, log events, OpenURL.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, Android = 11, LinuxPlayer = 13, FlashPlayer = 15, LinuxEditor = 16,
        WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            var h = logMessageReceived;
            if (h == null) return;
            try { h(condition, stack, type); } catch (Exception e) { Console.Out.WriteLine("Exception in logMessageReceived: " + e); }
        }
        internal static void RaiseLogThreaded(string condition, string stack, LogType type)
        {
            var h = logMessageReceivedThreaded;
            if (h == null) return;
            try { h(condition, stack, type); } catch (Exception e) { Console.Out.WriteLine("Exception in logMessageReceivedThreaded: " + e); }
        }

        static string Env(string name) { var v = Environment.GetEnvironmentVariable(name); return string.IsNullOrEmpty(v) ? null : v; }
        static string Norm(string p) { return p.Replace('\\', '/').TrimEnd('/'); }
        static string Ensure(string p) { try { Directory.CreateDirectory(p); } catch { } return p; }

        /// <summary>UNITY_PLATFORM (an enum name, e.g. Android) or WindowsEditor, the desktop value the code's PC branches test.</summary>
        public static RuntimePlatform platform
        {
            get
            {
                var v = Env("UNITY_PLATFORM");
                return v != null && Enum.TryParse(v, true, out RuntimePlatform p) ? p : RuntimePlatform.WindowsEditor;
            }
        }

        /// <summary>UNITY_DATA_PATH or ./Data</summary>
        public static string dataPath { get { return Norm(Env("UNITY_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Data")); } }
        /// <summary>UNITY_PERSISTENT_DATA_PATH or ./Persistent (created when missing)</summary>
        public static string persistentDataPath { get { return Ensure(Norm(Env("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Persistent"))); } }
        /// <summary>UNITY_STREAMING_ASSETS_PATH or dataPath/StreamingAssets</summary>
        public static string streamingAssetsPath { get { return Norm(Env("UNITY_STREAMING_ASSETS_PATH") ?? dataPath + "/StreamingAssets"); } }

        /// <summary>ReachableViaLocalAreaNetwork, or NotReachable when UNITY_NOT_REACHABLE=1.</summary>
        public static NetworkReachability internetReachability
        {
            get { return Env("UNITY_NOT_REACHABLE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Unlike Unity, which opens the URL in the system's browser or handler, this stub only
        /// logs it through Debug.Log.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        [Obsolete("Application.CaptureScreenshot is obsolete. Use ScreenCapture.CaptureScreenshot instead")]
        public static void CaptureScreenshot(string filename) { ScreenCapture.CaptureScreenshot(filename); }

    }
}
