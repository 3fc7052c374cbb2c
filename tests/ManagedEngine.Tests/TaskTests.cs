using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ServerInterop;
using ManagedEngine.Tasks;
using Newtonsoft.Json.Linq;
using WELSAVO.Interfaces;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// One run of each polling task against stubs/Server, with Alice signed in; the result is
    /// looked for on the server or in the database.
    /// </summary>
    [Collection("signed in")]
    public class TaskTests
    {
        private readonly SignedInEngine m_Engine;

        public TaskTests(SignedInEngine engine)
        {
            m_Engine = engine;
        }

        private JObject[] Actions(string kind) { return m_Engine.Server.Actions(kind); }

        [Fact]
        public void TrackingReport_SendsTheStoredEvents_AndDeletesThem()
        {
            int sent = Actions("logAction").Length;
            using (var dal = m_Engine.Dal())
            {
                dal.DocumentTrackingReports.InsertReport(SignedInEngine.AgreementDoc, SignedInEngine.Alice, m_Engine.Server.Url, (int)LogActionType.PRINT, DateTime.Now, null, null);
            }

            SignedInEngine.Run(new TrackingReportTask());

            JObject[] actions = Actions("logAction");
            Assert.Equal(sent + 1, actions.Length);
            Assert.Equal(SignedInEngine.AgreementDoc, (string)actions.Last()["guid"]);
            using (var dal = m_Engine.Dal())
            {
                Assert.Equal(0, dal.DocumentTrackingReports.GetAllTrackingReports().Rows.Count);
            }
        }

        [Fact]
        public void DailyReport_PostsTheEngineVersionAndHost_ToTheServerLog()
        {
            int logged = Actions("deviceLog").Length;

            SignedInEngine.Run(new DailyReportTask());

            JObject[] logs = Actions("deviceLog");
            Assert.Equal(logged + 1, logs.Length);
            Assert.Contains("version: 5.1.0.0, user: " + SignedInEngine.Alice, logs.Last().ToString());
        }

        [Fact]
        public void CheckUsersKeys_RegistersTheUsersKeyPair()
        {
            // As in the engine: its start starts the task's timer; Alice's sign-in then starts the
            // sync servers (here that start ends at the tray's error events, which the recording
            // tray lacks, with the hosts open) and asks for her image types; the task's next run
            // checks her keys. Under Mono the servers' pipe listeners hold thread-pool threads,
            // so that run and its request wait for one.
            string host = new Uri(m_Engine.Server.Url).Authority;
            var task = new CheckUsersKeysTask();
            task.Start();
            try
            {
                try { WCFServer.Instance.StartServer(false); } catch (InvalidCastException) { }
                m_Engine.Session.GetImageTypes();

                EngineRun.WaitFor(() => { using (var dal = m_Engine.Dal()) { DataRow row = dal.Keys.GetKeySet(SignedInEngine.Alice, host); return row != null && !(row["pvtk"] is DBNull); } }, 60);
            }
            finally
            {
                task.Stop();
                WCFServer.Instance.CloseServer();
                // Mono's named-pipe listener ignores Close: each host's pending accept ends only when a
                // client connects (left running, its pool threads are aborted at exit, and Mono at times
                // crashes there).
                foreach (string pipe in new[] { "DalmeDexUpload", "DalmeDexDownload", "SyncServer" })
                {
                    try { using (var client = new System.IO.Pipes.NamedPipeClientStream(".", @"{C386F1CC-3CFA-4246-8689-78411F517E86}\" + pipe)) client.Connect(1000); } catch (Exception) { }
                }
            }

            JObject alice = m_Engine.Server.State()["users"].Cast<JObject>().Single(u => (string)u["Email"] == SignedInEngine.Alice);
            Assert.False(string.IsNullOrEmpty((string)alice["PublicKey"]));
            using (var dal = m_Engine.Dal())
            {
                DataRow keys = dal.Keys.GetKeySet(SignedInEngine.Alice, host);
                Assert.Equal((string)alice["PublicKey"], (string)keys["pk"]);
                Assert.False(keys["pvtk"] is DBNull);
            }
        }

        [Fact]
        public void LicenseManagement_DeletesTheLicenceOfARevokedDocument()
        {
            using (var dal = m_Engine.Dal())
            {
                dal.Licenses.LicenseUpdate(SignedInEngine.Alice, SignedInEngine.RevokedDoc, "1", "<XrML/>", "", m_Engine.Server.Url);
                Assert.True(dal.Licenses.LicenseExists(SignedInEngine.Alice, SignedInEngine.RevokedDoc, null));
            }

            SignedInEngine.Run(new LicenseManagementTask());

            using (var dal = m_Engine.Dal())
            {
                Assert.False(dal.Licenses.LicenseExists(SignedInEngine.Alice, SignedInEngine.RevokedDoc, null));
                Assert.NotNull(dal.Registrations.GetLastCheckedDate(m_Engine.Server.Url, SignedInEngine.Alice));
            }
        }

        [Fact]
        public void UserUpdate_AfterARestart_SignsTheUserInAgainWithTheDevice()
        {
            string url = m_Engine.Server.Url;
            // A restart leaves no session; the device id is in the shared object that the server's
            // sign-in page leaves in Flash's store (Alice's device on stubs/Server).
            Sessions.Instance.Remove(url, SignedInEngine.Alice);
            string site = Path.Combine(m_Engine.Folder, "config", "Macromedia", "Flash Player", "#SharedObjects", "ABCD1234");
            string sol = Path.Combine(site, url.Substring("http://".Length), "assets", "swf", "login.swf");
            Directory.CreateDirectory(sol);
            File.WriteAllBytes(Path.Combine(sol, "userData.sol"), System.Text.Encoding.GetEncoding(28591).GetBytes(
                "\0\u00bf\0\0\0\u004aTCSO\0\u0004\0\0\0\0\0\buserData\0\0\0\u0003\u0015deviceUUID\u0006Idev-alice-1\0"));
            try
            {
                using (var dal = m_Engine.Dal())
                {
                    Sessions.Instance.UpdateAllUsers(true, false, dal, true);

                    Assert.Equal("dev-alice-1", dal.Servers.GetClientId(url));
                }
            }
            finally
            {
                Directory.Delete(site, true);
            }

            WELSAVO.SrvCalls.Logic.ApiSession session;
            Sessions.Instance.GetSession(SignedInEngine.Alice, url, out session);
            Assert.NotNull(session);
            Assert.Equal(1u, Sessions.Instance.CountOpenSessions(url));
            JObject token = m_Engine.Server.State()["tokens"].Cast<JObject>().Single(t => (string)t["Value"] == session.SID);
            Assert.Equal("dev-alice-1", (string)token["DeviceId"]);
        }

        [Fact]
        public void CheckVersionUpdate_DownloadsTheNewerSetup_AndAsksTheUser()
        {
            m_Engine.TrayCalls.Clear();

            SignedInEngine.Run(new CheckVersionUpdateTask());

            object[] ask = m_Engine.TrayCalls.Single(c => (string)c[0] == "AskUserToUpgradeVersion");
            Assert.Equal("setup of version 99.1", File.ReadAllText((string)ask[2]));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SyncCleanup_DeletesStalePartialDownloads_OnlyWhenInstalledWithDLTMP(bool on)
        {
            string room = Path.Combine(m_Engine.SyncFolder, "Projects");
            Directory.CreateDirectory(room);
            string stale = Path.Combine(room, "old.docx.tbd"), fresh = Path.Combine(room, "new.docx.tbd");
            File.WriteAllText(stale, "part");
            File.WriteAllText(fresh, "part");
            File.SetLastAccessTime(stale, DateTime.Now.AddHours(-2));
            // The engine as it runs: its own .config (a copy, since DLTMP rewrites it) in a domain of its own.
            string bin = Path.GetDirectoryName(typeof(TaskTests).Assembly.Location), config = Path.Combine(m_Engine.Folder, "SollaNo.exe.config");
            File.Copy(Path.Combine(bin, "SollaNo.exe.config"), config, true);
            AppDomain engine = AppDomain.CreateDomain("engine", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
            try
            {
                engine.SetData("installprops", on ? "DLTMP=1;BALLOONCYCLE=7" : "");
                engine.SetData("syncroot", m_Engine.SyncFolder);
                engine.DoCallBack(InstallAndCleanUp);
                Assert.Equal(on ? new[] { 10000, 420000 } : new[] { 5000, 3600000 }, (int[])engine.GetData("intervals"));
            }
            finally
            {
                AppDomain.Unload(engine);
            }

            Assert.Equal(!on, File.Exists(stale));
            Assert.True(File.Exists(fresh));
            Directory.Delete(room, true);
        }

        private static void InstallAndCleanUp()
        {
            Sessions.Instance.InstallProperties = GarriRex.SysFolders.ParsePropertiesDictionary((string)AppDomain.CurrentDomain.GetData("installprops"));
            Sessions.Instance.ApplyBalloonCycleInstallProperty();
            typeof(Logic.ServiceModel).GetMethod("ApplyDownloadTmpInstallProperty", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Logic.ServiceModel.Instance, null);
            // The sync monitor's wait and the tray's balloon cycle as the engine then reads them.
            var ui = (System.Configuration.ApplicationSettingsBase)typeof(DalmeDex.UI.Dialogs.SystemTrayIconForm).Assembly.GetType("DalmeDex.UI.Settings").GetProperty("Default").GetValue(null);
            AppDomain.CurrentDomain.SetData("intervals", new[] { Settings.Default.ChangedSafetyIntervalMS, (int)ui["SilentSignInBalloonTimerInterval"] });
            // The sync root as WCFServer.Init takes it from the sync user at the engine's start.
            typeof(WCFServer).GetField("m_SyncRootPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(WCFServer.Instance, AppDomain.CurrentDomain.GetData("syncroot"));
            SignedInEngine.Run(new SyncCleanupTask());
        }

        [Fact]
        public void ManualUploads_QueuesPendingFiles_AndMailsACompletedBatchOnce()
        {
            string queued = Path.Combine(m_Engine.Folder, "report.docx"), done = Path.Combine(m_Engine.Folder, "agreement.docx");
            File.WriteAllText(queued, "report");
            string queuedBatch = Guid.NewGuid().ToString(), doneBatch = Guid.NewGuid().ToString();
            using (var dal = m_Engine.Dal())
            {
                dal.ManualUploads.InsertUpload(queued, 1, null, false, queuedBatch);
                dal.ManualUploads.InsertUpload(done, 1, null, true, doneBatch);
                dal.ManualUploads.SetCompletedState(done, doneBatch, SignedInEngine.AgreementDoc);
            }
            int mails = Actions("mail").Length;

            SignedInEngine.Run(new ManageManualUploadsTask());

            JObject[] sent = Actions("mail");
            Assert.Equal(mails + 1, sent.Length);
            Assert.Contains(SignedInEngine.AgreementDoc, sent.Last().ToString());
            using (var dal = m_Engine.Dal())
            {
                Assert.Equal(0, dal.ManualUploads.GetUploadsByBatch(doneBatch).Rows.Count);
                Assert.Equal(1L, (long)dal.ManualUploads.GetUploadsByBatch(queuedBatch).Rows[0]["state"]);
                dal.ManualUploads.DeleteUpload(queued, queuedBatch);
            }
        }
    }
}
