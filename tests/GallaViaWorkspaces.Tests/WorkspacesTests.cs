using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GallaVia.Workspaces;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Resource;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GallaViaWorkspaces.Tests
{
    /// <summary>One test per job of the library, run against stubs/Server, then the rules they rest on.</summary>
    [Collection("server")]
    public class WorkspacesTests
    {
        private static readonly byte[] Content = Encoding.UTF8.GetBytes("Report body\r\n");
        private readonly StubServer m_Server;
        public WorkspacesTests(StubServer server) { m_Server = server; }

        private static string Unique(string name) { return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8); }

        private static RoomJson NewRoom(ApiSession session)
        {
            return session.GetWorkspacesResource().CreateRoomV30(new CreateRoomJson { Name = Unique("Room"), RenameIfExists = true });
        }

        private UploadResult Upload(ApiSession session, RoomJson room, string name)
        {
            string file = Path.Combine(m_Server.TempDir, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(file, Content);
            var info = new SubmitDocumentsVdrJson { Folder = "/", Recipients = new RoomRecipientsJson(), DeviceType = DeviceType.WINDOWS_PLUGIN };
            return session.GetUploadManager().UploadDocumentToRoom(info, int.Parse(room.Id), name, file, null);
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        // ---- one test per job ----

        [Fact]
        public void SignInWithPasswordAndDeviceIdThenSignOut()
        {
            var session = m_Server.SignIn();
            Assert.Equal("Alice Example", session.UserPlan.FullName);
            Assert.StartsWith(session.GetSystemPropertiesResource().SystemPropertiesV30().ServerVersion, session.SignInManager.ServerVersion.ToString());
            Assert.Contains(session.SignInManager.UserRooms.Items, r => r.Name == "Projects");

            var device = new ApiSession(m_Server.Url);
            Assert.Equal(LoginResult.Success, device.StartSessionWithDeviceId(StubServer.Alice));
            string token = device.SessionID;
            Assert.True(device.LogOff());
            Assert.Equal(401, m_Server.StatusWithToken("/api/3.0/users/userdata", token));
            Assert.DoesNotContain(m_Server.State()["devices"], d => (string)d["Id"] == device.UserPlan.DeviceID && d["Users"].Any(u => (string)u == StubServer.Alice));
        }

        [Fact]
        public void AccountIsCreatedAndItsPasswordChanged()
        {
            var auth = m_Server.SignIn().GetAuthenticationResource();
            Assert.Equal(AuthenticationMethod.USER_PASSWORD, auth.GetAuthenticationParametersV30("", StubServer.Alice).AuthenticationMethod);
            string email = Guid.NewGuid().ToString("N") + "@example.com";
            auth.CreateUsernamePasswordAccountV30(new CreateUsernamePasswordJson { Email = email, Password = "one", FullName = "New" });
            var user = new ApiSession(m_Server.Url);
            Assert.Equal(LoginResult.Success, user.StartSessionWithPassword(email, "one"));
            user.GetAuthenticationResource().UsernamePasswordChangePasswordV30(new UsernamePasswordChangePasswordJson { Email = email, OldPassword = "one", NewPassword = "two" });
            Assert.Equal(LoginResult.LoginFailedOrUserNotExist, new ApiSession(m_Server.Url).StartSessionWithPassword(email, "one"));
            Assert.Equal(LoginResult.Success, new ApiSession(m_Server.Url).StartSessionWithPassword(email, "two"));
        }

        [Fact]
        public void WorkspaceIsCreatedListedAndDescribed()
        {
            var session = m_Server.SignIn();
            var room = NewRoom(session);
            Assert.Contains(session.ListAvailableVDRs().Items, r => r.Id == room.Id && r.AccessLevel == RoomAccessLevel.ADMIN);
            Assert.Equal(room.Name, new Rooms(session.Connection, session).GetInfoV30(room.Id).Name);
            session.GetUsersResource().SetUserBrowsingDataV30(new UserBrowsingDataJson { Items = { new UserBrowsingDataItemJson { Key = "WindowsSyncedRooms", Value = room.Id + ",1" } } });
            Assert.Equal(new HashSet<int> { int.Parse(room.Id), 1 }, session.GetWindowsSyncedRoomsFromBrowsingData());
        }

        [Fact]
        public void FoldersAreCreatedRenamedAndReadAsATree()
        {
            var session = m_Server.SignIn();
            var ws = session.GetWorkspacesResource();
            var room = NewRoom(session);
            var parent = ws.CreateFoldersInFolderV30(new CreateFolderJson { RoomId = int.Parse(room.Id), Name = "A" });
            var child = ws.CreateFoldersInFolderV30(new CreateFolderJson { RoomId = int.Parse(room.Id), ParentId = parent.Id, Name = "B" });
            ws.RenameFolderV30(room.Id, new RenameFolderJson { FolderId = child.Id, NewFolderName = "C" });
            Assert.Equal(new[] { "A" }, ws.ListFoldersAndDocumentsV30(room.Id).Folders.Select(f => f.Name));
            Assert.Equal("/A/C", ws.GetFolderTreeV30(room.Id, null).SubFolders.Single().SubFolders.Single().FullPath);
        }

        [Fact]
        public void UploadedDocumentIsStoredAndDownloadedByteForByte()
        {
            var session = m_Server.SignIn();
            var upload = Upload(session, NewRoom(session), "up.txt");
            Assert.Equal(UploadStatus.Completed, upload.Status);
            Assert.Contains(m_Server.State()["documents"], d => (string)d["Guid"] == upload.GUID && (string)d["Name"] == "up.txt");
            var data = ReadAll(session.GetFilesResource().DownloadSingleDocumentV30(new DownloadSingleDocumentSelectionJson { DocumentGuid = upload.GUID, DownloadType = DownloadTypes.ORIGINAL }));
            Assert.Equal(Content, data);
        }

        [Fact]
        public void DocumentIsRenamedMovedVersionedAndDeleted()
        {
            var session = m_Server.SignIn();
            var ws = session.GetWorkspacesResource();
            var files = session.GetFilesResource();
            var room = NewRoom(session);
            var folder = ws.CreateFoldersInFolderV30(new CreateFolderJson { RoomId = int.Parse(room.Id), Name = "Moved" });
            string guid = Upload(session, room, "old.txt").GUID;
            ws.RenameDocumentV30(guid, room.Id, new UpdateDocumentJson { NewFileName = "new.txt" });
            ws.MoveDocumentV30(guid, room.Id, new PathOrFolderIdJson { FolderId = folder.Id });
            var doc = files.GetInfoV30(guid);
            Assert.Equal(new[] { "new.txt", "/Moved" }, new[] { doc.Name, doc.Folder });
            Assert.Single(files.GetDocumentsVersionsInfoV30(new GetDocumentsVersionsInfoJson { DocumentGuids = { guid } }).UuidsToVersions.Single().Versions);
            files.DeleteDocumentsV30(new DeleteDocumentsSelectionSdsJson { DocumentGuids = { guid } });
            Assert.Throws<ServerException>(() => files.GetInfoV30(guid));
        }

        [Fact]
        public void EntitiesAndDocumentPermissionsAreAdded()
        {
            var session = m_Server.SignIn();
            var ws = session.GetWorkspacesResource();
            var room = NewRoom(session);
            string guid = Upload(session, room, "p.txt").GUID;
            ws.AddEntityV30(room.Id, new AddEntityVdrJson { PermittedEntity = new PermittedEntityFromUserJson { Address = "bob@example.com", EntityType = EntityType.USER }, Role = "CONTRIBUTOR" });
            Assert.Contains(ws.EntityListV30(room.Id).Items, e => e.Address == "bob@example.com" && e.EntityType == RoomEntityType.USER);
            ws.AddPermissionsV30(room.Id, new VdrAddPermissionsJson
            {
                DocumentGuids = { guid },
                PermittedEntities = new List<PermittedEntityFromUserJson> { new PermittedEntityFromUserJson { Address = "eve@example.org", EntityType = EntityType.USER } },
                PermissionSet = new PermissionSetJson { Print = YesNoDefault.NO },
            });
            Assert.Equal(3, session.GetFilesResource().GetPermissionsV30(guid).Total);
            Assert.False(session.GetOnlineViewerResource().GetViewerInfoV30(guid).CanPrint);
        }

        [Fact]
        public void UserDataAbilitiesAndBrowsingDataAreRead()
        {
            var users = m_Server.SignIn().GetUsersResource();
            Assert.Equal("Alice Example", users.GetUserDataV30(null).FullName);
            Assert.True(users.GetUserPlansV30("example.com", "alice").EnableAdvancedUploader);
            users.SetUserBrowsingDataV30(new UserBrowsingDataJson { Items = { new UserBrowsingDataItemJson { Key = "k", Value = "v" } } });
            Assert.Contains(users.ListUserBrowsingDataV30().Items, i => i.Key == "k" && i.Value == "v");
        }

        [Fact]
        public void OrganizationSettingIsWrittenAndReadAndReportsExported()
        {
            var org = m_Server.SignIn().GetOrganizationsResource();
            Assert.Contains(org.ListUsersV30(new GetUsersJson()).Items, u => u.UserEmail == StubServer.Alice);
            Assert.Contains(org.ListDomainsV30(new ListDomainsJson()).Items, d => d.Address == "example.com");
            // A GET whose request object the runner turns into query values (a GET cannot carry a body).
            Assert.Single(org.AutocompleteGwtV30(false, "bob@", new ListUserPermittedEntitiesSuggestionsJson { Prefix = "bob" }).Items);
            bool comments = org.ListOrganizationPolicyV30().EnableComments == true;
            org.EditOrganizationPolicyV30(new EditOrganizationPolicyJson { EnableComments = !comments });
            Assert.Equal(!comments, org.ListOrganizationPolicyV30().EnableComments);
            Assert.True(org.GetOrganizationLicenseExpirationTimeV30(new OrgLicenseExpirationTimeRequestJson()).LicenseExpirationTime > DateTime.Now);
            Assert.StartsWith("Device,", Encoding.UTF8.GetString(ReadAll(org.ExportUserDevicesV30(StubServer.Alice))));
        }

        [Fact]
        public void IntegratedAppUsersAndTiersAreAddedAndListed()
        {
            var iapp = m_Server.SignIn().GetIappResource();
            iapp.AddIappUsersV30(new AddIappUsersJson { IappUsers = new HashSet<IappUserJson> { new IappUserJson { UserAddress = "bob@example.com", IappUserLevel = IappUserLevel.ADMIN } } });
            Assert.Contains(iapp.ListIappUsersV30(new ListIappUsersJson()).Items, u => u.UserAddress == "bob@example.com" && u.IappUserLevel == IappUserLevel.ADMIN);
            string tier = Unique("Tier");
            iapp.CreateNewTierV30(new CreateNewTierJson { Name = tier });
            Assert.Contains(iapp.ListTiersV30(new ListTierJson()).Items, t => t.Name == tier);
        }

        [Fact]
        public void DeviceIsCreatedAskedForWipeAndLeft()
        {
            var devices = m_Server.SignIn().GetDevicesResource();
            string id = devices.CreateDeviceV30(new DeviceOperationAuthJson { Email = StubServer.Alice, Name = "t" }).Device;
            Assert.Equal(new[] { StubServer.Alice }, devices.ListUsersV30(id).AvailableUsers);
            m_Server.Post("/_stub/devices/" + id + "/wipe?email=" + Uri.EscapeDataString(StubServer.Alice));
            Assert.Equal(new[] { StubServer.Alice }, devices.ShouldWipeDeviceForUsersV30(new ShouldWipeDeviceForUsersJson { DeviceId = id, UserAddressesToCheckForWipe = { StubServer.Alice, "bob@example.com" } }).UserAddressesToWipeOnDevice);
            devices.DeleteUserV30("example.com", id, "alice");
            Assert.Empty(devices.ListUsersV30(id).AvailableUsers);
        }

        [Fact]
        public void LogRecordsAndDeviceActionsAreStored()
        {
            var logs = m_Server.SignIn().GetLogsResource();
            string message = Unique("log");
            logs.LogV30(new DeviceLogJson { Records = { new DeviceLogRecordJson { Level = "INFO", Message = message } } });
            logs.LogDeviceV30(new DeviceActionLogJson { DeviceType = DeviceType.WINDOWS_PLUGIN, DeviceAction = DeviceAction.UPGRADE, DeviceId = message, Version = "2.0" });
            var actions = m_Server.State()["actions"];
            Assert.Contains(actions, a => (string)a["kind"] == "deviceLog" && (string)a["records"][0]["message"] == message);
            Assert.Contains(actions, a => (string)a["kind"] == "deviceAction" && (string)a["deviceId"] == message && (string)a["deviceAction"] == "UPGRADE");
        }

        [Fact]
        public void SearchFindsTheDocumentEverywhereAndInItsWorkspace()
        {
            var session = m_Server.SignIn();
            var room = NewRoom(session);
            string name = Guid.NewGuid().ToString("N") + ".txt";
            string guid = Upload(session, room, name).GUID;
            Assert.Equal(guid, session.GetSearchResource().SearchV30(new SearchRequestJson { SearchString = name }).Items.Cast<DocumentJson>().Single().Guid);
            Assert.Equal(guid, session.GetWorkspacesResource().SearchDocumentsV30(new SearchDocumentsVdrJson { SearchString = name, RoomIds = new List<string> { room.Id } }).Items.Single().Guid);
        }

        [Fact]
        public void NotificationsAreMarkedReadAndFavoritesListed()
        {
            var session = m_Server.SignIn();
            var room = NewRoom(session);
            string guid = Upload(session, room, "n.txt").GUID;
            var notifications = session.GetNotificationsResource();
            var note = notifications.GetNotificationsV30(new ListNotificationsJson()).Items.Single(n => n.MessageBody == "n.txt was added to " + room.Name);
            notifications.MarkNotificationsV30(new MarkNotificationJson { Uuids = new HashSet<string> { note.Uuid }, Value = true });
            Assert.NotNull(notifications.GetNotificationsV30(new ListNotificationsJson()).Items.Single(n => n.Uuid == note.Uuid).ReadDate);
            var items = session.GetItemsResource();
            items.MarkItemsFavoriteV30(new MarkItemsStarredJson { DocumentGuids = new HashSet<string> { guid }, Value = true });
            Assert.Contains(items.GetFavoritesV30(new ListFavoriteItemsJson()).Items.OfType<DocumentJson>(), d => d.Guid == guid);
        }

        [Fact]
        public void TransientWorkspaceHoldsTheUploadedDocumentUntilDeleted()
        {
            var session = m_Server.SignIn();
            var tw = session.GetTransientWorkspacesResource();
            var workspace = tw.CreateRoomV30(new CreateTransientWorkspaceJson { Name = Unique("Cloud") });
            tw.CreateFolderV30(new CreateTransientFolderJson { WorkspaceGuid = workspace.Uuid, Name = "F" });
            string guid = session.GetUploadManager().GetNewGuidForTransientDocument(workspace.Uuid);
            Assert.Equal("success", tw.UploadDocumentByPostV30(guid, workspace.Uuid, new MemoryStream(Content), DeviceType.WINDOWS_PLUGIN, "t.txt", "t.txt", 0));
            tw.DocumentUploadCompleteV30(guid, workspace.Uuid);
            Assert.Equal("/F/t.txt", tw.SubmitDocumentIfNewV30(workspace.Uuid, new SubmitTransientDocumentVdrJson { DocumentGuid = guid, DocumentName = "t.txt", Folder = "/F" }).Document.Path);
            Assert.True(tw.ListFoldersAndDocumentsV30(new ListTransientFoldersAndDocumentsJson { WorkspaceGuid = workspace.Uuid, FolderPath = "/F" }).Items.OfType<TransientDocumentJson>().Single().Filename == "t.txt");
            tw.DeleteRoomV30(new DeleteTransientWorkspaceJson { WorkspaceGuid = workspace.Uuid });
            Assert.Throws<ServerException>(() => tw.ListFoldersAndDocumentsV30(new ListTransientFoldersAndDocumentsJson { WorkspaceGuid = workspace.Uuid }));
        }

        [Fact]
        public void IManageWorkspaceHoldsTheUploadedDocument()
        {
            var session = m_Server.SignIn();
            var im = session.GetIManageWorkspacesResource();
            var workspace = im.CreateRoomV30(new IManageMatterInfoJson { Name = Unique("Matter") });
            var folder = im.CreateFolderV30(new CreateIManageFolderJson { WorkspaceGuid = workspace.Uuid, Name = "F" });
            string guid = session.GetUploadManager().GetNewGuidForIManageDocument(workspace.Uuid);
            im.UploadDocumentByPostV30(guid, workspace.Uuid, new MemoryStream(Content), DeviceType.WINDOWS_PLUGIN, "i.txt", "i.txt", 0);
            im.DocumentUploadCompleteV30(guid, workspace.Uuid);
            string itemId = im.SubmitDocumentIfNewV30(workspace.Uuid, new SubmitIManageDocumentVdrJson { DocumentGuid = guid, DocumentName = "i.txt", ParentItemId = folder.ItemId }).Document.ItemId;
            Assert.Equal(itemId, im.ListFoldersAndDocumentsV30(new ListIManageFoldersAndDocumentsJson { WorkspaceGuid = workspace.Uuid, FolderItemId = folder.ItemId }).Items.OfType<IManageDocumentJson>().Single().ItemId);
        }

        [Fact]
        public void ConnectorCredentialsAreKeptAndProtectedFileSealedAndUnsealed()
        {
            var session = m_Server.SignIn();
            var sp = session.GetSharePointResource();
            sp.SetCredentialsV30(new SharePointCredentialsJson { SiteUrl = "https://sp.example.org", Username = "u1", Password = "p1" });
            Assert.Equal("u1", sp.GetCredentialsV30().Username);
            string file = Path.Combine(m_Server.TempDir, "protected.txt");
            File.WriteAllBytes(file, Content);
            sp.UploadExternalDocumentV30("ext-1", "v1", new FileInfo(file));
            var sealedData = ReadAll(sp.SealDocumentV30(new ProtectorRequestJson { ExternalUUID = "ext-1", VersionUuid = "v1" }));
            Assert.Equal(Content, ReadAll(sp.UnsealDocumentV30(new MemoryStream(sealedData), new FormDataContentDisposition("s.txt", "s.txt"))));
            var cifs = session.GetCIFSResource();
            cifs.SetCredentialsV30(new CIFSCredentialsJson { ExternalRepositoryName = "share", WdUserName = "u2", WdPassword = "p2" });
            Assert.Equal("u2", cifs.GetCredentialsV30(new RetrieveCIFSCredentialsJson { ExternalRepositoryName = "share" }).Username);
        }

        [Fact]
        public void ProtectedFileIsUnsealedStraightFromAFile()
        {
            var session = m_Server.SignIn();
            string file = Path.Combine(m_Server.TempDir, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(file, Content);
            using (var stream = File.OpenRead(file))
            {
                Assert.Equal(Content, ReadAll(session.GetSharePointResource().UnsealDocumentV30(stream, new FormDataContentDisposition("f.txt", "f.txt"))));
            }
        }

        [Fact]
        public void ViewerWopiShortUrlAndConversionReachTheDocument()
        {
            var session = m_Server.SignIn();
            var upload = Upload(session, NewRoom(session), "v.txt");
            string version = upload.FullDocInfo.DocumentCurrentVersion.CurrentVersionUuid;
            Assert.Equal(upload.GUID + ":" + version, session.GetOnlineViewerResource().GetViewerInfoV30(upload.GUID).ViewerKey);
            Assert.Equal(Content, ReadAll(session.GetWOPIResource().DownloadSingleDocumentV30(new DownloadSingleDocumentSelectionJson { DocumentGuid = upload.GUID })));
            Assert.EndsWith("/documents/" + upload.GUID, new ShortUrl(session.Connection, session).LongUrlV30(new UrlJson { Url = m_Server.Url + "/s/" + upload.GUID.Substring(0, 8) }).Url);
            Assert.Equal(Content, ReadAll(session.GetConversionDocumentsResource().DownloadDocumentVcnv20(FileFormat.PDF, upload.GUID, version)));
        }

        // ---- rules the jobs rest on ----

        [Fact]
        public void CopyToExchangeAsyncSendsItsBody()
        {
            // stubs/Server has no "rooms/copy/exchange/async", so a bare listener reads what is sent.
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            using (var http = new System.Net.HttpListener())
            {
                http.Prefixes.Add(url + "/");
                http.Start();
                var bodies = System.Threading.Tasks.Task.Run(() => Enumerable.Range(0, 2).Select(i =>
                {
                    var ctx = http.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes("{\"transactionUUID\":\"t\"}");
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                    return body;
                }).ToList());
                var session = new ApiSession(url);
                Assert.Equal("t", new Rooms(session.Connection, session).CopyDocumentsFromRoomsToExchangeAsyncV30(new CopyDocumentFromRoomJson()).TransactionUUID);
                Assert.Equal("t", session.GetWorkspacesResource().CopyDocumentsFromRoomsToExchangeAsyncV30Async(new CopyDocumentFromRoomJson()).Result.TransactionUUID);
                Assert.Equal(new[] { "{}", "{}" }, bodies.Result);
            }
        }

        [Theory]
        [InlineData(StubServer.Alice, "wrong", false, LoginResult.LoginFailedOrUserNotExist)]
        [InlineData("nobody@example.com", "x", false, LoginResult.LoginForbidden)]
        [InlineData(StubServer.Alice, StubServer.AlicePassword, true, LoginResult.ExpiredServerLicense)]
        public void SignInFailuresKeepTheirResult(string email, string password, bool licenceExpired, LoginResult expected)
        {
            m_Server.Post("/_stub/v3/licence?expired=" + (licenceExpired ? "true" : "false"));
            try
            {
                var session = new ApiSession(m_Server.Url);
                Assert.Equal(expected, session.StartSessionWithPassword(email, password));
                Assert.False(session.Connected);
            }
            finally
            {
                m_Server.Post("/_stub/v3/licence?expired=false");
            }
        }

        [Fact]
        public void SessionIdGivesTheEmailOnlyFromItsUserField()
        {
            Assert.Equal(StubServer.Alice, ApiSession.GetEmailFromSessionId("user=alice%40example.com&sid=abc"));
            Assert.Null(ApiSession.GetEmailFromSessionId("abcdef0123456789"));
        }

        [Fact]
        public void ExpiredSessionIsRenewedWithTheKeptPassword()
        {
            var session = m_Server.SignIn();
            string before = session.SessionID;
            m_Server.Post("/_stub/tokens/expire?email=" + Uri.EscapeDataString(StubServer.Alice));
            Assert.Equal("Alice Example", session.GetUsersResource().GetUserDataV30(null).FullName);
            Assert.NotEqual(before, session.SessionID);
        }

        [Fact]
        public void PlanBandwidthLimitsCombineWithTheUsersOwn()
        {
            var session = m_Server.SignIn();
            var org = session.GetOrganizationsResource();
            org.EditOrganizationPolicyV30(new EditOrganizationPolicyJson { EnableBandwidthLimit = true, UploadBandwidthLimit = 100, DownloadBandwidthLimit = 0 });
            try
            {
                Assert.True(session.RefreshLoggedUserPlan());
                Assert.Equal(new int?[] { 100, null }, new[] { session.SyncUploadLimit, session.SyncDownloadLimit });
                session.SetNetworkBandwidthLimit(30, 500);
                Assert.Equal(new int?[] { 100, 30 }, new[] { session.SyncUploadLimit, session.SyncDownloadLimit });
            }
            finally
            {
                org.EditOrganizationPolicyV30(new EditOrganizationPolicyJson { EnableBandwidthLimit = false });
            }
        }
    }
}
