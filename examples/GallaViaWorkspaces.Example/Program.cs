using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Resource;

namespace GallaVia.Workspaces.Example
{
    /// <summary>
    /// Signs in to the server (stubs/Server) and runs each job of the library once, printing what
    /// comes back. Usage: GallaViaWorkspaces.Example.exe [serverUrl [email password]]; the defaults
    /// come from the appSettings of the .config file. The exit code is the number of failed jobs.
    /// </summary>
    public static class Program
    {
        static string s_Server, s_Email, s_Password, s_Stamp = DateTime.UtcNow.Ticks.ToString("x");
        static ApiSession s_Session;
        static RoomJson s_Room;
        static FolderJson s_Folder, s_SubFolder;
        static UploadResult s_Upload;
        static string s_VersionUuid, s_DeviceId;
        static byte[] s_Content = Encoding.UTF8.GetBytes("Report body\r\n");
        static string s_TempDir;

        public static int Main(string[] args)
        {
            s_Server = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ServerUrl"];
            s_Email = args.Length > 2 ? args[1] : ConfigurationManager.AppSettings["UserEmail"];
            s_Password = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["UserPassword"];
            s_TempDir = Path.Combine(Path.GetTempPath(), "gallavia-example-" + s_Stamp);
            Directory.CreateDirectory(s_TempDir);
            Console.WriteLine("Server {0}, user {1}", s_Server, s_Email);

            var jobs = new List<KeyValuePair<string, Action>>
            {
                Job("01 sign in / sign out", SignIn),
                Job("02 accounts and authentication methods", Accounts),
                Job("03 workspaces", Workspaces),
                Job("04 folders", Folders),
                Job("05 upload", Upload),
                Job("06 download", Download),
                Job("07 document management", DocumentManagement),
                Job("08 permissions and sharing", Permissions),
                Job("09 users", Users),
                Job("10 organization administration", Organization),
                Job("11 integrated-app administration", IntegratedApps),
                Job("12 devices", Devices),
                Job("13 logs", Logs),
                Job("14 search", Search),
                Job("15 notifications and favorites", NotificationsAndFavorites),
                Job("16 transient workspaces", TransientWorkspaces),
                Job("17 iManage workspaces", IManageWorkspaces),
                Job("18 SharePoint and CIFS connectors", Connectors),
                Job("19 viewer and conversion", ViewerAndConversion),
            };
            int failed = 0;
            foreach (var job in jobs)
            {
                Console.WriteLine("[{0}]", job.Key);
                try
                {
                    job.Value();
                }
                catch (Exception e)
                {
                    failed++;
                    Console.WriteLine("  FAILED: {0}", e);
                }
            }
            // A password session has no device to leave, so LogOff answers false; its tokens are invalidated all the same.
            Console.WriteLine("[sign out] device left: {0}", s_Session != null && s_Session.LogOff());
            Directory.Delete(s_TempDir, true);
            Console.WriteLine("{0} passed, {1} failed", jobs.Count - failed, failed);
            return failed;
        }

        static KeyValuePair<string, Action> Job(string name, Action action)
        {
            return new KeyValuePair<string, Action>(name, action);
        }

        static void Print(string what, object value)
        {
            Console.WriteLine("  {0}: {1}", what, value);
        }

        static void Check(bool condition, string what)
        {
            if (!condition) throw new InvalidOperationException("Unexpected result: " + what);
        }

        static void SignIn()
        {
            var wrong = new ApiSession(s_Server).StartSessionWithPassword(s_Email, "not-the-password");
            Print("wrong password", wrong);
            Check(wrong == LoginResult.LoginFailedOrUserNotExist, "wrong password");

            s_Session = new ApiSession(s_Server);
            var result = s_Session.StartSessionWithPassword(s_Email, s_Password);
            Print("password sign-in", result);
            Check(result == LoginResult.Success, "password sign-in");
            Print("user", s_Session.UserPlan.FullName + " <" + s_Session.ActiveEmail + ">");
            Print("server version", s_Session.SignInManager.ServerVersion);
            Print("workspaces", s_Session.SignInManager.UserRooms.Total);

            var device = new ApiSession(s_Server);
            var deviceResult = device.StartSessionWithDeviceId(s_Email);
            Print("device-id sign-in", deviceResult + ", device " + device.UserPlan.DeviceID);
            Check(deviceResult == LoginResult.Success, "device-id sign-in");
            Print("device-id sign-out", device.LogOff());
        }

        static void Accounts()
        {
            var auth = s_Session.GetAuthenticationResource();
            Print("authentication method", auth.GetAuthenticationParametersV30("", s_Email).AuthenticationMethod);

            string email = "carol." + s_Stamp + "@example.com";
            auth.CreateUsernamePasswordAccountV30(new CreateUsernamePasswordJson { Email = email, Password = "Carol-1", FullName = "Carol Example" });
            var token = auth.UsernamePasswordSignInV30(new UsernamePasswordSignInJson { Email = email, Password = "Carol-1" }).AccessToken;
            Print("new account signs in", !string.IsNullOrEmpty(token));

            var carol = new ApiSession(s_Server);
            Check(carol.StartSessionWithPassword(email, "Carol-1") == LoginResult.Success, "new account session");
            carol.GetAuthenticationResource().UsernamePasswordChangePasswordV30(new UsernamePasswordChangePasswordJson { Email = email, OldPassword = "Carol-1", NewPassword = "Carol-2" });
            Print("sign-in with the changed password", new ApiSession(s_Server).StartSessionWithPassword(email, "Carol-2"));
            Print("SAML identity providers", s_Session.GetSAMLResource().ListSAMLIDPSettingsV30().Total);
        }

        static void Workspaces()
        {
            var ws = s_Session.GetWorkspacesResource();
            s_Room = ws.CreateRoomV30(new CreateRoomJson { Name = "Example " + s_Stamp, Description = "Created by the example run", RenameIfExists = true });
            Print("created", s_Room.Name + " (id " + s_Room.Id + ")");
            var list = s_Session.ListAvailableVDRs();
            Print("listed", string.Join(", ", list.Items.Select(x => x.Name)));
            Check(list.Items.Any(x => x.Id == s_Room.Id), "room listed");
            Print("info", new Rooms(s_Session.Connection, s_Session).GetInfoV30(s_Room.Id).Description);

            // A member other than the signed-in user, who stays the room's administrator.
            string member = string.Equals(s_Email, "bob@example.com", StringComparison.OrdinalIgnoreCase) ? "alice@example.com" : "bob@example.com";
            ws.AddMembersV30(s_Room.Id, new AddRoomMembersJson
            {
                UsersRole = "CONTRIBUTOR",
                NewMembers = new List<AddRoomMemberJson> { new AddRoomMemberJson { PermittedEntity = new PermittedEntityFromUserJson { Address = member, EntityType = EntityType.USER } } },
            });
            s_Session.GetUsersResource().SetUserBrowsingDataV30(new UserBrowsingDataJson
            {
                Items = new HashSet<UserBrowsingDataItemJson> { new UserBrowsingDataItemJson { Key = "WindowsSyncedRooms", Value = s_Room.Id } },
            });
            Print("synced to Windows", string.Join(",", s_Session.GetWindowsSyncedRoomsFromBrowsingData()));
        }

        static void Folders()
        {
            var ws = s_Session.GetWorkspacesResource();
            int roomId = int.Parse(s_Room.Id);
            s_Folder = ws.CreateFoldersInFolderV30(new CreateFolderJson { RoomId = roomId, Name = "Contracts", DeviceType = DeviceType.WINDOWS_PLUGIN });
            s_SubFolder = ws.CreateFoldersInFolderV30(new CreateFolderJson { RoomId = roomId, ParentId = s_Folder.Id, Name = "2024", DeviceType = DeviceType.WINDOWS_PLUGIN });
            ws.RenameFolderV30(s_Room.Id, new RenameFolderJson { FolderId = s_SubFolder.Id, NewFolderName = "2025", DeviceType = DeviceType.WINDOWS_PLUGIN });
            Print("top folders", string.Join(", ", ws.ListFoldersAndDocumentsV30(s_Room.Id).Folders.Select(f => f.Name)));
            var tree = ws.GetFolderTreeV30(s_Room.Id, null);
            Print("tree", string.Join(", ", tree.SubFolders.Select(f => f.FullPath + " [" + string.Join(", ", f.SubFolders.Select(s => s.FullPath)) + "]")));
        }

        static void Upload()
        {
            string file = Path.Combine(s_TempDir, "report.txt");
            File.WriteAllBytes(file, s_Content);
            var info = new SubmitDocumentsVdrJson { Folder = "/Contracts", Recipients = new RoomRecipientsJson(), DeviceType = DeviceType.WINDOWS_PLUGIN };
            s_Upload = s_Session.GetUploadManager().UploadDocumentToRoom(info, int.Parse(s_Room.Id), "report.txt", file, null);
            Print("upload", s_Upload.Status + ", guid " + s_Upload.GUID);
            Check(s_Upload.Status == UploadStatus.Completed, "upload completed");
            s_VersionUuid = s_Upload.FullDocInfo.DocumentCurrentVersion.CurrentVersionUuid;
        }

        static void Download()
        {
            byte[] data = ReadAll(s_Session.GetFilesResource().DownloadSingleDocumentV30(new DownloadSingleDocumentSelectionJson { DocumentGuid = s_Upload.GUID, DownloadType = DownloadTypes.ORIGINAL }));
            Print("downloaded bytes", data.Length + ", same as uploaded: " + data.SequenceEqual(s_Content));
            Check(data.SequenceEqual(s_Content), "download byte for byte");
        }

        static void DocumentManagement()
        {
            var files = s_Session.GetFilesResource();
            var ws = s_Session.GetWorkspacesResource();
            Print("info", files.GetInfoV30(s_Upload.GUID).Name);
            ws.RenameDocumentV30(s_Upload.GUID, s_Room.Id, new UpdateDocumentJson { NewFileName = "report-final.txt", DeviceType = DeviceType.WINDOWS_PLUGIN });
            ws.MoveDocumentV30(s_Upload.GUID, s_Room.Id, new PathOrFolderIdJson { FolderId = s_SubFolder.Id });
            var doc = files.GetInfoV30(s_Upload.GUID);
            Print("renamed and moved", doc.Name + " in " + doc.Folder);
            var versions = files.GetDocumentsVersionsInfoV30(new GetDocumentsVersionsInfoJson { DocumentGuids = new HashSet<string> { s_Upload.GUID } });
            Print("versions", versions.UuidsToVersions.Single().Versions.Count);

            string scratch = Path.Combine(s_TempDir, "scratch.txt");
            File.WriteAllText(scratch, "to be deleted");
            var info = new SubmitDocumentsVdrJson { Folder = "/", Recipients = new RoomRecipientsJson(), DeviceType = DeviceType.WINDOWS_PLUGIN };
            var upload = s_Session.GetUploadManager().UploadDocumentToRoom(info, int.Parse(s_Room.Id), "scratch.txt", scratch, null);
            files.DeleteDocumentsV30(new DeleteDocumentsSelectionSdsJson { DocumentGuids = new HashSet<string> { upload.GUID } });
            Print("deleted", upload.GUID);
        }

        static void Permissions()
        {
            var ws = s_Session.GetWorkspacesResource();
            ws.AddEntityV30(s_Room.Id, new AddEntityVdrJson { PermittedEntity = new PermittedEntityFromUserJson { Address = "example.org", EntityType = EntityType.DOMAIN }, Role = "VIEWER" });
            Print("workspace entities", string.Join(", ", ws.EntityListV30(s_Room.Id).Items.Select(e => e.Address + ":" + e.Role)));
            ws.AddPermissionsV30(s_Room.Id, new VdrAddPermissionsJson
            {
                DocumentGuids = new HashSet<string> { s_Upload.GUID },
                PermittedEntities = new List<PermittedEntityFromUserJson> { new PermittedEntityFromUserJson { Address = "dave@example.org", EntityType = EntityType.USER } },
                PermissionSet = new PermissionSetJson { Print = YesNoDefault.NO, DownloadOriginal = YesNoDefault.YES },
            });
            Print("document permissions", s_Session.GetFilesResource().GetPermissionsV30(s_Upload.GUID).Total);
        }

        static void Users()
        {
            var users = s_Session.GetUsersResource();
            Print("user data", users.GetUserDataV30(null).FullName);
            string[] address = s_Email.Split('@');
            Print("advanced uploader", users.GetUserPlansV30(address[1], address[0]).EnableAdvancedUploader);
            Print("browsing data", string.Join(", ", users.ListUserBrowsingDataV30().Items.Select(i => i.Key + "=" + i.Value)));
        }

        static void Organization()
        {
            var org = s_Session.GetOrganizationsResource();
            Print("users", org.ListUsersV30(new GetUsersJson()).Total);
            Print("domains", string.Join(", ", org.ListDomainsV30(new ListDomainsJson()).Items.Select(d => d.Address)));
            bool comments = org.ListOrganizationPolicyV30().EnableComments == true;
            org.EditOrganizationPolicyV30(new EditOrganizationPolicyJson { EnableComments = !comments });
            Print("comments policy", comments + " -> " + org.ListOrganizationPolicyV30().EnableComments);
            Print("licence expires", org.GetOrganizationLicenseExpirationTimeV30(new OrgLicenseExpirationTimeRequestJson()).LicenseExpirationTime);
            Print("devices CSV", Encoding.UTF8.GetString(ReadAll(org.ExportUserDevicesV30(s_Email))).Split('\n').Length - 1 + " lines");
        }

        static void IntegratedApps()
        {
            var iapp = s_Session.GetIappResource();
            iapp.AddIappUsersV30(new AddIappUsersJson { IappUsers = new HashSet<IappUserJson> { new IappUserJson { UserAddress = "bob@example.com", IappUserLevel = IappUserLevel.SUPPORT } } });
            Print("integrated-app users", string.Join(", ", iapp.ListIappUsersV30(new ListIappUsersJson()).Items.Select(u => u.UserAddress + ":" + u.IappUserLevel)));
            iapp.CreateNewTierV30(new CreateNewTierJson { Name = "Gold " + s_Stamp, Description = "Example tier" });
            Print("tiers", string.Join(", ", iapp.ListTiersV30(new ListTierJson()).Items.Select(t => t.Name)));
        }

        static void Devices()
        {
            var devices = s_Session.GetDevicesResource();
            s_DeviceId = devices.CreateDeviceV30(new DeviceOperationAuthJson { Email = s_Email, Name = "example-device" }).Device;
            Print("device", s_DeviceId + ", users " + string.Join(", ", devices.ListUsersV30(s_DeviceId).AvailableUsers));
            Print("users to wipe", devices.ShouldWipeDeviceForUsersV30(new ShouldWipeDeviceForUsersJson { DeviceId = s_DeviceId, UserAddressesToCheckForWipe = { s_Email } }).UserAddressesToWipeOnDevice.Count);
            string[] address = s_Email.Split('@');
            devices.DeleteUserV30(address[1], s_DeviceId, address[0]);
            Print("users after removal", devices.ListUsersV30(s_DeviceId).AvailableUsers.Count);
        }

        static void Logs()
        {
            var logs = s_Session.GetLogsResource();
            logs.LogV30(new DeviceLogJson { Records = new List<DeviceLogRecordJson> { new DeviceLogRecordJson { Level = "INFO", Message = "example run " + s_Stamp } } });
            logs.LogDeviceV30(new DeviceActionLogJson { DeviceType = DeviceType.WINDOWS_PLUGIN, DeviceAction = DeviceAction.INSTALL, DeviceId = s_DeviceId, Version = "1.0" });
            Print("logged", "a record and a device action");
        }

        static void Search()
        {
            var found = s_Session.GetSearchResource().SearchV30(new SearchRequestJson { SearchString = "report-final" });
            Print("search", string.Join(", ", found.Items.OfType<DocumentJson>().Select(d => d.Name)));
            var inRoom = s_Session.GetWorkspacesResource().SearchDocumentsV30(new SearchDocumentsVdrJson { SearchString = "report", RoomIds = new List<string> { s_Room.Id } });
            Print("search in workspace", string.Join(", ", inRoom.Items.Select(d => d.Name)));
        }

        static void NotificationsAndFavorites()
        {
            var notifications = s_Session.GetNotificationsResource();
            var list = notifications.GetNotificationsV30(new ListNotificationsJson());
            Print("notifications", string.Join(" | ", list.Items.Select(n => n.MessageBody)));
            notifications.MarkNotificationsV30(new MarkNotificationJson { Uuids = new HashSet<string>(list.Items.Select(n => n.Uuid)), Value = true });
            Print("unread after marking", notifications.GetNotificationsV30(new ListNotificationsJson()).Items.Count(n => n.ReadDate == null));

            var items = s_Session.GetItemsResource();
            items.MarkItemsFavoriteV30(new MarkItemsStarredJson { DocumentGuids = new HashSet<string> { s_Upload.GUID }, Value = true });
            Print("favorites", string.Join(", ", items.GetFavoritesV30(new ListFavoriteItemsJson()).Items.OfType<DocumentJson>().Select(d => d.Name)));
        }

        static void TransientWorkspaces()
        {
            var tw = s_Session.GetTransientWorkspacesResource();
            var workspace = tw.CreateRoomV30(new CreateTransientWorkspaceJson { Name = "Cloud " + s_Stamp });
            tw.CreateFolderV30(new CreateTransientFolderJson { WorkspaceGuid = workspace.Uuid, Name = "Drafts" });
            string guid = tw.GenerateGuidV30(new GenerateTransientDocumentGuidJson { WorkspaceGuid = workspace.Uuid }).Guid;
            string file = Path.Combine(s_TempDir, "cloud.txt");
            File.WriteAllBytes(file, s_Content);
            Print("upload", tw.UploadDocumentByPostV30(guid, workspace.Uuid, new FileInfo(file), DeviceType.WINDOWS_PLUGIN, "cloud.txt", "cloud.txt", 0));
            tw.DocumentUploadCompleteV30(guid, workspace.Uuid);
            var submitted = tw.SubmitDocumentIfNewV30(workspace.Uuid, new SubmitTransientDocumentVdrJson { DocumentGuid = guid, DocumentName = "cloud.txt", Folder = "/Drafts", DeviceType = DeviceType.WINDOWS_PLUGIN });
            Print("submitted", submitted.Document.Path);
            var listed = tw.ListFoldersAndDocumentsV30(new ListTransientFoldersAndDocumentsJson { WorkspaceGuid = workspace.Uuid, FolderPath = "/Drafts" });
            Print("in /Drafts", string.Join(", ", listed.Items.OfType<TransientDocumentJson>().Select(d => d.Filename)));
            Print("deleted", tw.DeleteRoomV30(new DeleteTransientWorkspaceJson { WorkspaceGuid = workspace.Uuid }).Success);
        }

        static void IManageWorkspaces()
        {
            var im = s_Session.GetIManageWorkspacesResource();
            var workspace = im.CreateRoomV30(new IManageMatterInfoJson { Name = "Matter " + s_Stamp, MatterId = "M-1" });
            var folder = im.CreateFolderV30(new CreateIManageFolderJson { WorkspaceGuid = workspace.Uuid, Name = "Pleadings" });
            string guid = im.GenerateGuidV30(new GenerateTransientDocumentGuidJson { WorkspaceGuid = workspace.Uuid }).Guid;
            Print("upload", im.UploadDocumentByPostV30(guid, workspace.Uuid, new MemoryStream(s_Content), DeviceType.WINDOWS_PLUGIN, "brief.txt", "brief.txt", 0));
            im.DocumentUploadCompleteV30(guid, workspace.Uuid);
            var submitted = im.SubmitDocumentIfNewV30(workspace.Uuid, new SubmitIManageDocumentVdrJson { DocumentGuid = guid, DocumentName = "brief.txt", ParentItemId = folder.ItemId, DeviceType = DeviceType.WINDOWS_PLUGIN });
            Print("submitted", "item " + submitted.Document.ItemId);
            var listed = im.ListFoldersAndDocumentsV30(new ListIManageFoldersAndDocumentsJson { WorkspaceGuid = workspace.Uuid, FolderItemId = folder.ItemId });
            Print("in Pleadings", listed.Items.OfType<IManageDocumentJson>().Count() + " document(s)");
            Print("deleted", im.DeleteRoomV30(new DeleteIManageWorkspaceJson { WorkspaceGuid = workspace.Uuid }).Success);
        }

        static void Connectors()
        {
            var sp = s_Session.GetSharePointResource();
            sp.SetCredentialsV30(new SharePointCredentialsJson { SiteUrl = "https://sharepoint.example.org/sites/legal", Username = "svc-legal", Password = "sp-secret" });
            Print("SharePoint credentials", sp.GetCredentialsV30().Username);
            string file = Path.Combine(s_TempDir, "protected.txt");
            File.WriteAllBytes(file, s_Content);
            sp.UploadExternalDocumentV30("sp-item-" + s_Stamp, "v1", new FileInfo(file));
            byte[] sealedData = ReadAll(sp.SealDocumentV30(new ProtectorRequestJson { ExternalUUID = "sp-item-" + s_Stamp, VersionUuid = "v1" }));
            byte[] unsealed = ReadAll(sp.UnsealDocumentV30(new MemoryStream(sealedData), new FormDataContentDisposition("protected.txt", "protected.txt")));
            Print("sealed / unsealed", sealedData.Length + " / " + unsealed.Length + " bytes, same as uploaded: " + unsealed.SequenceEqual(s_Content));

            var cifs = s_Session.GetCIFSResource();
            cifs.SetCredentialsV30(new CIFSCredentialsJson { ExternalRepositoryName = "share1", WdUserName = "svc-share", WdPassword = "cifs-secret" });
            Print("CIFS credentials", cifs.GetCredentialsV30(new RetrieveCIFSCredentialsJson { ExternalRepositoryName = "share1" }).Username);
        }

        static void ViewerAndConversion()
        {
            Print("server version", s_Session.GetSystemPropertiesResource().SystemPropertiesV30().ServerVersion);
            Print("viewer key", s_Session.GetOnlineViewerResource().GetViewerInfoV30(s_Upload.GUID).ViewerKey);
            byte[] wopi = ReadAll(s_Session.GetWOPIResource().DownloadSingleDocumentV30(new DownloadSingleDocumentSelectionJson { DocumentGuid = s_Upload.GUID, VersionUuid = s_VersionUuid }));
            Print("WOPI download", wopi.Length + " bytes");
            Print("long URL", new ShortUrl(s_Session.Connection, s_Session).LongUrlV30(new UrlJson { Url = s_Server + "/s/" + s_Upload.GUID.Substring(0, 8) }).Url);
            byte[] converted = ReadAll(s_Session.GetConversionDocumentsResource().DownloadDocumentVcnv20(FileFormat.PDF, s_Upload.GUID, s_VersionUuid));
            Print("conversion download", converted.Length + " bytes");
        }

        static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
