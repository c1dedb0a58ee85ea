// Stand-in for UnityEngine (Unity engine): the device — Screen, SystemInfo, Handheld, QualitySettings, ScreenCapture, Cursor.
using System;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

    public sealed partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>A 1080x1920 portrait screen (UNITY_SCREEN_WIDTH / UNITY_SCREEN_HEIGHT override it).</summary>
    public sealed partial class Screen
    {
        static int EnvInt(string name, int def) { return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) && v > 0 ? v : def; }
        static int? s_Width, s_Height;
        public static int width { get { return s_Width ?? EnvInt("UNITY_SCREEN_WIDTH", 1080); } }
        public static int height { get { return s_Height ?? EnvInt("UNITY_SCREEN_HEIGHT", 1920); } }
        public static float dpi { get { return 440f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool fullScreen { get; set; } = true;
        public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
    }

    public sealed partial class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";
        /// <summary>UNITY_DEVICE_ID or a fixed stand-in id.</summary>
        public static string deviceUniqueIdentifier { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "standin-device-0001"; } }
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static string graphicsDeviceVendor { get { return "Stand-in"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0 (stand-in)"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return "stand-in"; } }
        public static int processorFrequency { get { return 2000; } }
        public static bool supportsGyroscope { get { return true; } }
        public static bool supportsLocationService { get { return true; } }
        public static bool supportsAccelerometer { get { return true; } }
        public static bool supportsVibration { get { return true; } }
        public static int maxTextureSize { get { return 8192; } }
        public static float batteryLevel { get { return 1f; } }
        public static bool SupportsTextureFormat(TextureFormat format) { return true; }
    }

    public partial class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    public sealed partial class QualitySettings : Object
    {
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static int masterTextureLimit { get; set; }
        public static string[] names { get { return new[] { "Low", "Medium", "High" }; } }
        public static int GetQualityLevel() { return 2; }
        public static void SetQualityLevel(int index) { }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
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
        public static Texture2D CaptureScreenshotAsTexture(int superSize) { return CaptureScreenshotAsTexture(); }
    }

}
