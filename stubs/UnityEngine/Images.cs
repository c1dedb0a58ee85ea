// Stand-in for UnityEngine (Unity engine): ImageConversion — PNG decode/encode (8-bit, non-interlaced) and JPEG size reading.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static partial class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data) { return LoadImage(tex, data, false); }

        /// <summary>Reads a PNG (pixels decoded when 8-bit and non-interlaced) or a JPEG (size only; pixels stay blank).</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            // The markNonReadable flag is never read here; in Unity, passing true drops the
            // CPU-side pixel copy after upload, so the texture can no longer be read.
            if (tex == null || data == null || data.Length < 8) return false;
            try
            {
                if (data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G') return Png.Decode(tex, data);
                if (data[0] == 0xFF && data[1] == 0xD8) return JpegSize(tex, data);
            }
            catch (Exception e) { Debug.LogWarning("LoadImage: " + e.Message); }
            return false;
        }

        public static byte[] EncodeToPNG(this Texture2D tex) { return Png.Encode(tex); }
        /// <summary>There is no JPEG encoder here: the image is written as PNG data (readers sniff the format).</summary>
        public static byte[] EncodeToJPG(this Texture2D tex) { return Png.Encode(tex); }

        static bool JpegSize(Texture2D tex, byte[] d)
        {
            int i = 2;
            while (i + 9 < d.Length)
            {
                if (d[i] != 0xFF) { i++; continue; }
                byte m = d[i + 1];
                if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF) { i += m == 0xFF ? 1 : 2; continue; }
                int len = (d[i + 2] << 8) | d[i + 3];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    int h = (d[i + 5] << 8) | d[i + 6], w = (d[i + 7] << 8) | d[i + 8];
                    tex.Allocate(w, h);
                    var p = tex.m_Pixels;
                    // A JPEG only sets the size here and fills every pixel with opaque grey (128,
                    // 128, 128, 255), whereas Unity decodes the JPEG's actual pixels.
                    for (int k = 0; k < p.Length; k++) p[k] = new Color32(128, 128, 128, 255);
                    return true;
                }
                i += 2 + len;
            }
            return false;
        }
    }

    internal static class Png
    {
        static readonly uint[] s_Crc = MakeCrcTable();
        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }
        static uint Crc(byte[] buf, int off, int len, uint crc = 0xFFFFFFFFu)
        {
            for (int i = 0; i < len; i++) crc = s_Crc[(crc ^ buf[off + i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }
        static int BE(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }

        internal static bool Decode(Texture2D tex, byte[] d)
        {
            int pos = 8, w = 0, h = 0, depth = 0, ctype = 0, interlace = 0;
            byte[] palette = null, trns = null;
            var idat = new MemoryStream();
            while (pos + 8 <= d.Length)
            {
                int len = BE(d, pos);
                string type = System.Text.Encoding.ASCII.GetString(d, pos + 4, 4);
                int data = pos + 8;
                if (type == "IHDR") { w = BE(d, data); h = BE(d, data + 4); depth = d[data + 8]; ctype = d[data + 9]; interlace = d[data + 12]; }
                else if (type == "PLTE") { palette = new byte[len]; Array.Copy(d, data, palette, 0, len); }
                else if (type == "tRNS") { trns = new byte[len]; Array.Copy(d, data, trns, 0, len); }
                else if (type == "IDAT") idat.Write(d, data, len);
                else if (type == "IEND") break;
                pos = data + len + 4;
            }
            if (w <= 0 || h <= 0) return false;
            tex.Allocate(w, h);
            int channels = ctype == 0 ? 1 : ctype == 2 ? 3 : ctype == 3 ? 1 : ctype == 4 ? 2 : ctype == 6 ? 4 : 0;
            // PNGs with a bit depth other than 8, with interlacing or with an unknown colour type
            // still return true, with the size set but no pixels written, whereas Unity decodes
            // their pixels.
            if (depth != 8 || interlace != 0 || channels == 0)
            {
                Debug.LogWarning("LoadImage: PNG " + w + "x" + h + " (bit depth " + depth + ", colour type " + ctype + ", interlace " + interlace + ") is not decoded; pixels stay blank");
                return true;
            }
            idat.Position = 0;
            byte[] raw;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            using (var o = new MemoryStream()) { z.CopyTo(o); raw = o.ToArray(); }
            int stride = w * channels, bpp = channels;
            var prev = new byte[stride];
            var cur = new byte[stride];
            var px = tex.m_Pixels;
            for (int y = 0; y < h; y++)
            {
                int rowStart = y * (stride + 1);
                if (rowStart + stride >= raw.Length) break;
                int filter = raw[rowStart];
                for (int x = 0; x < stride; x++)
                {
                    int a = x >= bpp ? cur[x - bpp] : 0, b = prev[x], c = x >= bpp ? prev[x - bpp] : 0;
                    int v = raw[rowStart + 1 + x];
                    switch (filter)
                    {
                        case 1: v += a; break;
                        case 2: v += b; break;
                        case 3: v += (a + b) >> 1; break;
                        case 4:
                            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            v += (pa <= pb && pa <= pc) ? a : pb <= pc ? b : c; break;
                    }
                    cur[x] = (byte)v;
                }
                int outRow = (h - 1 - y) * w; // Unity keeps row 0 at the bottom
                for (int x = 0; x < w; x++)
                {
                    int o = x * channels;
                    Color32 col;
                    switch (ctype)
                    {
                        case 0: col = new Color32(cur[o], cur[o], cur[o], 255); break;
                        case 2: col = new Color32(cur[o], cur[o + 1], cur[o + 2], 255); break;
                        case 3:
                            int idx = cur[o];
                            col = palette != null && idx * 3 + 2 < palette.Length
                                ? new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], trns != null && idx < trns.Length ? trns[idx] : (byte)255)
                                : new Color32(0, 0, 0, 255);
                            break;
                        case 4: col = new Color32(cur[o], cur[o], cur[o], cur[o + 1]); break;
                        default: col = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]); break;
                    }
                    px[outRow + x] = col;
                }
                var t = prev; prev = cur; cur = t;
            }
            return true;
        }

        internal static byte[] Encode(Texture2D tex)
        {
            int w = tex.width, h = tex.height;
            var px = tex.m_Pixels;
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { var c = px[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            byte[] z;
            using (var o = new MemoryStream())
            {
                using (var zs = new ZLibStream(o, CompressionLevel.Optimal, true)) { raw.Position = 0; raw.CopyTo(zs); }
                z = o.ToArray();
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            PutBE(ihdr, 0, w); PutBE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z);
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void PutBE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var buf = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, buf, 0);
            Array.Copy(data, 0, buf, 4, data.Length);
            var len = new byte[4]; PutBE(len, 0, data.Length);
            s.Write(len, 0, 4);
            s.Write(buf, 0, buf.Length);
            var crc = new byte[4]; PutBE(crc, 0, (int)(Crc(buf, 0, buf.Length) ^ 0xFFFFFFFFu));
            s.Write(crc, 0, 4);
        }
    }
}
