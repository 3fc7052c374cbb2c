using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WELSAVOHTTPJSON.Tests
{
    /// <summary>
    /// A minimal server on 127.0.0.1 (free port) for the tests: records every request and answers
    /// each with what Answer returns for it.
    /// </summary>
    internal sealed class TestServer : IDisposable
    {
        internal sealed class Request
        {
            public string Method;
            public string Path;
            public NameValueCollection Headers;
            public byte[] Body;
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        internal sealed class Reply
        {
            public int Status = 200;
            public string ContentType = "application/json";
            public string Body = "{}";
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Thread m_Thread;
        public readonly List<Request> Requests = new List<Request>();
        public Func<Request, Reply> Answer = r => new Reply();
        /// <summary>
        /// The answer to the client's connection test (GET .../systemProperties).
        /// </summary>
        public Func<Request, Reply> SystemPropertiesAnswer = r => new Reply();
        public string Url { get; private set; }

        public TestServer()
        {
            Url = "http://127.0.0.1:" + FreePort();
            m_Listener.Prefixes.Add(Url + "/");
            m_Listener.Start();
            m_Thread = new Thread(Serve) { IsBackground = true };
            m_Thread.Start();
        }

        /// <summary>
        /// Requests other than the client's own connection test.
        /// </summary>
        public List<Request> ApiRequests
        {
            get { lock (Requests) return Requests.FindAll(r => !r.Path.EndsWith("/systemProperties")); }
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); }
                catch { return; }

                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                var request = new Request
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Headers = new NameValueCollection(context.Request.Headers),
                    Body = body.ToArray()
                };
                lock (Requests) Requests.Add(request);

                Reply reply = request.Path.EndsWith("/systemProperties") ? SystemPropertiesAnswer(request) : Answer(request);
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                foreach (var header in reply.Headers)
                    context.Response.AddHeader(header.Key, header.Value);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The parts of a multipart/form-data body by name: (headers, content bytes).
        /// </summary>
        internal static Dictionary<string, KeyValuePair<string, byte[]>> MultipartParts(Request request)
        {
            string contentType = request.Headers["Content-Type"];
            string boundary = contentType.Substring(contentType.IndexOf("boundary=") + "boundary=".Length);
            // Latin-1 maps every byte to one char, so the byte content survives the split.
            Encoding latin1 = Encoding.GetEncoding(28591);
            string body = latin1.GetString(request.Body);
            var parts = new Dictionary<string, KeyValuePair<string, byte[]>>();
            foreach (string piece in body.Split(new[] { "\r\n--" + boundary }, StringSplitOptions.None))
            {
                if (!piece.StartsWith("\r\n"))
                    continue; // before the first boundary, or the closing "--"
                int headerEnd = piece.IndexOf("\r\n\r\n");
                string headers = piece.Substring(2, headerEnd - 2);
                int nameStart = headers.IndexOf("name=\"") + 6;
                string name = headers.Substring(nameStart, headers.IndexOf('"', nameStart) - nameStart);
                parts[name] = new KeyValuePair<string, byte[]>(headers, latin1.GetBytes(piece.Substring(headerEnd + 4)));
            }
            return parts;
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
