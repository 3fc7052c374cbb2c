using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace WELSAVOSrvCalls.Tests
{
    /// <summary>
    /// Starts stubs/Server (mono Server.exe --port P --seed seed.json) on a free 127.0.0.1 port for
    /// the test collection, and stops it afterwards.
    /// </summary>
    public sealed class StubServer : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!", AliceDevice = "dev-alice-1";
        /// <summary>Seed documents of room "Projects": agreement.txt in Contracts, q1.txt in Reports.</summary>
        public const string AgreementDoc = "11111111-1111-1111-1111-111111111111", Q1Doc = "22222222-2222-2222-2222-222222222222";

        private readonly Process m_Process;
        public string Url { get; }
        public int ProjectsRoom { get; private set; }

        public StubServer()
        {
            string repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory) ?? FindRepo(Environment.CurrentDirectory);
            string server = Path.Combine(repo, "stubs", "Server");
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
                try { Get("/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }
        }

        private static string FindRepo(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
            {
                if (File.Exists(Path.Combine(dir, "stubs", "Server", "Server.csproj"))) return dir;
            }
            return null;
        }

        /// <summary>A new session signed in with a password, Alice's unless another user is given.</summary>
        public ApiSession SignIn(string email = Alice, string password = AlicePassword)
        {
            var session = new ApiSession(Url);
            Assert.Equal(LoginResult.OK, session.StartSessionWithPassword(email, password));
            if (ProjectsRoom == 0) ProjectsRoom = session.ListAvailableVDRs().Single(r => r.Name == "Projects").Id;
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

        /// <summary>The HTTP status of a GET sent with the given bearer token.</summary>
        public int StatusWithToken(string path, string token)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.Headers.Add("Authorization", "Bearer " + token);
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
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StubServer> { }
}
