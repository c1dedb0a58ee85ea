// Stand-in for UnityEngine (Unity engine): the device — Screen, SystemInfo, Handheld, QualitySettings, ScreenCapture, Cursor.
using System;

namespace UnityEngine
{
    /// <summary>A 1080x1920 portrait screen (UNITY_SCREEN_WIDTH / UNITY_SCREEN_HEIGHT override it).</summary>
    public sealed partial class Screen
    {
        static int EnvInt(string name, int def) { return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) && v > 0 ? v : def; }
        static int? s_Width, s_Height;
        public static int width { get { return s_Width ?? EnvInt("UNITY_SCREEN_WIDTH", 1080); } }
        public static int height { get { return s_Height ?? EnvInt("UNITY_SCREEN_HEIGHT", 1920); } }
    }

    public sealed partial class SystemInfo
    {
        /// <summary>UNITY_DEVICE_ID or a fixed stand-in id.</summary>
        public static string deviceUniqueIdentifier { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "standin-device-0001"; } }
        public static string deviceModel { get { return "Stand-in Device"; } }
    }

    public partial class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public sealed partial class QualitySettings : Object
    {
        public static int vSyncCount { get; set; } = 1;
    }

    /// <summary>There is no rendered screen: a capture writes a blank PNG of the screen size.</summary>
    public partial class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
        public static void CaptureScreenshot(string filename, int superSize)
        {
            try
            {
                string path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(Application.persistentDataPath, filename);
                var dir = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir)) System.IO.Directory.CreateDirectory(dir);
                System.IO.File.WriteAllBytes(path, CaptureScreenshotAsTexture().EncodeToPNG());
            }
            catch (Exception e) { Debug.LogException(e); }
        }
        public static Texture2D CaptureScreenshotAsTexture() { return new Texture2D(Math.Min(Screen.width, 64), Math.Min(Screen.height, 64)); }
    }

}
