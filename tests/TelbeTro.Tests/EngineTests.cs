using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex.Exchange;
using SQLiteDal;
using Xunit;

namespace TelbeTro.Tests
{
    /// <summary>The COM root and its objects, called in-process as a COM client would.</summary>
    [Collection("engine")]
    public class EngineTests
    {
        private readonly Engine m_Engine;

        public EngineTests(Engine engine) { m_Engine = engine; }

        [Fact]
        public void EngineRoot_GivesItsObjects_AndRelaysSessionAndTray()
        {
            // COM registration is skipped off Windows, so the engine's start goes on.
            var com = new COMServer();
            com.Run();
            com.Stop();

            IEngine engine = new SollaNo();
            Assert.Equal(engine.InstanceID, new SollaNo().InstanceID);
            Assert.NotSame(engine.Documents, engine.Documents);
            Assert.IsType<RightsManagement>(engine.RightsManagement);

            Assert.Equal(0u, engine.CountOpenSessions("127.0.0.1:1"));
            Assert.True(engine.IsServerConnected(m_Engine.Url));
            Assert.False(engine.IsOnlineWithOAuthServer(m_Engine.Url));
            engine.DisplayBalloon("Protected copy sent", 3000);
            Assert.Contains("DisplayBalloon Protected copy sent 3000", m_Engine.Tray.Calls);
        }

        /// <summary>The two pipe hosts as the engine's start opens them: they open, the engine's database stays usable, and they close.</summary>
        [Fact]
        public void PipeServers_StartAndClose_WithoutStoppingTheEngine()
        {
            PDFWCFServer.Instance.Init();
            Sessions.Instance.ThePDFWCFServer.StartServer();
            NotificationsWCFServer.Instance.StartServer();
            new SollaNo().Configuration.SetIntSetting("PipeCheck", 1);

            Assert.Same(PDFWCFServer.Instance, Sessions.Instance.ThePDFWCFServer);
            PDFWCFServer.Instance.CloseServer();
            NotificationsWCFServer.Instance.CloseServer();
            // Mono's named-pipe listener ignores Close: each host's pending accept ends only when a
            // client connects (left running, its pool threads are aborted at exit, and Mono at times
            // crashes there).
            foreach (string pipe in new[] { @"{ECA180DD-F573-4D83-975A-79B989F92478}\PDFWCFServer", @"{8BE2A056-125B-4FFF-823F-7CF77174BAE6}\OfficeAddinWCFServer", @"{8BE2A056-125B-4FFF-823F-7CF77174BAE6}\" + Consts.EXCHANGE_SERVICE_SUFFIX })
            {
                try { using (var client = new System.IO.Pipes.NamedPipeClientStream(".", pipe)) client.Connect(1000); } catch (Exception) { }
            }
            Assert.Null(Sessions.Instance.ThePDFWCFServer);
            Assert.Null(Sessions.Instance.TheNotificationsWCFServer);
        }

        [Fact]
        public void SendPolicy_ComesFromTheUsersRegistration()
        {
            IEngine engine = new SollaNo();
            using (DAL dal = m_Engine.Dal())
            {
                dal.Registrations.SavePermissionsPlans(Engine.Alice, Sessions.Instance.EmailServer, false, 1, 1, true, false, false);
            }

            Assert.Equal(new short[] { 1, 0, 0 }, new[] { engine.IsOutlookSendEnabled(Engine.Alice), engine.SendProtectedEnabled(Engine.Alice), engine.BackupMailAfterSending(Engine.Alice) });
            // Unknown sender: the first two throw, the backup answers 1.
            Assert.ThrowsAny<Exception>(() => engine.SendProtectedEnabled("nobody@example.com"));
            Assert.Equal(1, engine.BackupMailAfterSending("nobody@example.com"));
        }

        public static TheoryData<string, bool> Owners = new TheoryData<string, bool> { { Engine.Alice, true }, { "stranger@example.com", false } };

        /// <summary>Outlook's send: the document row, its users, and the upload queued only for a registered owner.</summary>
        [Theory]
        [MemberData(nameof(Owners))]
        public void OutgoingDocument_IsQueuedForUpload_OnlyForARegisteredOwner(string owner, bool queued)
        {
            IDocuments documents = new SollaNo().Documents;
            IDocument doc = documents.CreateDocument(1893456000, "report.docx", @"C:\mail\report.docx", "o'brien@example.com", (int)SendingMethod.SecuredTransfer);
            doc.Users.AddOwnerUser(owner);
            doc.Users.BuildRecipientsUsers(4, new[] { "o'brien@example.com", "not-an-address" });
            doc.Users.BuildAuthAllUser(2);

            Assert.Equal(doc.Id.ToLowerInvariant(), doc.Id);
            Assert.Equal(new object[] { "report.docx", 1893456000UL, "o'brien@example.com", (int)SendingMethod.SecuredTransfer },
                         new object[] { documents.GetNameById(doc.Id), doc.ExpirationDate, doc.Recipients, doc.SendingMethod });
            var users = ((Users)doc.Users).Items;
            Assert.Equal(new[] { owner, "o'brien@example.com", "everyone" }, users.Select(u => u.UserEmail));
            Assert.Equal(4, users[1].UserPermSet);
            Assert.Throws<ArgumentException>(() => doc.ProcessedPath = "no-backslash");

            Exception ex = Record.Exception(() => documents.Upload(doc.Id));
            using (DAL dal = m_Engine.Dal())
            {
                Assert.Equal(queued, dal.Uploads.UploadExists(doc.Id));
                Assert.Equal(queued, ex == null);
                if (queued)
                {
                    documents.CancelUpload(doc.Id);
                    Assert.False(dal.Uploads.UploadExists(doc.Id));

                    // An id given in upper case cancels the same queued upload.
                    documents.Upload(doc.Id);
                    documents.CancelUpload(doc.Id.ToUpperInvariant());
                    Assert.False(dal.Uploads.UploadExists(doc.Id));
                }
                else
                {
                    Assert.IsType<UnauthorizedAccessException>(ex);
                }
            }
        }

        [Fact]
        public void ClientInformation_AnswersFromTheRegistration_AndRelaysUploadEvents()
        {
            IClient client = new SollaNo().ClientInformation;

            Assert.Contains(client.Items, u => u.UserEmail == Engine.Alice);
            Assert.True(client.Exists(Engine.Alice));
            Assert.Equal("doc;xls;ppt;pps;docx;xlsx;pptx;ppsx;pdf;", client.SecureTransferFileTypes(Engine.Alice));
            Assert.Equal(1, client.GetDownloadOriginalMode("nobody@example.com"));
            client.GetExchangePermissions("nobody@example.com", out bool canCopy, out _, out _, out bool spotlight, out _, out _, out _, out _,
                out int days, out _, out _, out _, out _, out _, out _, out _);
            Assert.Equal(new object[] { true, false, 0 }, new object[] { canCopy, spotlight, days });

            string uploaded = null;
            var info = (ClientInformation)client;
            info.OnUploadComplete += (id, url) => uploaded = id + " " + url;
            client.SetOLCallbacks();
            ExchangeUploadManager.Instance.OutlookCallbacks.FireEventUploadComplete("doc-1", "http://127.0.0.1/doc-1");
            Assert.Equal("doc-1 http://127.0.0.1/doc-1", uploaded);
        }

        [Fact]
        public void ClientInformation_ListsImageAndOpenOfficeTypesApart_AndAnswersFalseForAnUnknownUser()
        {
            IClient client = new SollaNo().ClientInformation;
            bool notAllowed = client.IsSecuredTransferNotAllowed(Engine.Alice), notConverted = client.IsSecuredTransferFileNotConverted(Engine.Alice);
            using (DAL dal = m_Engine.Dal()) dal.Registrations.SaveSecureTransferPlans(Engine.Alice, Sessions.Instance.EmailServer, 8 | 16, notAllowed, notConverted);
            try
            {
                Assert.Equal("jpg;jpe;jpeg;png;gif;bmp;tif;tiff;psd;eps;odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps;", client.SecureTransferFileTypes(Engine.Alice));
            }
            finally
            {
                using (DAL dal = m_Engine.Dal()) dal.Registrations.SaveSecureTransferPlans(Engine.Alice, Sessions.Instance.EmailServer, 6, notAllowed, notConverted);
            }

            Assert.False(client.IsSecuredTransferFileNotConverted("nobody@example.com"));
            Assert.False(client.IsWatermarkDefault("nobody@example.com"));
        }

        [Fact]
        public void Configuration_IsWrittenAndReadBack()
        {
            IConfiguration config = new SollaNo().Configuration;
            config.SetIntSetting("BalloonCycle", 7);
            config.SetStringSetting("OutlookFolder", "Sent Protected");

            Assert.Equal(7, config.GetIntSetting("BalloonCycle"));
            Assert.Equal("Sent Protected", config.GetStringSetting("OutlookFolder"));
        }
    }
}
