// Stand-in for UnityEngine (Unity engine): UnityEngine.Networking — UnityWebRequest with download/upload handlers, over the shared web transport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbCREATE = "CREATE", kHttpVerbDELETE = "DELETE";

        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        WebJob m_Job;
        UnityWebRequestAsyncOperation m_Op;
        bool m_Aborted;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this(uri.AbsoluteUri) { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(Uri uri, string method) : this(uri.AbsoluteUri, method) { }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
        public string method { get; set; }
        /// <summary>Seconds; 0 means no timeout.</summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool isModifiable { get { return m_Job == null; } }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetRequestHeader(string name) { return m_Headers.TryGetValue(name, out string v) ? v : null; }
        public string GetResponseHeader(string name)
        {
            if (m_Job == null || !m_Job.done) return null;
            return m_Job.responseHeaders.TryGetValue(name.ToUpperInvariant(), out string v) ? v : null;
        }
        public Dictionary<string, string> GetResponseHeaders() { return m_Job != null && m_Job.done ? new Dictionary<string, string>(m_Job.responseHeaders) : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            byte[] body = uploadHandler?.data;
            if (uploadHandler != null && !string.IsNullOrEmpty(uploadHandler.contentType) && !m_Headers.ContainsKey("Content-Type"))
                m_Headers["Content-Type"] = uploadHandler.contentType;
            if (body != null && method == kHttpVerbGET) body = null;
            Func<Stream> sink = downloadHandler?.OpenSink();
            m_Job = WebJob.Start(url, method, body, m_Headers, timeout, sink);
            m_Op = new UnityWebRequestAsyncOperation(this);
            return m_Op;
        }
        [Obsolete("Use SendWebRequest.")] public AsyncOperation Send() { return SendWebRequest(); }

        bool m_Finished;
        /// <summary>Whether the transfer ended; the first time it is seen, the download handler receives the body.</summary>
        internal bool JobDone { get { if (m_Job == null || !m_Job.done) return false; Finish(); return true; } }
        internal void Finish()
        {
            if (m_Finished || m_Job == null || !m_Job.done) return;
            m_Finished = true;
            downloadHandler?.Complete(m_Job.body, m_Job.error == null || m_Job.httpError);
        }

        public bool isDone { get { return m_Aborted || JobDone; } }
        public bool isNetworkError { get { return m_Aborted || (JobDone && m_Job.networkError); } }
        public bool isHttpError { get { return JobDone && m_Job.httpError; } }
        public Result result
        {
            get
            {
                if (isNetworkError) return Result.ConnectionError;
                if (!JobDone) return Result.InProgress;
                return m_Job.httpError ? Result.ProtocolError : Result.Success;
            }
        }
        public string error
        {
            get
            {
                if (m_Aborted) return "Request aborted";
                if (!JobDone || m_Job.error == null) return null;
                return m_Job.httpError ? "HTTP/1.1 " + m_Job.error : m_Job.error;
            }
        }
        public long responseCode { get { return JobDone ? m_Job.responseCode : (m_Job == null ? -1 : 0); } }
        public float downloadProgress { get { return m_Job == null ? -1f : m_Job.progress; } }
        public float uploadProgress { get { return m_Job == null ? -1f : (m_Job.done || m_Job.uploaded > 0 ? 1f : 0f); } }
        public ulong downloadedBytes { get { return m_Job == null ? 0UL : (ulong)m_Job.received; } }
        public ulong uploadedBytes { get { return m_Job == null ? 0UL : (ulong)m_Job.uploaded; } }

        public void Abort()
        {
            if (m_Job == null || m_Job.done) return;
            m_Aborted = true;
            m_Job.Abort();
        }

        public void Dispose()
        {
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        // ---- factories ----
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Get(Uri uri) { return Get(uri.AbsoluteUri); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            var up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWWTranscoder(postData))) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }
        static string WWWTranscoder(string s) { return s ?? ""; }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var up = new UploadHandlerRaw(formData.data);
            formData.headers.TryGetValue("Content-Type", out string ct);
            up.contentType = ct;
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }
        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
    }

    public partial class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
            : base(op => { if (!request.isDone) { op.m_Progress = Math.Max(0f, request.downloadProgress); return false; } request.Finish(); return true; })
        {
            webRequest = request;
        }
        internal override bool IsDoneNow() { return webRequest.isDone; }
    }

    public abstract partial class DownloadHandler : IDisposable
    {
        byte[] m_Data;
        bool m_Done;
        /// <summary>A stream the body goes to while it arrives; null keeps it in memory.</summary>
        internal virtual Func<Stream> OpenSink() { return null; }
        internal virtual void Complete(byte[] body, bool ok) { m_Data = body; m_Done = true; }
        public bool isDone { get { return m_Done; } }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        protected virtual byte[] GetData() { return m_Data; }
        protected virtual string GetText() { return m_Data == null ? null : WebJob.Text(m_Data); }
        public virtual void Dispose() { }
    }

    public sealed partial class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer() { }
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler?.text; }
    }

    /// <summary>Writes the body to a file as it arrives.</summary>
    public sealed partial class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        readonly bool m_Append;
        public bool removeFileOnAbort { get; set; }
        public DownloadHandlerFile(string path) : this(path, false) { }
        public DownloadHandlerFile(string path, bool append)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("Path cannot be null or empty");
            m_Path = path; m_Append = append;
        }
        internal override Func<Stream> OpenSink()
        {
            return () =>
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(m_Path));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                return new FileStream(m_Path, m_Append ? FileMode.Append : FileMode.Create, FileAccess.Write);
            };
        }
        internal override void Complete(byte[] body, bool ok)
        {
            base.Complete(null, ok);
            if (!ok && removeFileOnAbort) { try { File.Delete(m_Path); } catch { } }
        }
        protected override byte[] GetData() { throw new NotSupportedException("Raw data access is not supported"); }
        protected override string GetText() { throw new NotSupportedException("String access is not supported"); }
    }

    public abstract partial class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; } = "application/octet-stream";
        public float progress { get { return 1f; } }
        public virtual void Dispose() { }
    }

    public sealed partial class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }
}
