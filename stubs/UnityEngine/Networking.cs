// Stand-in for UnityEngine (Unity engine): UnityEngine.Networking — UnityWebRequest with download/upload handlers, over the shared web transport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        WebJob m_Job;
        UnityWebRequestAsyncOperation m_Op;
        bool m_Aborted;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public string url { get; set; }
        public string method { get; set; }
        /// <summary>Seconds; 0 means no timeout.</summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Calling SendWebRequest a second time hands back the same operation in this stub,
            // unlike Unity, which throws an InvalidOperationException because the request has
            // already been sent.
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
        public virtual void Dispose() { }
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
    }

    public abstract partial class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; } = "application/octet-stream";
        public virtual void Dispose() { }
    }
}
