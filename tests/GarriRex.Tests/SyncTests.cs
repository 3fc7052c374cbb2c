using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.RMS.LicenseCache;
using Microsoft.Win32;
using SQLiteDal;
using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace GarriRex.Tests
{
    /// <summary>The sync user and sync folder, and the time-tampering guard.</summary>
    [Collection("engine")]
    public class SyncTests
    {
        private readonly EngineFixture F;

        public SyncTests(EngineFixture fixture)
        {
            F = fixture;
        }

        [Fact]
        public void SyncUser_IsSetUpOnce_WithItsFolderAndPersonalWorkspace()
        {
            SyncUtils sync = SyncUtils.Instance;
            sync.RemoveSyncRoot();
            ApiSession session = SignInAlice();

            Assert.True(sync.SetActiveSyncUserEx(EngineFixture.Alice, null, null));

            Assert.Equal(EngineFixture.Alice, sync.GetActiveSyncUserEmail());
            Assert.Equal(Path.Combine(Sessions.Instance.UserProfileFolder, "DalmeDex"), sync.GetActiveSyncUserRootFolder());
            Assert.Equal(F.Url, SyncRoots.GetSyncUserServer());
            Assert.Equal(EngineFixture.Alice, SyncRoots.GetSyncUserEmailByServer(F.Url));
            Assert.Same(session, Sessions.Instance.GetSyncUserSession());
            Assert.False(sync.SetActiveSyncUserEx("bob@example.com", F.Url, null));

            sync.CreatePersonalWSIfRequired(session);
            Assert.Contains(F.State()["rooms"], r => (string)r["Name"] == "My DalmeDex" && (bool)r["Personal"]);

            sync.RemoveSyncRoot();
            Assert.Null(sync.GetActiveSyncUserEmail());
            Assert.False(SyncRoots.SyncInitialized());
        }

        [Fact]
        public void SyncFolder_IsArchivedOnSignOut_AndRestoredOnReturn()
        {
            SyncUtils sync = SyncUtils.Instance;
            sync.RemoveSyncRoot();
            SignInAlice();
            Assert.True(sync.SetActiveSyncUserEx(EngineFixture.Alice, null, null));
            string root = sync.GetActiveSyncUserRootFolder();
            Directory.CreateDirectory(Path.Combine(root, "Projects"));
            File.WriteAllText(Path.Combine(root, "Projects", "kept.txt"), "Kept.");

            Assert.True(sync.ArchiveSyncFolder());
            // Named after the server's host and port (no scheme) and the user: a valid folder name.
            string archive = Path.Combine(root + "Archive", "127.0.0.1_" + new Uri(F.Url).Port + "_" + EngineFixture.Alice);
            Assert.True(File.Exists(Path.Combine(archive, "Projects", "kept.txt")));
            Assert.False(Directory.Exists(root));
            Assert.True(sync.CheckSyncBackupFolderExists(EngineFixture.Alice));

            Assert.Equal(SyncUtils.RestoreSyncResult.Success, sync.RestoreSyncFolder(EngineFixture.Alice));
            Assert.Equal("Kept.", File.ReadAllText(Path.Combine(root, "Projects", "kept.txt")));
            Assert.False(Directory.Exists(archive));
            sync.RemoveSyncRoot();
        }

        [Fact]
        public void SyncFolder_IsArchived_AlsoWhileNoSyncUserIsActive()
        {
            SyncUtils sync = SyncUtils.Instance;
            sync.RemoveSyncRoot();
            SignInAlice();
            Assert.True(sync.SetActiveSyncUserEx(EngineFixture.Alice, null, null));
            string root = sync.GetActiveSyncUserRootFolder();
            Directory.CreateDirectory(Path.Combine(root, "Projects"));
            sync.ClearActiveSyncUser();

            Assert.True(sync.ArchiveSyncFolder());
            string archive = Path.Combine(root + "Archive", "127.0.0.1_" + new Uri(F.Url).Port + "_" + EngineFixture.Alice);
            Assert.True(Directory.Exists(Path.Combine(archive, "Projects")));

            Assert.Equal(SyncUtils.RestoreSyncResult.Success, sync.RestoreSyncFolder(EngineFixture.Alice));
            sync.RemoveSyncRoot();
        }

        [Fact]
        public void ConflictingName_IsNumberedOn_AndAnEmptyFileGetsAHash()
        {
            string folder = Path.Combine(F.Folder, "Projects (1)");
            Assert.Equal(Path.Combine(F.Folder, "Projects (2)"), Utils.FileSysUtils.EnumeratePath(folder));

            string empty = Path.Combine(F.Folder, "empty.txt");
            File.WriteAllBytes(empty, new byte[0]);
            Assert.NotEmpty(Utils.FileSysUtils.CalculateHashStr(empty));
        }

        [Theory]
        [InlineData("report.docx", 10, true)]
        [InlineData("~$report.docx", 10, false)]   // the global ignore list
        [InlineData("setup.exe", 10, false)]       // the workspace black list
        [InlineData("notes.txt", 10, false)]       // not on the white list
        [InlineData("report.docx", 2000, false)]   // above the size limit
        public void IsFileSupported_FollowsThePolicyAndTheGlobalIgnoreList(string name, int size, bool supported)
        {
            var policy = new SyncPolicyResponse
            {
                WhiteListExpressions = new List<string> { "*.docx", "*.exe" },
                BlackListExpressions = new List<string> { "*.exe" },
                MaxSize = 1000,
            };
            string path = Path.Combine(F.Folder, name);
            File.WriteAllBytes(path, new byte[size]);

            BaseException error;
            Assert.Equal(supported, SyncUtils.Instance.IsFileSupported(policy, path, out error));
            Assert.Equal(supported, error == null);
        }

        [Theory]
        [InlineData("the clock was put back since the last run")]
        [InlineData("the clock was put back while running")]
        public void ClockMovedBack_IsCaught_UsersAreSignedOffAndLicencesDeleted(string how)
        {
            TimeTamperingUtils guard = TimeTamperingUtils.Instance;
            ApiSession session = SignInAlice();
            Sessions.Instance.SaveAuthenticatedUser(EngineFixture.Alice, F.Url, null, null);
            using (DAL dal = F.Dal())
            {
                dal.Licenses.LicenseSave(EngineFixture.Alice, EngineFixture.AgreementDoc, "<XrML/>", "url", "1", F.Url);
            }
            CacheManager.Instance.SaveUseLicense(EngineFixture.Alice, F.Url, EngineFixture.AgreementDoc, new UseLicense("<XrML/>"));
            F.Tray.Clear();

            bool caught;
            if (how.EndsWith("last run"))
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EngineFixture.TimeKey + @"\ProgID"))
                {
                    key.SetValue(null, DateTime.Now.AddHours(3).ToFileTimeUtc().ToString());
                }
                caught = guard.DetectDowntimeTimeTampering();
            }
            else
            {
                // As if the UTC clock had read 3 hours more, against the monotonic one, when it was last checked.
                guard.GetTimerTicksDiff();
                FieldInfo diff = typeof(TimeTamperingUtils).GetField("m_TicksDifference", BindingFlags.Instance | BindingFlags.NonPublic);
                diff.SetValue(guard, (long)diff.GetValue(guard) + (long)TimeSpan.FromHours(3).TotalMilliseconds);
                caught = guard.DetectOfflineTimeTampering(EngineFixture.Alice);
            }

            try
            {
                Assert.True(caught);
                Assert.True(guard.TimeTamperingDetected);
                Assert.False(Sessions.Instance.ContainsKey(F.Url, EngineFixture.Alice));
                using (DAL dal = F.Dal())
                {
                    Assert.False(dal.Licenses.LicenseExists(EngineFixture.Alice, EngineFixture.AgreementDoc, "1"));
                    Assert.False(dal.Registrations.IsEmailRegistered(EngineFixture.Alice, F.Url, true));
                }
                Assert.Empty(CacheManager.Instance.GetCachedDocsIds(EngineFixture.Alice, F.Url, -1, -1));
                Assert.Equal(new[] { "WDShowError", "DisableSignIn", "SetToolTip", "EnableSignIn" }, F.Tray.Calls.Where(c => c != "LostSyncSession").ToArray());
                // While the clock is off, no sync user can be set up.
                Assert.False(SyncUtils.Instance.SetActiveSyncUserEx(EngineFixture.Alice, F.Url, null));
            }
            finally
            {
                guard.TimeTamperingDetected = false;
                guard.GetTimerTicksDiff();
                Registry.CurrentUser.DeleteSubKeyTree(EngineFixture.TimeKey, false);
            }
        }

        [Fact]
        public void SignIn_WithTheClockInStep_RecordsTheLastRunTime()
        {
            Registry.CurrentUser.DeleteSubKeyTree(EngineFixture.TimeKey, false);
            Sessions.Instance.Remove(F.Url, EngineFixture.Alice);

            SignInAlice();

            Assert.False(TimeTamperingUtils.Instance.TimeTamperingDetected);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(EngineFixture.TimeKey + @"\ProgID"))
            {
                DateTime lastRun = DateTime.FromFileTimeUtc(long.Parse((string)key.GetValue(null)));
                Assert.InRange(lastRun, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(1));
            }
            Assert.False(TimeTamperingUtils.Instance.DetectDowntimeTimeTampering());
        }

        [Fact]
        public void SyncServerConnection_LostAndRegained_IsSeenByTheAddressTheSyncEngineAsksFor()
        {
            ApiSession session = SignInAlice();
            Assert.True(Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer));

            session.LostConnectionToTheInternet();
            Assert.False(Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer));

            session.EstablishedConnectionToTheInternet();
            Assert.True(Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer));
        }

        [Fact]
        public void ExpiredSession_IsDropped_AlsoWhileNoSyncUserIsSet()
        {
            SyncUtils.Instance.ClearActiveSyncUser();
            Sessions.Instance.Remove(F.Url, EngineFixture.Alice);
            // Kept as the device-id and OAuth sign-ins keep a session: with its expiry handler.
            ApiSession session;
            Sessions.Instance.CreateSession(F.Url, EngineFixture.Alice, out session, true);
            Assert.Equal(LoginResult.Success, session.StartSessionWithPassword(EngineFixture.Alice, EngineFixture.AlicePassword));
            Sessions.Instance.Add(F.Url, EngineFixture.Alice, session);
            F.Tray.Clear();

            // As the session does when it cannot be renewed.
            typeof(ApiSession).GetMethod("ReportSessionEnded", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session, null);

            Assert.False(Sessions.Instance.ContainsKey(F.Url, EngineFixture.Alice));
            Assert.DoesNotContain("LostSyncSession", F.Tray.Calls);
        }

        private ApiSession SignInAlice()
        {
            ApiSession session;
            Sessions.Instance.GetSession(EngineFixture.Alice, F.Url, out session);
            if (session != null)
            {
                return session;
            }
            using (DAL dal = F.Dal())
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(EngineFixture.Alice, F.Url, EngineFixture.AlicePassword, dal, out session));
            }
            return session;
        }
    }
}
