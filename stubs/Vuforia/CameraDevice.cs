// Stand-in for the Vuforia AR library: CameraDevice (the device camera) and Image (a camera frame in
// one pixel format). The frame comes from the host through VuforiaDevice.SetCameraFrame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>The one camera. Every call succeeds; frames are the host's.</summary>
    public class CameraDevice
    {
        public enum CameraDirection { CAMERA_DEFAULT, CAMERA_BACK, CAMERA_FRONT }

        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_TRIGGERAUTO,
            FOCUS_MODE_CONTINUOUSAUTO,
            FOCUS_MODE_INFINITY,
            FOCUS_MODE_MACRO
        }

        static CameraDevice s_Instance;
        public static CameraDevice Instance { get { return s_Instance ?? (s_Instance = new CameraDevice()); } }

        bool m_Initialized;
        bool m_Active;
        bool m_Torch;
        CameraDirection m_Direction = CameraDirection.CAMERA_DEFAULT;
        FocusMode m_Focus = FocusMode.FOCUS_MODE_NORMAL;
        readonly HashSet<Image.PIXEL_FORMAT> m_Formats = new HashSet<Image.PIXEL_FORMAT>();
        readonly Dictionary<Image.PIXEL_FORMAT, Image> m_Images = new Dictionary<Image.PIXEL_FORMAT, Image>();
        readonly object m_ImageLock = new object();

        CameraDevice() { }

        public bool Init(CameraDirection cameraDirection)
        {
            m_Direction = cameraDirection;
            m_Initialized = true;
            return true;
        }

        public bool Deinit()
        {
            m_Active = false;
            m_Initialized = false;
            m_Torch = false;
            return true;
        }

        /// <summary>Starts the camera (initialising it with the last direction if needed).</summary>
        public bool Start()
        {
            if (!m_Initialized) Init(m_Direction);
            bool wasActive = m_Active;
            m_Active = true;
            if (!wasActive) VuforiaAbstractBehaviour.NotifyVideoBackgroundChanged();
            return true;
        }

        public bool Stop()
        {
            m_Active = false;
            return true;
        }

        public bool IsActive() { return m_Active; }

        public CameraDirection GetCameraDirection() { return m_Direction; }

        public bool SetFocusMode(FocusMode focusMode)
        {
            m_Focus = focusMode;
            return true;
        }

        public bool SetFlashTorchMode(bool on)
        {
            m_Torch = on;
            return true;
        }

        /// <summary>Asks for frames in this format (GetCameraImage answers only for requested formats).</summary>
        public bool SetFrameFormat(Image.PIXEL_FORMAT format, bool enabled)
        {
            lock (m_ImageLock)
            {
                if (enabled) m_Formats.Add(format);
                else { m_Formats.Remove(format); m_Images.Remove(format); }
            }
            return true;
        }

        /// <summary>
        /// The current frame in the format asked for, rows top-down (row 0 is the top of the picture).
        /// Null while the camera is stopped, no frame was handed, or the format was not requested with
        /// SetFrameFormat(format, true). GRAYSCALE, RGB888, RGBA8888 and RGB565 are served.
        /// </summary>
        public Image GetCameraImage(Image.PIXEL_FORMAT format)
        {
            if (!m_Active) return null;
            Color32[] src; int w, h, version;
            if (!VuforiaDevice.TryGetFrame(out src, out w, out h, out version)) return null;
            lock (m_ImageLock)
            {
                if (!m_Formats.Contains(format)) return null;
                Image img;
                if (m_Images.TryGetValue(format, out img) && img.FrameVersion == version) return img;
                img = Image.FromFrame(src, w, h, format, version);
                if (img == null) return null;
                m_Images[format] = img;
                return img;
            }
        }
    }

    /// <summary>A camera frame in one pixel format. Pixels are tightly packed, rows top-down.</summary>
    public class Image
    {
        public enum PIXEL_FORMAT
        {
            UNKNOWN_FORMAT = 0,
            RGB565 = 1,
            RGB888 = 2,
            GRAYSCALE = 4,
            YUV = 8,
            RGBA8888 = 16,
            INDEXED = 32
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        /// <summary>Bytes per row.</summary>
        public int Stride { get; private set; }
        public PIXEL_FORMAT PixelFormat { get; private set; }
        public byte[] Pixels { get; set; }

        internal int FrameVersion;

        internal static int BytesPerPixel(PIXEL_FORMAT format)
        {
            switch (format)
            {
                case PIXEL_FORMAT.GRAYSCALE: return 1;
                case PIXEL_FORMAT.RGB565: return 2;
                case PIXEL_FORMAT.RGB888: return 3;
                case PIXEL_FORMAT.RGBA8888: return 4;
                default: return 0;
            }
        }

        /// <summary>Converts a bottom-up Color32 frame into a top-down buffer of the format.</summary>
        internal static Image FromFrame(Color32[] src, int w, int h, PIXEL_FORMAT format, int version)
        {
            int bpp = BytesPerPixel(format);
            if (bpp == 0)
            {
                Debug.LogWarning("Vuforia stand-in: camera image format " + format + " is not served");
                return null;
            }
            var dst = new byte[w * h * bpp];
            int o = 0;
            for (int y = 0; y < h; y++)
            {
                int row = (h - 1 - y) * w;    // top row of the picture first
                for (int x = 0; x < w; x++)
                {
                    Color32 c = src[row + x];
                    switch (format)
                    {
                        case PIXEL_FORMAT.GRAYSCALE:
                            dst[o++] = (byte)((77 * c.r + 150 * c.g + 29 * c.b) >> 8);
                            break;
                        case PIXEL_FORMAT.RGB888:
                            dst[o++] = c.r; dst[o++] = c.g; dst[o++] = c.b;
                            break;
                        case PIXEL_FORMAT.RGBA8888:
                            dst[o++] = c.r; dst[o++] = c.g; dst[o++] = c.b; dst[o++] = c.a;
                            break;
                        case PIXEL_FORMAT.RGB565:
                            int v = ((c.r >> 3) << 11) | ((c.g >> 2) << 5) | (c.b >> 3);
                            dst[o++] = (byte)(v & 0xFF); dst[o++] = (byte)(v >> 8);
                            break;
                    }
                }
            }
            return new Image
            {
                Width = w,
                Height = h,
                Stride = w * bpp,
                PixelFormat = format,
                Pixels = dst,
                FrameVersion = version
            };
        }
    }
}
