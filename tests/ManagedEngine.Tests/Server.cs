using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// stubs/Server on a free 127.0.0.1 port, started once for the test assembly and killed at
    /// the end; Repo is the repository's root (found upwards from the test assembly).
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_Seed;
        public readonly string Url;
        public static readonly string Repo = FindRepo();

        public Server() : this(null)
        {
        }

        /// <summary>files: extra files the server hands out (path -> text, "{url}" standing for its address), added to its seed.</summary>
        internal Server(JObject files)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            string server = Path.Combine(Repo, "stubs", "Server");
            string seed = Path.Combine(server, "seed.json");
            if (files != null)
            {
                JObject json = JObject.Parse(File.ReadAllText(seed));
                json["files"] = JObject.Parse(files.ToString().Replace("{url}", Url));
                m_Seed = seed = Path.Combine(Path.GetTempPath(), "engine-seed-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(seed, json.ToString());
            }
            m_Process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --seed \"{2}\"",
                Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), port, seed))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Process.OutputDataReceived += (s, e) => { };
            m_Process.ErrorDataReceived += (s, e) => { };
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { State(); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }
        }

        private static string FindRepo()
        {
            string dir = Path.GetDirectoryName(typeof(Server).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "BackEnd.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public JObject State()
        {
            using (var client = new WebClient()) return JObject.Parse(client.DownloadString(Url + "/_stub/state"));
        }

        /// <summary>The actions the server has recorded (logDevice, logs/add, ...) of one kind.</summary>
        public JObject[] Actions(string kind)
        {
            return State()["actions"].Cast<JObject>().Where(a => (string)a["kind"] == kind).ToArray();
        }

        public void Dispose()
        {
            try { m_Process.Kill(); } catch (InvalidOperationException) { }
            m_Process.Dispose();
            if (m_Seed != null) File.Delete(m_Seed);
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<Server> { }
}
