// Stand-in for the app's game server: serves the files of one folder over HTTP on 127.0.0.1
// (GET and POST alike; the path picks the file, a missing file is a 404).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
    public sealed class StandInServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_root;

        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        /// <summary>Port 0 picks a free port.</summary>
        public StandInServer(string root, int port = 0)
        {
            m_root = Path.GetFullPath(root);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener.Prefixes.Add(BaseUrl);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "StandInServer" }.Start();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    context.Request.InputStream.CopyTo(Stream.Null);
                    string path = Path.GetFullPath(Path.Combine(m_root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                    if (path.StartsWith(m_root) && File.Exists(path))
                    {
                        byte[] data = File.ReadAllBytes(path);
                        context.Response.StatusCode = 200;
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                    context.Response.Abort();
                }
            }
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }
}
