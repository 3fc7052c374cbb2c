using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalmeDex.Engine.ServerInterop;
using Newtonsoft.Json.Linq;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace WELSAVOSrvCalls.Tests
{
    [Collection("server")]
    public class DocumentTests : IDisposable
    {
        private readonly StubServer m_Server;
        private readonly string m_Temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DocumentTests(StubServer server)
        {
            m_Server = server;
            Directory.CreateDirectory(m_Temp);
        }

        public void Dispose() { Directory.Delete(m_Temp, true); }

        [Fact]
        public void DocumentsAreListedRenamedMovedAndDeleted()
        {
            var session = m_Server.SignIn();
            int room = m_Server.ProjectsRoom;
            Assert.Contains(session.ListDocumentsInRoom(room), d => d.guid == StubServer.Q1Doc && d.name == "q1.txt");

            long reports = (long)session.GetDocumentInfo(StubServer.Q1Doc, room).folderId;
            session.RenameDocument(room, StubServer.AgreementDoc, "contract.txt", DeviceType.WINDOWS_PLUGIN);
            session.MoveDocumentByFolderId(room, StubServer.AgreementDoc, reports, DeviceType.WINDOWS_PLUGIN);
            IDocumentInfo moved = session.GetDocumentInfo(StubServer.AgreementDoc, room);
            Assert.Equal("contract.txt", moved.name);
            Assert.Equal(reports, moved.folderId);

            Assert.True(session.DeleteDocument(StubServer.AgreementDoc, DeviceType.WINDOWS_PLUGIN));
            Assert.DoesNotContain(session.ListDocumentsInRoom(room), d => d.guid == StubServer.AgreementDoc);
            var ex = Assert.ThrowsAny<ServerException>(() => session.GetDocumentInfo(StubServer.AgreementDoc, room));
            Assert.Equal(ServerCodes.DOC_ALREADY_DELETED, ex.ServerCode);
        }

        [Fact]
        public void DocumentIsDownloadedToItsPath()
        {
            var session = m_Server.SignIn();
            var downloader = session.CreateFileDownloader();
            DownloadEventArgs completed = null;
            downloader.DownloadCompleted += (s, e) => completed = e;
            string target = Path.Combine(m_Temp, "sub", "q1.txt");

            downloader.DownloadFileById(StubServer.Q1Doc, "q1.txt", m_Server.ProjectsRoom, target, DateTime.UtcNow);

            Assert.Equal("First quarter report.", File.ReadAllText(target));
            Assert.False(File.Exists(target + DocumentDownloader.TEMP_EXTENSION));
            Assert.Equal(StubServer.Q1Doc, completed.ID);
        }

        [Fact]
        public void NewDocumentAndNewVersionAreUploaded()
        {
            var session = m_Server.SignIn();
            int room = m_Server.ProjectsRoom;
            string local = Path.Combine(m_Temp, "plan.txt");
            File.WriteAllText(local, "version one");

            var uploader = session.CreateFileUploader();
            UploadResult first = uploader.UploadToRoomWithConflictHandling(new UpdateInfo(room, local) { CalcHash = true });
            Assert.Equal(UploadStatus.Completed, first.Status);
            Assert.False(string.IsNullOrEmpty(uploader.Hash));
            IDocumentInfo doc = session.GetDocumentInfo(first.GUID, room);
            Assert.Equal("plan.txt", doc.name);

            File.WriteAllText(local, "version two");
            var update = new UpdateInfo(room, local) { DocumentGuid = doc.guid, VersionGuid = doc.documentCurrentVersion.currentVersionUuid };
            Assert.Equal(UploadStatus.Completed, session.CreateFileUploader().UploadToRoomWithConflictHandling(update).Status);
            Assert.Equal(2, session.GetDocumentVersions(doc.guid).Count);
            Assert.Equal("version two", Download(session, doc.guid));
        }

        [Fact]
        public void ExchangeDocumentIsUploadedInChunksAndSubmitted()
        {
            var session = m_Server.SignIn();
            string local = Path.Combine(m_Temp, "attachment.txt");
            File.WriteAllText(local, "attached text");
            var info = new UploadDocumentInfo { Name = "attachment.txt", FullLocalPath = local, TmpFilePath = local, Permissions = new Permission { DownloadOriginal = true, NeverExpires = true },
                Recipients = new List<string> { "bob@example.com" }, WhoCanView = ForwardTypes.EVERYONE, DeviceType = DeviceType.ExchangeOutLook };
            string completedGuid = null;
            var uploader = session.CreateFileUploader();
            uploader.OnUploadCompleted += (s, data, uid, uri, preview, result) => completedGuid = uid;

            UploadResult uploaded = uploader.UploadDocument(info);

            Assert.Equal(UploadStatus.Success, uploaded.Status);
            Assert.Equal(uploaded.GUID, completedGuid);
            Assert.Equal("attached text", Download(session, uploaded.GUID));
        }

        [Fact]
        public void StaleVersionIsUploadedAsAConflictedCopy()
        {
            var session = m_Server.SignIn();
            int room = m_Server.ProjectsRoom;
            string local = Path.Combine(m_Temp, "memo.txt");
            File.WriteAllText(local, "base");
            UploadResult first = session.CreateFileUploader().UploadToRoomWithConflictHandling(new UpdateInfo(room, local));
            string oldVersion = session.GetDocumentInfo(first.GUID, room).documentCurrentVersion.currentVersionUuid;
            session.CreateFileUploader().UploadToRoomWithConflictHandling(new UpdateInfo(room, local) { DocumentGuid = first.GUID, VersionGuid = oldVersion });

            File.WriteAllText(local, "mine");
            var stale = new UpdateInfo(room, local) { DocumentGuid = first.GUID, VersionGuid = oldVersion };
            UploadResult result = session.CreateFileUploader().UploadToRoomWithConflictHandling(stale);

            string conflicted = "memo - Conflicted (" + StubServer.Alice + ").txt";
            Assert.Equal(UploadStatus.Completed, result.Status);
            Assert.Equal(conflicted, session.GetDocumentInfo(result.GUID, room).name);
            Assert.Equal(Path.Combine(m_Temp, conflicted), stale.LocalPath);
            Assert.Equal("mine", File.ReadAllText(stale.LocalPath));
        }

        [Fact]
        public void LicenceAndUserKeysAreRead()
        {
            var session = m_Server.SignIn();

            Assert.False(string.IsNullOrEmpty(session.GetDocumentLicense(StubServer.Q1Doc)));
            session.GetUserKeys(out string privateKey, out string publicKey, out string privateDomain, out string publicDomain, out string privateEveryone, out string publicEveryone);
            Assert.False(string.IsNullOrEmpty(publicKey));
            Assert.False(string.IsNullOrEmpty(privateKey));
        }

        [Fact]
        public void ActionsAndMessagesAreLoggedOnTheServer()
        {
            var session = m_Server.SignIn();
            string message = "test message " + Guid.NewGuid();

            session.LogAction(DeviceType.WINDOWS_PLUGIN, LogActionType.VIEW, StubServer.Q1Doc);
            session.LogMessage(message, NLog.LogLevel.Warn);

            string state = m_Server.State().ToString();
            Assert.Contains(message, state);
            Assert.Contains("VIEW", state);
        }

        private string Download(ApiSession session, string guid)
        {
            string path = Path.Combine(m_Temp, Guid.NewGuid().ToString("N") + ".txt");
            session.CreateFileDownloader().DownloadFileById(guid, "x", 0, path, DateTime.UtcNow);
            return File.ReadAllText(path);
        }

        /// <summary>A local file to upload into a room, as the sync engine describes one.</summary>
        private class UpdateInfo : IUpdateToRoomInfo
        {
            public UpdateInfo(int room, string path)
            {
                DataRoomID = room;
                LocalPath = path;
                DocumentName = Path.GetFileName(path);
                Folder = "/Reports";
                DeviceType = DeviceType.WINDOWS_PLUGIN;
                LastWriteTime = File.GetLastWriteTimeUtc(path);
            }
            public string LocalPath { get; set; }
            public IUploadKey Key { get; set; }
            public string Folder { get; set; }
            public long? FolderId { get; set; }
            public string TmpFilePath { get; set; }
            public bool CalcHash { get; set; }
            public IIgnoreOnceQueue IgnoreOnceFiles { get { return null; } }
            public string DocumentName { get; set; }
            public string VersionGuid { get; set; }
            public int DataRoomID { get; set; }
            public string ContentGuid { get; set; }
            public string DocumentGuid { get; set; }
            public DeviceType DeviceType { get; set; }
            public DateTime LastWriteTime { get; set; }
        }
    }
}
