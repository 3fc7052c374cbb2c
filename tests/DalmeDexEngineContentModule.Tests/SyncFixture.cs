using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace DalmeDexEngineContentModule.Tests
{
    /// <summary>
    /// The sync engine as the program starts it, against stubs/Server on a free 127.0.0.1 port:
    /// application data and the user profile (with the sync folder) in a temp folder, the tray
    /// form on its own UI thread, Alice signed in and made the sync user, then the engine's start
    /// (CreateFolderAndShortcuts, WCFServer.StartServer) with short sync intervals. Registry keys
    /// the run creates are removed on Dispose.
    /// </summary>
    public sealed class SyncFixture : IDisposable
    {
        public const string Alice = "alice@example.com", AlicePassword = "Passw0rd!";

        private static readonly string[] UserKeys =
        {
            @"Software\DalmeDex", @"Software\DalmeDex\Sync Roots", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}",
        };

        private readonly Process m_Server;
        private readonly List<string> m_NewKeys = new List<string>();
        private readonly Thread m_UiThread;

        public string Folder { get; }
        public string Url { get; }
        public SystemTrayIconForm Tray { get; private set; }
        public ApiSession Session { get; }

        public SyncFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "engine012-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "profile"));

            foreach (string key in UserKeys)
            {
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(key))
                {
                    if (existing == null && !m_NewKeys.Any(k => key.StartsWith(k + "\\")))
                    {
                        m_NewKeys.Add(key);
                    }
                }
            }

            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            typeof(Sessions).GetField("m_userProfileFolder", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(Sessions.Instance, Path.Combine(Folder, "profile"));

            // Short cycles, so the jobs finish within seconds.
            var settings = DalmeDex.Engine.ContentModule.Settings.Default;
            settings["AutoSyncIntervalInSeconds"] = 1;
            settings["DownloadSkipCycles"] = 1;
            settings["ChangedSafetyIntervalMS"] = 300;
            settings["RenamedSafetyIntervalMS"] = 300;
            settings["DeleteSafetyIntervalMS"] = 300;
            settings["FoderCreatedSafetyIntervalMS"] = 300;
            settings["LastDeleteIntervalMS"] = 300;
            settings["WatcherTimerIntervalMS"] = 200;
            settings["ResyncEnabled"] = false;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;

            // The stub's seed plus a workspace where Alice may only view.
            string repo = FindRepo(Path.GetDirectoryName(typeof(SyncFixture).Assembly.Location)) ?? FindRepo(Environment.CurrentDirectory);
            string serverDir = Path.Combine(repo, "stubs", "Server");
            JObject seed = JObject.Parse(File.ReadAllText(Path.Combine(serverDir, "seed.json")));
            ((JArray)seed["rooms"]).Add(JObject.Parse(@"{ ""name"": ""Readonly"", ""creator"": ""bob@example.com"",
                ""members"": { ""bob@example.com"": ""ADMIN"", ""alice@example.com"": ""VIEWER"" }, ""folders"": [],
                ""documents"": [ { ""guid"": ""88888888-8888-8888-8888-888888888888"", ""folder"": """", ""name"": ""rules.txt"", ""text"": ""House rules."", ""owner"": ""bob@example.com"" } ] }"));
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
            }
            Sessions.Instance.Init("usersdata.db");

            // The tray form runs its own message loop, as in the engine.
            var ready = new ManualResetEvent(false);
            m_UiThread = new Thread(() =>
            {
                Tray = new SystemTrayIconForm(false, false, true);
                ready.Set();
                Application.Run(Tray);
            });
            m_UiThread.SetApartmentState(ApartmentState.STA);
            m_UiThread.IsBackground = true;
            m_UiThread.Start();
            ready.WaitOne();
            Sessions.Instance.SystemTrayIconForm = Tray;

            ApiSession session;
            using (DAL dal = Dal())
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, AlicePassword, dal, out session));
            }
            Session = session;
            // A sync user left registered by an earlier run would refuse this one.
            if (GarriRex.SyncRoots.SyncInitialized())
            {
                SyncUtils.Instance.RemoveSyncRoot();
            }
            Assert.True(SyncUtils.Instance.SetActiveSyncUserEx(Alice, Url, null));

            // The engine's start (016 ServiceModel, then 017 SyncUtils.StartSyncInternal).
            WCFServer.Instance.Init();
            DownloadManager.Instance.Init();
            DownloadManager.Instance.CreateFolderAndShortcuts();
            WCFServer.Instance.StartServer(false);
        }

        public string SyncRoot
        {
            get { return WCFServer.Instance.SyncRootPath; }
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

        /// <summary>The stub's live (not deleted) document of that name, or null.</summary>
        public JObject ServerDoc(string name)
        {
            return State()["documents"].Cast<JObject>().FirstOrDefault(d => (string)d["Name"] == name && !(bool)d["Deleted"]);
        }

        public string ServerText(JObject doc)
        {
            var data = doc["Versions"].Last["Data"];
            return Encoding.UTF8.GetString(Convert.FromBase64String((string)data));
        }

        /// <summary>The stub's folder of that name in the workspace, or null.</summary>
        public JObject ServerFolder(int roomId, string name)
        {
            return State()["folders"].Cast<JObject>().FirstOrDefault(f => (int)f["RoomId"] == roomId && (string)f["Name"] == name && !(bool)f["Deleted"]);
        }

        public IVDR Room(string name)
        {
            return Session.ListAvailableVDRs(null).First(r => r.Name == name);
        }

        /// <summary>
        /// Chooses the workspace to sync, as the room selection does, and waits for its folder.
        /// </summary>
        public string SyncRoom(string name)
        {
            IVDR room = Room(name);
            if (!SyncMonitorKnows(name))
            {
                DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR> { room }, new List<IVDR>(), false, false, false);
            }
            return Path.Combine(SyncRoot, name);
        }

        private static bool SyncMonitorKnows(string name)
        {
            return DownloadManager.Instance.GetMonitoredRoomNames().Contains(name);
        }

        /// <summary>
        /// A new version of a workspace document uploaded by another client (documents/create,
        /// upload, rooms/documents/submitVersion).
        /// </summary>
        public void UploadVersionFromElsewhere(string docGuid, int roomId, string text)
        {
            string ssid = (string)Post("/api/2.0/sessions/create", null, new JObject { ["email"] = Alice, ["password"] = AlicePassword, ["device"] = "" })["ssid"];
            var doc = (JObject)Post("/api/2.0/rooms/" + roomId + "/documents/" + docGuid, ssid, null, "GET");
            string content = (string)Post("/api/2.0/documents/create", ssid, new JObject())["Guid"];

            string boundary = "----b" + Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"data\"; filename=\"" + (string)doc["name"] + "\"\r\n");
            body.Append("Content-Type: application/octet-stream\r\n\r\n" + text + "\r\n--" + boundary + "--\r\n");
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Authorization] = "Bearer " + ssid;
                client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                client.UploadData(Url + "/api/2.0/documents/" + content + "/upload", Encoding.UTF8.GetBytes(body.ToString()));
            }
            Post("/api/2.0/documents/" + content + "/upload/completed", ssid, new JObject());
            Post("/api/2.0/rooms/documents/submitVersion", ssid, new JObject
            {
                ["roomId"] = roomId, ["contentGuid"] = content, ["docGuid"] = docGuid,
                ["versionGuid"] = (string)doc["documentCurrentVersion"]["currentVersionUuid"], ["deviceType"] = "PC_SRV",
            });
        }

        /// <summary>A workspace document deleted by another client (rooms/{id}/documents/delete).</summary>
        public void DeleteFromElsewhere(string docGuid, int roomId)
        {
            string ssid = (string)Post("/api/2.0/sessions/create", null, new JObject { ["email"] = Alice, ["password"] = AlicePassword, ["device"] = "" })["ssid"];
            Post("/api/2.0/rooms/" + roomId + "/documents/delete", ssid, new JObject { ["documentGuids"] = new JArray(docGuid) });
        }

        private JToken Post(string path, string ssid, JObject json, string method = "POST")
        {
            using (var client = new WebClient())
            {
                if (ssid != null) client.Headers[HttpRequestHeader.Authorization] = "Bearer " + ssid;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                string answer = method == "GET" ? client.DownloadString(Url + path) : client.UploadString(Url + path, json.ToString());
                return string.IsNullOrWhiteSpace(answer) ? new JObject() : JToken.Parse(answer);
            }
        }

        /// <summary>Waits (up to 60 s) until the condition holds, or fails the test.</summary>
        public static void WaitFor(Func<bool> condition, string what, int timeoutMs = 60000)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    if (condition()) return;
                }
                catch (Exception) when (watch.ElapsedMilliseconds < timeoutMs)
                {
                }
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting for " + what);
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// A change of a synced file, retried while the engine briefly holds the file (it probes a
        /// changed file for writers by opening it, as on Windows).
        /// </summary>
        public static void Touch(Action change)
        {
            for (int i = 0; ; i++)
            {
                try { change(); return; }
                catch (IOException) when (i < 50) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Waits until the engine has recorded the file as the server document and stamped it
        /// (the end of an upload or download), then lets the monitor see the stamp's own events.
        /// </summary>
        public void WaitSynced(string path)
        {
            WaitFor(() =>
            {
                string guid;
                using (DAL dal = Dal())
                {
                    var row = dal.SyncDocs.GetDocumentByPath(path);
                    guid = row == null ? null : (string)row["DOC_ID"];
                }
                SyncId id = SyncId.CreateFromFile(path);
                return guid != null && id != null && id.ServerId == guid;
            }, "the file " + Path.GetFileName(path) + " to be synced");
            Thread.Sleep(1000);
        }

        /// <summary>Closes the product message boxes still open on any thread.</summary>
        public static void CloseMessageBoxes()
        {
            foreach (var box in Application.OpenForms.OfType<WDMessageBoxForm>().ToList())
            {
                try { box.Invoke(new MethodInvoker(box.Close)); } catch (Exception) { }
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
            CloseMessageBoxes();
            try { Tray.Invoke(new MethodInvoker(Tray.Close)); } catch (Exception) { }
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

    [CollectionDefinition("sync")]
    public class SyncCollection : ICollectionFixture<SyncFixture> { }

    /// <summary>Runs a class's tests in the order of their names (sign-out last).</summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }
}
