// Stand-in for UnityEngine (Unity engine): the transport under WWW and UnityWebRequest — file:// (and plain paths) read from disk, Android's jar:file://…!/assets/… from the StreamingAssets folder, http(s):// through one shared HttpClient, on a background task.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>One request running in the background. Fields are written by the worker; <see cref="done"/> is set last.</summary>
    internal sealed class WebJob
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler
        {
            AllowAutoRedirect = true,
            AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
        }) { Timeout = Timeout.InfiniteTimeSpan };

        public volatile bool done;
        public long responseCode;
        public string error;
        public bool networkError, httpError;
        public string reasonPhrase;
        public byte[] body = new byte[0];
        public Dictionary<string, string> responseHeaders = new Dictionary<string, string>();
        long m_Received, m_Total = -1, m_Uploaded;
        public long received { get { return Interlocked.Read(ref m_Received); } }
        public long total { get { return Interlocked.Read(ref m_Total); } }
        readonly CancellationTokenSource m_Cts = new CancellationTokenSource();
        volatile bool m_Aborted;

        public float progress
        {
            get
            {
                if (done) return 1f;
                long t = total;
                return t > 0 ? Math.Min(1f, (float)received / t) : 0f;
            }
        }

        /// <summary>Starts the request. <paramref name="sinkFactory"/> (may be null) gives a stream the body is copied into as it arrives.</summary>
        public static WebJob Start(string url, string method, byte[] postData, IDictionary<string, string> headers, int timeoutSeconds, Func<Stream> sinkFactory)
        {
            var job = new WebJob();
            var hdrs = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
            Task.Run(() => job.Run(url ?? "", method ?? "GET", postData, hdrs, timeoutSeconds, sinkFactory));
            return job;
        }

        public void Abort()
        {
            if (done) return;
            m_Aborted = true;
            try { m_Cts.Cancel(); } catch { }
        }

        /// <summary>The local path a file:// or jar: URL (or a plain path) names; null for other schemes.</summary>
        internal static string LocalPath(string url)
        {
            // Android's streaming assets, inside the apk: jar:file://<apk>!/assets/<file>.
            int assets = url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase) ? url.IndexOf("!/assets/", StringComparison.Ordinal) : -1;
            // A jar: URL is read from the file under Application.streamingAssetsPath on disk,
            // whereas on Android Unity reads it from inside the apk archive.
            if (assets >= 0) return Application.streamingAssetsPath + "/" + url.Substring(assets + 9);
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string p = url.Substring(5);
                if (p.StartsWith("//localhost/", StringComparison.OrdinalIgnoreCase)) p = p.Substring(11);
                while (p.StartsWith("//", StringComparison.Ordinal)) p = p.Substring(1);
                if (p.Length >= 3 && p[0] == '/' && char.IsLetter(p[1]) && p[2] == ':') p = p.Substring(1);
                if (!File.Exists(p))
                {
                    string un = Uri.UnescapeDataString(p);
                    if (File.Exists(un)) p = un;
                }
                return p;
            }
            int colon = url.IndexOf("://", StringComparison.Ordinal);
            if (colon > 1) return null;
            return url;
        }

        async Task Run(string url, string method, byte[] postData, Dictionary<string, string> headers, int timeoutSeconds, Func<Stream> sinkFactory)
        {
            Stream sink = null;
            try
            {
                if (timeoutSeconds > 0) m_Cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
                string path = LocalPath(url);
                if (path != null)
                {
                    if (!File.Exists(path))
                    {
                        networkError = true;
                        error = "Couldn't open file " + path;
                        return;
                    }
                    byte[] data = File.ReadAllBytes(path);
                    Interlocked.Exchange(ref m_Total, data.Length);
                    sink = sinkFactory?.Invoke();
                    if (sink != null) sink.Write(data, 0, data.Length); else body = data;
                    Interlocked.Exchange(ref m_Received, data.Length);
                    responseCode = 200;
                    return;
                }
                if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    networkError = true;
                    error = "Unsupported URL: " + url;
                    return;
                }
                using (var req = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    string contentType = null;
                    foreach (var kv in headers)
                    {
                        if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = kv.Value; continue; }
                        req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                    if (postData != null)
                    {
                        var content = new ByteArrayContent(postData);
                        content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                        req.Content = content;
                        Interlocked.Exchange(ref m_Uploaded, postData.Length);
                    }
                    using (var resp = await s_Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, m_Cts.Token).ConfigureAwait(false))
                    {
                        responseCode = (long)resp.StatusCode;
                        reasonPhrase = resp.ReasonPhrase;
                        foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        foreach (var h in resp.Content.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        if (resp.Content.Headers.ContentLength.HasValue) Interlocked.Exchange(ref m_Total, resp.Content.Headers.ContentLength.Value);
                        sink = sinkFactory?.Invoke();
                        var buffer = sink == null ? new MemoryStream() : null;
                        using (var s = await resp.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var chunk = new byte[81920];
                            int n;
                            while ((n = await s.ReadAsync(chunk, 0, chunk.Length, m_Cts.Token).ConfigureAwait(false)) > 0)
                            {
                                (sink ?? buffer).Write(chunk, 0, n);
                                Interlocked.Add(ref m_Received, n);
                            }
                        }
                        if (buffer != null) body = buffer.ToArray();
                        if (responseCode >= 400)
                        {
                            httpError = true;
                            error = responseCode + " " + (reasonPhrase ?? "");
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                networkError = true;
                error = m_Aborted ? "Request aborted" : "Request timeout";
            }
            catch (Exception e)
            {
                networkError = true;
                error = (e is HttpRequestException && e.InnerException != null) ? e.InnerException.Message : e.Message;
                if (string.IsNullOrEmpty(error)) error = "Cannot connect to destination host";
            }
            finally
            {
                try { sink?.Dispose(); } catch (Exception e) { if (error == null) { error = e.Message; networkError = true; } }
                done = true;
            }
        }

        /// <summary>UTF-8 text without a byte-order mark.</summary>
        internal static string Text(byte[] b)
        {
            if (b == null) return "";
            int off = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return System.Text.Encoding.UTF8.GetString(b, off, b.Length - off);
        }
    }
}
