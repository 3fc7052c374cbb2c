using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Dialogs;
using Microsoft.Win32;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;

namespace SyncContextMenuExtension.Example
{
    /// <summary>
    /// The sync engine (012) started in this process as the engine program starts it, against
    /// stubs/Server on a free 127.0.0.1 port: application data and the user profile (with the
    /// sync folder) in a temp folder, the tray form on its own UI thread, Alice signed in and made
    /// the sync user, WCFServer started, and the workspace "Projects" synced. Dispose stops the
    /// engine and the server and removes the temp folder and the registry keys the run created.
    /// </summary>
    public sealed class SyncedEngine : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!";
        private static readonly string[] UserKeys = { @"Software\DalmeDex", @"Software\DalmeDex\Sync Roots", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}" };

        private Process m_Server;
        private List<string> m_NewKeys = new List<string>();
        private SystemTrayIconForm m_Tray;

        public string Folder { get; private set; }
        public string Url { get; private set; }
        /// <summary>The synced workspace's folder.</summary>
        public string Projects { get; private set; }

        public SyncedEngine()
        {
            try
            {
                Start();
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        private void Start()
        {
            Folder = Path.Combine(Path.GetTempPath(), "scme-engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "profile"));
            m_NewKeys = UserKeys.Where(k => { using (RegistryKey key = Registry.CurrentUser.OpenSubKey(k)) return key == null; }).ToList();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            typeof(Sessions).GetField("m_userProfileFolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Sessions.Instance, Path.Combine(Folder, "profile"));
            var settings = DalmeDex.Engine.ContentModule.Settings.Default;
            settings["AutoSyncIntervalInSeconds"] = 1;
            settings["DownloadSkipCycles"] = 1;
            settings["ResyncEnabled"] = false;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            string dir = Path.GetDirectoryName(typeof(SyncedEngine).Assembly.Location);
            while (dir != null && !File.Exists(Path.Combine(dir, "stubs", "Server", "Server.csproj"))) dir = Path.GetDirectoryName(dir);
            string server = Path.Combine(dir, "stubs", "Server");
            m_Server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --seed \"{2}\"",
                Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), port, Path.Combine(server, "seed.json")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Server.OutputDataReceived += (s, e) => { };
            m_Server.ErrorDataReceived += (s, e) => { };
            m_Server.BeginOutputReadLine();
            m_Server.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { using (var client = new WebClient()) client.DownloadString(Url + "/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }

            Directory.CreateDirectory(Sessions.Instance.UserDataPath);
            using (DAL dal = new DAL(Path.Combine(Sessions.Instance.UserDataPath, "usersdata.db")))
            {
                dal.RunInitScripts(Url, Url);
                dal.Settings.SetSysParam("EmailServer", Url);
                dal.Settings.SetSysParam("PrimaryServer", Url);
            }
            Sessions.Instance.Init("usersdata.db");

            // The tray form runs its own message loop, as in the engine.
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() => { m_Tray = new SystemTrayIconForm(false, false, true); ready.Set(); Application.Run(m_Tray); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            Sessions.Instance.SystemTrayIconForm = m_Tray;

            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                if (Sessions.Instance.StartSessionWithPassword(Alice, Url, AlicePassword, dal, out ApiSession _) != LoginResult.Success)
                    throw new InvalidOperationException("Alice's sign-in failed");
            }
            if (GarriRex.SyncRoots.SyncInitialized()) SyncUtils.Instance.RemoveSyncRoot();
            if (!SyncUtils.Instance.SetActiveSyncUserEx(Alice, Url, null)) throw new InvalidOperationException("no sync user");

            // The engine's start, then the workspace chosen as the room selection does.
            WCFServer.Instance.Init();
            DownloadManager.Instance.Init();
            DownloadManager.Instance.CreateFolderAndShortcuts();
            WCFServer.Instance.StartServer(false);
            IVDR room = Sessions.Instance.GetSyncUserSession().ListAvailableVDRs(null).First(r => r.Name == "Projects");
            DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR> { room }, new List<IVDR>(), false, false, false);
            Projects = Path.Combine(WCFServer.Instance.SyncRootPath, "Projects");
            string agreement = Path.Combine(Projects, "Contracts", "agreement.txt");
            var watch = Stopwatch.StartNew();
            while (!File.Exists(agreement) || SyncId.CreateFromFile(agreement) == null)
            {
                if (watch.ElapsedMilliseconds > 60000) throw new TimeoutException("Projects was not synced");
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            if (WCFServer.Instance.Started)
            {
                try { WCFServer.Instance.CloseServer(); } catch (Exception) { }
                // Mono's named-pipe listener ignores Close: each host's pending accept ends only when a
                // client connects (left running, its pool threads are aborted at exit, and Mono at times
                // crashes there).
                foreach (string pipe in new[] { "DalmeDexUpload", "DalmeDexDownload", "SyncServer" })
                {
                    try { using (var client = new System.IO.Pipes.NamedPipeClientStream(".", @"{C386F1CC-3CFA-4246-8689-78411F517E86}\" + pipe)) client.Connect(1000); } catch (Exception) { }
                }
            }
            try { Sessions.Instance.LogoffAllUsers(); } catch (Exception) { }
            try { m_Tray?.Invoke(new MethodInvoker(m_Tray.Close)); } catch (Exception) { }
            try { m_Server?.Kill(); } catch (InvalidOperationException) { }
            m_Server?.Dispose();
            foreach (string key in m_NewKeys) Registry.CurrentUser.DeleteSubKeyTree(key, false);
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            for (int i = 0; i < 5 && Directory.Exists(Folder); i++)
            {
                try { Directory.Delete(Folder, true); } catch (IOException) { Thread.Sleep(200); }
            }
        }
    }
}
