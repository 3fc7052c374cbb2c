using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GallaVia.Workspaces;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GallaViaWorkspaces.Tests
{
    /// <summary>
    /// Starts stubs/Server (mono Server.exe --port P --seed seed.json) on a free 127.0.0.1 port for
    /// the test collection, and stops it afterwards.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!";

        private readonly Process m_Process;
        public string Url { get; }
        public string TempDir { get; } = Path.Combine(Path.GetTempPath(), "gallavia-tests-" + Guid.NewGuid().ToString("N"));

        public StubServer()
        {
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(TempDir, "logs"));
            Directory.CreateDirectory(TempDir);
            string server = Path.Combine(FindRepo(AppDomain.CurrentDomain.BaseDirectory) ?? FindRepo(Environment.CurrentDirectory), "stubs", "Server");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;

            m_Process = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}\" --port {1} --seed \"{2}\"", Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), port, Path.Combine(server, "seed.json")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Process.OutputDataReceived += (s, e) => { };
            m_Process.ErrorDataReceived += (s, e) => { };
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();

            for (int i = 0; ; i++)
            {
                try { Get("/api/3.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }
        }

        private static string FindRepo(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
                if (File.Exists(Path.Combine(dir, "stubs", "Server", "Server.csproj"))) return dir;
            return null;
        }

        /// <summary>A new session signed in as Alice with her password.</summary>
        public ApiSession SignIn()
        {
            var session = new ApiSession(Url);
            Assert.Equal(LoginResult.Success, session.StartSessionWithPassword(Alice, AlicePassword));
            return session;
        }

        public string Get(string path)
        {
            using (var client = new WebClient()) return client.DownloadString(Url + path);
        }

        public string Post(string path)
        {
            using (var client = new WebClient()) return client.UploadString(Url + path, "{}");
        }

        /// <summary>The HTTP status of a GET sent with the given session token.</summary>
        public int StatusWithToken(string path, string token)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.Headers.Add("x-wdox-ssid", token);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse()) return (int)response.StatusCode;
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var response = (HttpWebResponse)e.Response) return (int)response.StatusCode;
            }
        }

        /// <summary>What the stub stores (GET /_stub/state).</summary>
        public JObject State() { return JObject.Parse(Get("/_stub/state")); }

        public void Dispose()
        {
            try { m_Process.Kill(); } catch (InvalidOperationException) { }
            m_Process.Dispose();
            try { Directory.Delete(TempDir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StubServer> { }
}
