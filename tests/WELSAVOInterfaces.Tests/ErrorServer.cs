using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WELSAVOInterfaces.Tests
{
    /// <summary>
    /// An HTTP listener on 127.0.0.1 that answers every request with the status, content type,
    /// headers and body a test sets, as the product's server answers a failed call.
    /// Also sends the assembly's log files to a temp folder, removed afterwards.
    /// </summary>
    public sealed class ErrorServer : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_LogFolder = Path.Combine(Path.GetTempPath(), "welsavo-interfaces-logs-" + Guid.NewGuid().ToString("N"));
        private readonly Thread m_Thread;

        public readonly string Url;
        public int Status;
        public string ContentType;
        public string Body;
        public string AuthenticateHeader;

        public ErrorServer()
        {
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", m_LogFolder);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Url = "http://127.0.0.1:" + port + "/api/2.0/rooms/1/documents/submitIfNew";
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Listener.Start();
            m_Thread = new Thread(Serve) { IsBackground = true };
            m_Thread.Start();
        }

        private void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_Listener.GetContext(); }
                catch (Exception) { return; }

                byte[] bytes = Encoding.UTF8.GetBytes(Body ?? string.Empty);
                ctx.Response.StatusCode = Status;
                if (ContentType != null) ctx.Response.ContentType = ContentType;
                if (AuthenticateHeader != null) ctx.Response.AddHeader("WWW-Authenticate", AuthenticateHeader);
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>Posts to the listener as the client does and returns the WebException the answer raises.</summary>
        public WebException Call(string url = null)
        {
            return Assert.Throws<WebException>(() =>
            {
                var request = (HttpWebRequest)WebRequest.Create(url ?? Url);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.KeepAlive = false;
                request.Timeout = 10000;
                byte[] content = Encoding.UTF8.GetBytes("{}");
                request.ContentLength = content.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(content, 0, content.Length);
                }
                request.GetResponse().Dispose();
            });
        }

        public void Dispose()
        {
            m_Listener.Stop();
            m_Listener.Close();
            NLog.LogManager.Shutdown();
            try { Directory.Delete(m_LogFolder, true); } catch (IOException) { }
        }
    }
}
