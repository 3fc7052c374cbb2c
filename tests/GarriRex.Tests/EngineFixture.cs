using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using Xunit;

namespace GarriRex.Tests
{
    /// <summary>
    /// The engine as its start sets it up: stubs/Server on a free 127.0.0.1 port (with its seed
    /// file plus a version manifest), application data in a temp folder, the local database
    /// created by SQLiteDal with EmailServer/PrimaryServer pointing at the stub,
    /// Sessions.Instance.Init, and a recording tray. Registry keys the tests write that were not
    /// there before are removed on Dispose.
    /// </summary>
    public sealed class EngineFixture : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!";
        public const string AgreementDoc = "11111111-1111-1111-1111-111111111111";
        public const string TimeKey = @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}";

        private static readonly string[] UserKeys =
        {
            @"Software\DalmeDex", @"Software\DalmeDex\OutlookPlugIn", @"Software\DalmeDex\Sync Roots", @"Software\DalmeDex\Wisp",
            @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}",
            @"Software\Classes\DalmeDex.PDFLauncher", @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf",
        };

        private readonly Process m_Server;
        private readonly List<string> m_NewKeys = new List<string>();

        public string Folder { get; }
        public string Url { get; }
        public TrayRecorder Tray { get; } = new TrayRecorder();

        public EngineFixture()
        {
            // For each key the tests write, the topmost part that is not there yet goes on Dispose.
            foreach (string key in UserKeys)
            {
                string[] parts = key.Split('\\');
                for (int i = 1; i <= parts.Length; i++)
                {
                    string path = string.Join("\\", parts, 0, i);
                    using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(path))
                    {
                        if (existing == null)
                        {
                            if (!m_NewKeys.Contains(path)) m_NewKeys.Add(path);
                            break;
                        }
                    }
                }
            }

            Folder = Path.Combine(Path.GetTempPath(), "garrirex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "profile"));
            // Mono reads the application data folder from XDG_CONFIG_HOME on each call; the
            // profile folder it caches at start, so Sessions is given the temp one.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            typeof(Sessions).GetField("m_userProfileFolder", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(Sessions.Instance, Path.Combine(Folder, "profile"));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;

            string repo = FindRepo(Path.GetDirectoryName(typeof(EngineFixture).Assembly.Location)) ?? FindRepo(Environment.CurrentDirectory);
            string serverDir = Path.Combine(repo, "stubs", "Server");
            JObject seed = JObject.Parse(File.ReadAllText(Path.Combine(serverDir, "seed.json")));
            seed["files"] = new JObject
            {
                ["download/VersionManifest.xml"] =
                    "<VersionManifest><SoftwareName>DalmeDex</SoftwareName><LatestVersion>99.1.0.0</LatestVersion>" +
                    "<SetupFileURL>" + Url + "/download/DalmeDexSetup.exe</SetupFileURL><PublishedDate>1/1/2020</PublishedDate>" +
                    "<FullUIUpgradeStartDate>1/1/2020</FullUIUpgradeStartDate><SetupParams></SetupParams></VersionManifest>",
                ["download/DalmeDexSetup.exe"] = "setup of version 99.1",
            };
            string seedPath = Path.Combine(Folder, "seed.json");
            File.WriteAllText(seedPath, seed.ToString());

            m_Server = Process.Start(new ProcessStartInfo("mono",
                string.Format("\"{0}\" --port {1} --seed \"{2}\"", Path.Combine(serverDir, "bin", "Debug", "net48", "Server.exe"), port, seedPath))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Server.OutputDataReceived += (s, e) => { };
            m_Server.ErrorDataReceived += (s, e) => { };
            m_Server.BeginOutputReadLine();
            m_Server.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { Get("/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }

            Directory.CreateDirectory(Sessions.Instance.UserDataPath);
            using (DAL dal = new DAL(Path.Combine(Sessions.Instance.UserDataPath, "usersdata.db")))
            {
                dal.RunInitScripts(Url, Url);
                dal.Settings.SetSysParam("EmailServer", Url);
                dal.Settings.SetSysParam("PrimaryServer", Url);
                dal.Settings.SetSysParam("VersionManifestURL", "/download/VersionManifest.xml");
            }
            Sessions.Instance.Init("usersdata.db");
            Sessions.Instance.SystemTrayIconForm = Tray.Proxy;
        }

        public DAL Dal()
        {
            return new DAL(Sessions.Instance.DatabasePath);
        }

        public string Get(string path)
        {
            using (var client = new WebClient()) return client.DownloadString(Url + path);
        }

        /// <summary>What the stub stores (GET /_stub/state).</summary>
        public JObject State()
        {
            return JObject.Parse(Get("/_stub/state"));
        }

        private static string FindRepo(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
            {
                if (File.Exists(Path.Combine(dir, "stubs", "Server", "Server.csproj"))) return dir;
            }
            return null;
        }

        public void Dispose()
        {
            Sessions.Instance.LogoffAllUsers();
            try { m_Server.Kill(); } catch (InvalidOperationException) { }
            m_Server.Dispose();
            foreach (string key in m_NewKeys)
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            for (int i = 0; i < 5 && Directory.Exists(Folder); i++)
            {
                try { Directory.Delete(Folder, true); } catch (IOException) { Thread.Sleep(200); }
            }
        }
    }

    /// <summary>
    /// The tray of the engine (ISystemTrayIconForm) as a proxy that records the names of the
    /// members called and answers with default values.
    /// </summary>
    public sealed class TrayRecorder : RealProxy
    {
        private readonly List<string> m_Calls = new List<string>();

        public TrayRecorder() : base(typeof(ISystemTrayIconForm))
        {
            Proxy = (ISystemTrayIconForm)GetTransparentProxy();
        }

        public ISystemTrayIconForm Proxy { get; }

        public List<string> Calls
        {
            get { lock (m_Calls) return new List<string>(m_Calls); }
        }

        public void Clear()
        {
            lock (m_Calls) m_Calls.Clear();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            lock (m_Calls) m_Calls.Add(call.MethodName);
            Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object value = returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<EngineFixture> { }
}
