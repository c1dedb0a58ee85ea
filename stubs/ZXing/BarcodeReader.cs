// Stand-in for the Unity flavour of ZXing.Net: `ZXing.BarcodeReader` that decodes a Unity Color32[]
// picture, and `ZXing.Color32LuminanceSource`. The decoding itself is the ZXing.Net package's
// (BarcodeReaderGeneric); this file only turns Color32 pixels into luminance.
using System;
using UnityEngine;

namespace ZXing
{
    /// <summary>
    /// Reader for Unity pictures: Decode(Color32[], width, height), with AutoRotate, TryInverted and
    /// Options (PossibleFormats, TryHarder...) from BarcodeReaderGeneric.
    /// </summary>
    public class BarcodeReader : BarcodeReaderGeneric
    {
        public BarcodeReader()
        {
        }

        /// <summary>
        /// Decodes width*height pixels whose rows run bottom-up, as Unity's Texture2D.GetPixels32 gives
        /// them. Null when no barcode is found.
        /// </summary>
        public Result Decode(Color32[] rawColor32, int width, int height)
        {
            if (rawColor32 == null) throw new ArgumentNullException(nameof(rawColor32));
            return Decode(new Color32LuminanceSource(rawColor32, width, height));
        }
    }

    /// <summary>
    /// Luminance of a Unity Color32 picture (rows bottom-up; the source holds them top-down, as ZXing
    /// reads them). Alpha is ignored.
    /// </summary>
    public class Color32LuminanceSource : BaseLuminanceSource
    {
        public Color32LuminanceSource(Color32[] color32s, int width, int height)
           : base(width, height)
        {
            SetPixels(color32s);
        }

        protected Color32LuminanceSource(byte[] luminanceArray, int width, int height)
           : base(luminanceArray, width, height)
        {
        }

        public void SetPixels(Color32[] color32s)
        {
            int w = Width, h = Height;
            if (color32s.Length < w * h)
                throw new ArgumentException("Color32LuminanceSource: " + color32s.Length + " pixels for " + w + "x" + h);
            int o = 0;
            for (int y = h - 1; y >= 0; y--)
            {
                int row = y * w;
                for (int x = 0; x < w; x++)
                {
                    Color32 c = color32s[row + x];
                    luminances[o++] = (byte)((77 * c.r + 150 * c.g + 29 * c.b) >> 8);
                }
            }
        }

        protected override LuminanceSource CreateLuminanceSource(byte[] newLuminances, int width, int height)
        {
            return new Color32LuminanceSource(newLuminances, width, height);
        }
    }
}
