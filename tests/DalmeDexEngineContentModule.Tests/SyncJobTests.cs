using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Dialogs;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using WELSAVO.Interfaces;
using GarriRex;
using Xunit;

namespace DalmeDexEngineContentModule.Tests
{
    /// <summary>
    /// The sync engine's jobs, each through its own entry point, with the auto-sync timer and the
    /// file-system monitor doing the rest against stubs/Server. Named in the order they run.
    /// </summary>
    [Collection("sync")]
    [TestCaseOrderer("DalmeDexEngineContentModule.Tests.ByNameOrderer", "DalmeDexEngineContentModule.Tests")]
    public class SyncJobTests
    {
        private const string Agreement = "11111111-1111-1111-1111-111111111111";
        private readonly SyncFixture F;

        public SyncJobTests(SyncFixture fixture)
        {
            F = fixture;
        }

        private string Projects
        {
            get
            {
                string path = F.SyncRoom("Projects");
                SyncFixture.WaitFor(() => File.Exists(Path.Combine(path, "Contracts", "agreement.txt")), "Projects to be downloaded");
                return path;
            }
        }

        [Fact]
        public void Job1_ChoosingAWorkspace_DownloadsItsFoldersAndDocuments()
        {
            string room = F.SyncRoom("Projects");

            string agreement = Path.Combine(room, "Contracts", "agreement.txt");
            SyncFixture.WaitFor(() => File.Exists(agreement) && File.Exists(Path.Combine(room, "Reports", "q1.txt")), "the documents");
            Assert.True(Directory.Exists(Path.Combine(room, "Contracts", "2024")));
            Assert.Equal("The agreement text.", File.ReadAllText(agreement));
            Assert.False(File.Exists(Path.Combine(room, "Reports", "revoked.txt")));

            // Stamped with its server identity and recorded as synced.
            SyncFixture.WaitFor(() => SyncId.CreateFromFile(agreement) != null, "the sync id");
            Assert.Equal(Agreement, SyncId.CreateFromFile(agreement).ServerId);
            using (DAL dal = F.Dal())
            {
                DataRow row = dal.SyncDocs.GetDocumentById(Agreement);
                Assert.Equal((long)SyncState.Synced, (long)row["SYNC_STATE"]);
                Assert.NotNull(dal.SyncDirs.GetFolderByPath(Path.Combine(room, "Contracts", "2024")));
                Assert.Contains(dal.Rooms.GetAllWorkspaces().AsEnumerable(), r => (string)r["ROOM_NAME"] == "Projects");
            }
            Assert.True(WCFServer.Instance.GetOverlayIconForFile(agreement) != OverlayIcon.Error);
        }

        [Fact]
        public void Job1b_ADocumentsAnnotations_AreDownloadedWhereTheExplorerLooks()
        {
            string q1 = Path.Combine(Projects, "Reports", "q1.txt");
            F.WaitSynced(q1);
            var launcher = (IDownloadLauncher)Sessions.Instance.DownloadLauncher;
            bool syncIdExists = false, available = false, pdf;

            Assert.True(launcher.HasAnnotations(q1, out syncIdExists, out available, out pdf));
            Assert.True(syncIdExists && available);
            Assert.Equal(OverlayIcon.Annotations_Lock, WCFServer.Instance.GetOverlayIconForFile(q1));
            string annotations = Path.Combine(SyncUtils.Instance.CurrentUserAnnotationsFolder, F.Room("Projects").Id.ToString(),
                SyncUtils.Instance.AnnotationsFileName("22222222-2222-2222-2222-222222222222"));
            Assert.Contains("check totals", File.ReadAllText(annotations));
        }

        [Fact]
        public void Job2_ADocumentChangedOnTheServer_IsDownloadedAgain()
        {
            string agreement = Path.Combine(Projects, "Contracts", "agreement.txt");
            int roomId = F.Room("Projects").Id;

            F.UploadVersionFromElsewhere(Agreement, roomId, "The amended agreement.");

            SyncFixture.WaitFor(() => File.ReadAllText(agreement) == "The amended agreement.", "the new version");
            string serverVersion = (string)F.State()["documents"].First(d => (string)d["Guid"] == Agreement)["Versions"].Last["Uuid"];
            SyncFixture.WaitFor(() => SyncId.CreateFromFile(agreement).VersionID == serverVersion, "the new version's id");
        }

        [Fact]
        public void Job2b_ADocumentDeletedOnTheServer_IsDeletedLocally()
        {
            string path = Path.Combine(Projects, "new-engine.txt");
            F.WaitSynced(path);
            string guid = (string)F.ServerDoc("new-engine.txt")["Guid"];

            F.DeleteFromElsewhere(guid, F.Room("Projects").Id);

            SyncFixture.WaitFor(() => !File.Exists(path), "the local delete");
            using (DAL dal = F.Dal())
            {
                Assert.Null(dal.SyncDocs.GetDocumentById(guid));
            }
        }

        [Fact]
        public void Job2c_AFolderRenamedOnTheServer_IsRenamedLocally()
        {
            string contracts = Path.Combine(Projects, "Contracts");
            int roomId = F.Room("Projects").Id;

            F.Session.RenameFolderById(roomId, (long)F.ServerFolder(roomId, "2024")["Id"], "Year2024", DeviceType.PC_SRV);

            SyncFixture.WaitFor(() => Directory.Exists(Path.Combine(contracts, "Year2024")) && !Directory.Exists(Path.Combine(contracts, "2024")), "the local rename");
        }

        [Fact]
        public void Job3_ANewLocalFile_IsUploaded_AndAnEdit_AsANewVersion()
        {
            string path = Path.Combine(Projects, "Reports", "minutes.txt");
            File.WriteAllText(path, "Minutes, draft.");

            SyncFixture.WaitFor(() => F.ServerDoc("minutes.txt") != null && F.ServerText(F.ServerDoc("minutes.txt")) == "Minutes, draft.", "the upload");
            JObject doc = F.ServerDoc("minutes.txt");
            Assert.Equal((long)F.ServerFolder(F.Room("Projects").Id, "Reports")["Id"], (long)doc["FolderId"]);
            F.WaitSynced(path);

            SyncFixture.Touch(() => File.AppendAllText(path, " Approved."));

            SyncFixture.WaitFor(() => F.ServerText(F.ServerDoc("minutes.txt")) == "Minutes, draft. Approved.", "the new version");
            JObject updated = F.ServerDoc("minutes.txt");
            Assert.Equal((string)doc["Guid"], (string)updated["Guid"]);
            Assert.Equal(2, ((JArray)updated["Versions"]).Count);
        }

        [Fact]
        public void Job3_TwoFilesChangedAtOnce_BothReachTheServer()
        {
            // Each file keeps its own local id (its inode here), and hashing a file leaves it free.
            string[] paths = { Path.Combine(Projects, "pair-1.txt"), Path.Combine(Projects, "pair-2.txt") };
            foreach (string path in paths) File.WriteAllText(path, Path.GetFileName(path));
            SyncFixture.WaitFor(() => paths.All(p => F.ServerDoc(Path.GetFileName(p)) != null), "both uploads");
            foreach (string path in paths) F.WaitSynced(path);

            string text = "";
            foreach (string edit in new[] { " edited", " again" })
            {
                text += edit;
                foreach (string path in paths) SyncFixture.Touch(() => File.AppendAllText(path, edit));
                // The next edit follows a second after the server has this one: the engine's own
                // upload must not come back to it as a server change.
                SyncFixture.WaitFor(() => paths.All(p => F.ServerText(F.ServerDoc(Path.GetFileName(p))) == Path.GetFileName(p) + text), "both edits");
                Thread.Sleep(1000);
            }
        }

        [Fact]
        public void Job4_ALocalRenameMoveAndDelete_AreCarriedToTheServer()
        {
            // Mono's file-system watcher reports a rename as a delete and a create, so the engine
            // deletes the document and uploads the file under its new name and place (on Windows
            // it gets a rename event and renames or moves the document).
            string room = Projects;
            int roomId = F.Room("Projects").Id;
            long reports = (long)F.ServerFolder(roomId, "Reports")["Id"];
            long contracts = (long)F.ServerFolder(roomId, "Contracts")["Id"];
            string q1 = Path.Combine(room, "Reports", "q1.txt");
            F.WaitSynced(q1);

            string renamed = Path.Combine(room, "Reports", "q1-final.txt");
            SyncFixture.Touch(() => File.Move(q1, renamed));
            SyncFixture.WaitFor(() => F.ServerDoc("q1.txt") == null && F.ServerDoc("q1-final.txt") != null, "the rename");
            Assert.Equal(reports, (long)F.ServerDoc("q1-final.txt")["FolderId"]);
            Assert.Equal("First quarter report.", F.ServerText(F.ServerDoc("q1-final.txt")));

            string moved = Path.Combine(room, "Contracts", "q1-final.txt");
            F.WaitSynced(renamed);
            SyncFixture.Touch(() => File.Move(renamed, moved));
            SyncFixture.WaitFor(() => F.ServerDoc("q1-final.txt") != null && (long)F.ServerDoc("q1-final.txt")["FolderId"] == contracts, "the move");

            F.WaitSynced(moved);
            string guid;
            using (DAL dal = F.Dal())
            {
                guid = (string)dal.SyncDocs.GetDocumentByPath(moved)["DOC_ID"];
            }
            SyncFixture.Touch(() => File.Delete(moved));
            SyncFixture.WaitFor(() => F.ServerDoc("q1-final.txt") == null, "the delete");
            Assert.True((bool)F.State()["documents"].First(d => (string)d["Guid"] == guid)["Deleted"]);
            using (DAL dal = F.Dal())
            {
                Assert.Null(dal.SyncDocs.GetDocumentById(guid));
            }
        }

        [Fact]
        public void Job5_ANewLocalFolder_IsCreatedOnTheServer()
        {
            string drafts = Path.Combine(Projects, "Drafts");
            Directory.CreateDirectory(drafts);

            int roomId = F.Room("Projects").Id;
            SyncFixture.WaitFor(() => F.ServerFolder(roomId, "Drafts") != null, "the folder on the server");
            long id = (long)F.ServerFolder(roomId, "Drafts")["Id"];
            SyncFixture.WaitFor(() => { using (DAL dal = F.Dal()) return dal.SyncDirs.GetFolderByPath(drafts) != null; }, "the folder's row");
            using (DAL dal = F.Dal())
            {
                Assert.Equal(id, (long)dal.SyncDirs.GetFolderByPath(drafts)["FOLDER_ID"]);
            }
            Assert.Equal(id.ToString(), SyncId.CreateFromFile(drafts).ServerId);
        }

        [Fact]
        public void Job5b_SharingASyncedWorkspace_AddsTheRecipientOnTheServer()
        {
            string room = Projects;
            // What the Explorer menu's Share asks of the engine.
            Sessions.Instance.DownloadLauncher.OpenQuickShare(room);
            ShareWorkspaceDialog dialog = null;
            SyncFixture.WaitFor(() => (dialog = Application.OpenForms.OfType<ShareWorkspaceDialog>().FirstOrDefault()) != null, "the share dialog");
            const BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
            // BeginInvoke: a failure's message box holds the click until it is answered.
            dialog.BeginInvoke(new MethodInvoker(() =>
            {
                ((RecipientsBox)typeof(ShareWorkspaceDialog).GetField("Recipients", field).GetValue(dialog)).AddRecipient("carol@example.com", EntityType.USER, "Carol");
                ((Button)typeof(BaseForm).GetField("startButton", field).GetValue(dialog)).PerformClick();
            }));

            int roomId = F.Room("Projects").Id;
            try
            {
                SyncFixture.WaitFor(() => F.State()["rooms"].Single(r => (int)r["Id"] == roomId)["Entities"].Any(e => (string)e["Address"] == "carol@example.com"), "carol among the workspace's members", 20000);
            }
            finally
            {
                SyncFixture.CloseMessageBoxes();
                dialog.Invoke(new MethodInvoker(dialog.Close));
            }
        }

        [Fact]
        public void Job6_PauseHoldsLocalChangesBack_AndResumeSendsThem()
        {
            string room = Projects;
            var launcher = (IDownloadLauncherEx)Sessions.Instance.DownloadLauncher;
            var states = new List<bool>();
            HandleSyncPauseStateChanged handler = paused => { lock (states) states.Add(paused); };
            launcher.SyncPauseStateChanged += handler;
            try
            {
                launcher.PauseSync();
                Assert.True(launcher.IsPaused());
                SyncFixture.WaitFor(() => { lock (states) return states.Contains(true); }, "the paused event");
                Assert.Equal(OverlayIcon.None, WCFServer.Instance.GetOverlayIconForFile(Path.Combine(room, "Contracts", "agreement.txt")));

                File.WriteAllText(Path.Combine(room, "paused.txt"), "Written while paused.");
                Thread.Sleep(4000);
                Assert.Null(F.ServerDoc("paused.txt"));

                launcher.ResumeSync();
                Assert.False(launcher.IsPaused());
                lock (states) Assert.Equal(new[] { true, false }, states);
                SyncFixture.WaitFor(() => F.ServerDoc("paused.txt") != null, "the held-back upload");
            }
            finally
            {
                launcher.SyncPauseStateChanged -= handler;
                if (launcher.IsPaused()) launcher.ResumeSync();
            }
        }

        [Fact]
        public void Job7_AFileAddedToAReadOnlyWorkspace_IsReportedWithItsSuggestedFix()
        {
            string room = F.SyncRoom("Readonly");
            SyncFixture.WaitFor(() => File.Exists(Path.Combine(room, "rules.txt")), "the read-only workspace");

            string mine = Path.Combine(room, "mine.txt");
            File.WriteAllText(mine, "Not allowed here.");
            try
            {
                ISyncError error = null;
                SyncFixture.WaitFor(() => (error = SyncErrorHandler.Instance.GetPermanentErrorsByPath(room, false).FirstOrDefault(e => e.FullPath == mine)) != null, "the error");

                Assert.Equal(SuggestedSolutionType.RemoveFromWdFolder, error.SuggestedSolution);
                Assert.False(string.IsNullOrEmpty(error.SuggestedSolutionString));
                Assert.Contains("mine.txt", error.FullErrorHTML);
                Assert.Contains("Readonly", error.FullErrorHTML);
                Assert.Equal(OverlayIcon.Error, WCFServer.Instance.GetOverlayIconForFile(mine));
                Thread.Sleep(2000);
                Assert.Null(F.ServerDoc("mine.txt"));
            }
            finally
            {
                SyncFixture.CloseMessageBoxes();
            }
        }

        [Fact]
        public void Job8_AManualUploadBatch_IsUploadedAndCompleted()
        {
            string outside = Path.Combine(F.Folder, "outside");
            Directory.CreateDirectory(outside);
            string[] files = { Path.Combine(outside, "batch-a.txt"), Path.Combine(outside, "batch-b.txt") };
            File.WriteAllText(files[0], "First of the batch.");
            File.WriteAllText(files[1], "Second of the batch.");
            IVDR projects = F.Room("Projects");
            long reports = (long)F.ServerFolder(projects.Id, "Reports")["Id"];

            using (DAL dal = F.Dal())
            {
                dal.ManualUploads.InsertUploadsBatch(files, projects.Id, reports, false);
                // As the engine's manual uploads task hands the pending rows on.
                foreach (DataRow row in dal.ManualUploads.GetPendingUploads().Rows)
                {
                    dal.ManualUploads.SetUploadingState((string)row["FULL_PATH"], (string)row["BATCH_GUID"]);
                    UploadManager.Instance.AddManualUpload((string)row["FULL_PATH"], projects, row["FOLDER_ID"] as long?, false, (string)row["BATCH_GUID"]);
                }
            }

            SyncFixture.WaitFor(() => F.ServerDoc("batch-a.txt") != null && F.ServerDoc("batch-b.txt") != null, "the batch on the server");
            Assert.Equal("Second of the batch.", F.ServerText(F.ServerDoc("batch-b.txt")));
            Assert.Equal(reports, (long)F.ServerDoc("batch-a.txt")["FolderId"]);
            SyncFixture.WaitFor(() =>
            {
                using (DAL dal = F.Dal())
                    return dal.ManualUploads.GetUploads().AsEnumerable().All(r => !string.IsNullOrEmpty(r["DOC_ID"] as string));
            }, "the batch to be completed");
            Assert.True(File.Exists(files[0]));
        }

        [Fact]
        public void Job8b_AManualUploadOfAMissingFile_LeavesItsBatch()
        {
            string outside = Path.Combine(F.Folder, "outside-missing");
            Directory.CreateDirectory(outside);
            string present = Path.Combine(outside, "present.txt"), missing = Path.Combine(outside, "missing.txt");
            File.WriteAllText(present, "Here.");
            IVDR projects = F.Room("Projects");

            using (DAL dal = F.Dal())
            {
                dal.ManualUploads.InsertUploadsBatch(new[] { present, missing }, projects.Id, null, false);
                foreach (DataRow row in dal.ManualUploads.GetPendingUploads().Rows)
                {
                    dal.ManualUploads.SetUploadingState((string)row["FULL_PATH"], (string)row["BATCH_GUID"]);
                    UploadManager.Instance.AddManualUpload((string)row["FULL_PATH"], projects, row["FOLDER_ID"] as long?, false, (string)row["BATCH_GUID"]);
                }
            }

            SyncFixture.WaitFor(() =>
            {
                using (DAL dal = F.Dal())
                {
                    var rows = dal.ManualUploads.GetUploads().AsEnumerable().ToList();
                    return rows.All(r => (string)r["FULL_PATH"] != missing)
                        && rows.Any(r => (string)r["FULL_PATH"] == present && !string.IsNullOrEmpty(r["DOC_ID"] as string));
                }
            }, "the batch to be completed");
            Assert.NotNull(F.ServerDoc("present.txt"));
        }

        [Fact]
        public void Job9_SignOut_StopsSync()
        {
            string room = Projects, root = F.SyncRoot;

            Assert.True(WCFServer.Instance.UnregisterSyncUser(false));

            // The sync folder is archived under the server's host and port and the user.
            Assert.True(File.Exists(Path.Combine(root + "Archive", "127.0.0.1_" + new Uri(F.Url).Port + "_" + SyncFixture.Alice, "Projects", "Contracts", "agreement.txt")));
            Assert.False(Directory.Exists(room));

            Assert.False(WCFServer.Instance.Started);
            Assert.False(WCFServer.Instance.EnableRaisingEvents);
            Assert.Null(Sessions.Instance.DownloadLauncher);
            Assert.False(SyncRoots.SyncInitialized());
            using (DAL dal = F.Dal())
            {
                Assert.Equal(0, dal.Rooms.GetAllWorkspaces().Rows.Count);
                Assert.Equal(0, dal.SyncDocs.GetAllDocuments().Rows.Count);
            }

            // Nothing written in the (left or archived) folder goes to the server any more.
            Directory.CreateDirectory(room);
            File.WriteAllText(Path.Combine(room, "after-sign-out.txt"), "Not synced.");
            Thread.Sleep(3000);
            Assert.Null(F.ServerDoc("after-sign-out.txt"));
        }
    }
}
