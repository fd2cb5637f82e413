using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Victory_WP.Tests
{
    /// <summary>
    /// A web server on a free port of this machine, answering as 127.0.0.1 and as localhost. It
    /// honours "Range: bytes=N-", and a held file sends its first half and then breaks off until
    /// Release.
    /// </summary>
    sealed class Site : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>();
        readonly ManualResetEvent released = new ManualResetEvent(false);
        public readonly List<string> Ranges = new List<string>();
        public readonly int Port;
        public string Held;

        public Site()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Prefixes.Add("http://localhost:" + Port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url(string path, string host = "127.0.0.1")
        {
            return "http://" + host + ":" + Port + "/" + path;
        }

        public string Page(string path, string title, string body = "")
        {
            return File(path, "text/html", Encoding.UTF8.GetBytes("<html><head><title>" + title + "</title></head><body>" + body + "</body></html>"));
        }

        public string File(string path, string type, byte[] data)
        {
            lock (files)
                files["/" + path] = new KeyValuePair<string, byte[]>(type, data);
            return Url(path);
        }

        public void Release()
        {
            released.Set();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    return;
                }
                new Thread(() => Answer(context)) { IsBackground = true }.Start();
            }
        }

        void Answer(HttpListenerContext context)
        {
            try
            {
                KeyValuePair<string, byte[]> file;
                lock (files)
                    if (!files.TryGetValue(context.Request.Url.AbsolutePath, out file))
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        return;
                    }
                string range = context.Request.Headers["Range"];
                int from = 0;
                if (range != null)
                {
                    lock (Ranges)
                        Ranges.Add(range);
                    from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    context.Response.StatusCode = 206;
                }
                context.Response.ContentType = file.Key;
                context.Response.ContentLength64 = file.Value.Length - from;
                if (Held != null && context.Request.Url.AbsolutePath == "/" + Held && from == 0)
                {
                    context.Response.OutputStream.Write(file.Value, 0, file.Value.Length / 2);
                    context.Response.OutputStream.Flush();
                    released.WaitOne(20000);
                    context.Response.Abort();
                    return;
                }
                context.Response.OutputStream.Write(file.Value, from, file.Value.Length - from);
                context.Response.Close();
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            released.Set();
            listener.Close();
        }
    }
}
