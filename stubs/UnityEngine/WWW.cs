// Stand-in for UnityEngine (Unity engine): WWW and WWWForm — file:// and http(s):// requests started in the constructor, yieldable until done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        readonly WebJob m_Job;
        readonly string m_Url;
        Texture2D m_Texture;
        AssetBundle m_Bundle;
        string m_Text;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            // Requests here get a 300-second limit and then fail with "Request timeout", while
            // Unity's WWW sets no timeout of its own.
            m_Job = WebJob.Start(url, postData != null ? "POST" : "GET", postData, headers, 300, null);
        }

        public override bool keepWaiting { get { return !m_Job.done; } }
        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Job.done; } }
        public float progress { get { return m_Job.progress; } }
        /// <summary>null on success; "404 Not Found"-style text on an HTTP error; the failure message otherwise.</summary>
        public string error { get { return m_Job.done ? m_Job.error : null; } }
        public byte[] bytes { get { return m_Job.done ? m_Job.body : new byte[0]; } }
        public string text
        {
            get
            {
                if (!m_Job.done) return "";
                return m_Text ?? (m_Text = WebJob.Text(m_Job.body));
            }
        }
        public Texture2D texture { get { return textureNonReadable; } }
        public Texture2D textureNonReadable
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                var t = new Texture2D(2, 2);
                if (!m_Job.done || !t.LoadImage(m_Job.body)) t = new Texture2D(8, 8);
                t.name = Path.GetFileNameWithoutExtension(m_Url ?? "");
                return m_Texture = t;
            }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Job.done && m_Job.error == null) m_Bundle = AssetBundle.FromBytes(m_Job.body, m_Url);
                return m_Bundle;
            }
        }

        public void Dispose() { m_Job.Abort(); }


        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }

    /// <summary>Form fields: url-encoded, or multipart/form-data when binary data was added.</summary>
    public partial class WWWForm
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<byte[]> m_Values = new List<byte[]>();
        readonly List<string> m_FileNames = new List<string>();
        readonly List<string> m_Types = new List<string>();
        readonly string m_Boundary = "standin-" + Guid.NewGuid().ToString("N").Substring(0, 24);
        bool m_Multipart;

        public WWWForm() { }

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e)
        {
            m_Names.Add(fieldName); m_Values.Add(e.GetBytes(value ?? "")); m_FileNames.Add(null); m_Types.Add("text/plain; charset=\"utf-8\"");
        }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Names.Add(fieldName); m_Values.Add(contents ?? new byte[0]);
            m_FileNames.Add(fileName ?? (fieldName + ".dat")); m_Types.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" }
                };
            }
        }

        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!m_Multipart)
                {
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0) ms.WriteByte((byte)'&');
                        Write(ms, WWW.EscapeURL(m_Names[i]) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_Values[i])));
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < m_Names.Count; i++)
                {
                    Write(ms, "--" + m_Boundary + "\r\n");
                    string disp = "Content-Disposition: form-data; name=\"" + m_Names[i] + "\"";
                    if (m_FileNames[i] != null) disp += "; filename=\"" + m_FileNames[i] + "\"";
                    Write(ms, disp + "\r\n");
                    Write(ms, "Content-Type: " + m_Types[i] + "\r\n\r\n");
                    ms.Write(m_Values[i], 0, m_Values[i].Length);
                    Write(ms, "\r\n");
                }
                Write(ms, "--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
        static void Write(Stream s, string text) { var b = Encoding.UTF8.GetBytes(text); s.Write(b, 0, b.Length); }
    }
}
