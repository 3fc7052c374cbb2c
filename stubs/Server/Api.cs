// Stand-in for the product's REST server: start-up, and the shared views (room, folder, document JSON) and access rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public static class Api
    {
        /// <summary>DateTime members go out as "\/Date(ms)\/", which the client's JavaScriptSerializer reads.</summary>
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
        };

        public static int Main(string[] args)
        {
            int port = 0;
            string seed = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--seed") seed = args[++i];
            }
            if (port == 0)
            {
                Console.Error.WriteLine("usage: mono Server.exe --port <port> [--seed <seed.json>]");
                return 2;
            }
            if (seed != null) Store.Seed(seed);
            else { Store.DocumentTypes = new JArray(); Store.Roles = new JArray(); }
            new Router().Start(port);
            return 0;
        }

        // ---- dates ----

        /// <summary>Reads a client date ("2024-05-01T10:20:30+0200", ISO, or "\/Date(ms)\/"); null when absent.</summary>
        public static DateTime? Date(string text)
        {
            if (string.IsNullOrEmpty(text) || text == "null") return null;
            var ms = Regex.Match(text, @"Date\((-?\d+)");
            if (ms.Success) return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(ms.Groups[1].Value));
            text = Regex.Replace(text, @"([+-]\d\d)(\d\d)$", "$1:$2");
            return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture).UtcDateTime;
        }

        public static string Iso(DateTime d) { return d.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture); }

        public static ulong Unix(DateTime d) { return (ulong)Math.Max(0, (d.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds); }

        // ---- access ----

        public static readonly string[] AllCapabilities =
        {
            "CRUD_GROUPS", "EDIT_PERMISSIONS", "CRU_FOLDERS", "MOVE_DOCS_FOLDERS", "OPEN_ALL_DOCS", "UPDATE_ALL_DOCS", "DELETE_ALL_DOCS",
            "UPLOAD_DOCUMENT", "TRACK_ALL_DOCS", "MANIPULATE_TAGS", "MANIPULATE_CLASSIFICATION", "MANIPULATE_ALERTS", "SEND_EMAILS",
            "DELETE_ROOM", "VIEW_ALL_DOCS", "VIEW_PERMISSIONS", "VIEW_ROOM", "LIST_DOCUMENT_VERSIONS", "SET_DOCUMENT_CURRENT_VERSION",
            "EXPORT_ROOM_LOG", "VIEW_GROUPS", "EDIT_ENTITIES_PERMISSIONS", "SHARE_ROOM", "MANAGE_EXTERNAL_DATA", "CAN_COPY_DOC_TO_EXCHANGE", "CAN_RENAME",
        };

        public static string[] CapabilitiesOf(string role)
        {
            switch (role)
            {
                case "ADMINS": return AllCapabilities;
                case "CONTRIBUTORS":
                    return new[] { "CRU_FOLDERS", "MOVE_DOCS_FOLDERS", "OPEN_ALL_DOCS", "UPDATE_ALL_DOCS", "UPLOAD_DOCUMENT", "SEND_EMAILS",
                                   "VIEW_ALL_DOCS", "VIEW_ROOM", "LIST_DOCUMENT_VERSIONS", "VIEW_GROUPS", "CAN_COPY_DOC_TO_EXCHANGE" };
                default: return new[] { "OPEN_ALL_DOCS", "VIEW_ALL_DOCS", "VIEW_ROOM" };
            }
        }

        static readonly string[] s_RoleOrder = { "ADMINS", "CONTRIBUTORS", "VISITORS" };

        /// <summary>The user's strongest role in the room (through a user, group, domain or everyone entity), or null.</summary>
        public static string RoleIn(Room room, User user)
        {
            if (room == null || room.Deleted || user == null) return null;
            var domain = user.Email.Substring(user.Email.IndexOf('@') + 1);
            var roles = new List<string>();
            foreach (var e in room.Entities)
            {
                switch (e.EntityType)
                {
                    case "USER": if (string.Equals(e.Address, user.Email, StringComparison.OrdinalIgnoreCase)) roles.Add(e.Role); break;
                    case "DOMAIN": if (string.Equals(e.Address, domain, StringComparison.OrdinalIgnoreCase)) roles.Add(e.Role); break;
                    case "EVERYONE": roles.Add(e.Role); break;
                    case "GROUP":
                        var g = room.Groups.FirstOrDefault(x => x.Name == e.Address);
                        if (g != null && g.Members.Any(m => string.Equals(m, user.Email, StringComparison.OrdinalIgnoreCase))) roles.Add(e.Role);
                        break;
                }
            }
            return s_RoleOrder.FirstOrDefault(roles.Contains);
        }

        public static string LevelOf(string role) { return role == "ADMINS" ? "ADMIN" : role == "CONTRIBUTORS" ? "CONTRIBUTOR" : "VIEWER"; }

        /// <summary>The room the user is in; 351 otherwise.</summary>
        public static Room RoomFor(User user, int roomId)
        {
            var room = Store.Rooms.FirstOrDefault(r => r.Id == roomId);
            if (RoleIn(room, user) == null) throw new ApiError(404, 351, "Workspace " + roomId + " does not exist");
            return room;
        }

        public static Room WritableRoom(User user, int roomId)
        {
            var room = RoomFor(user, roomId);
            if (RoleIn(room, user) == "VISITORS") throw new ApiError(403, 350, "Not allowed in workspace " + roomId);
            return room;
        }

        public static Room AdminRoom(User user, int roomId)
        {
            var room = RoomFor(user, roomId);
            if (RoleIn(room, user) != "ADMINS") throw new ApiError(403, 350, "User is not an administrator of workspace " + roomId);
            return room;
        }

        public static bool CanSee(Doc doc, User user)
        {
            if (doc.RoomId == 0)
                return string.Equals(doc.Owner, user.Email, StringComparison.OrdinalIgnoreCase) || doc.Recipients.Any(r => string.Equals(r, user.Email, StringComparison.OrdinalIgnoreCase));
            return RoleIn(Store.Rooms.FirstOrDefault(r => r.Id == doc.RoomId), user) != null;
        }

        public static bool CanWrite(Doc doc, User user)
        {
            if (doc.RoomId == 0) return string.Equals(doc.Owner, user.Email, StringComparison.OrdinalIgnoreCase);
            var role = RoleIn(Store.Rooms.FirstOrDefault(r => r.Id == doc.RoomId), user);
            return role == "ADMINS" || role == "CONTRIBUTORS";
        }

        /// <summary>A live document the user may see; 300 (missing) or 320 (deleted) otherwise.</summary>
        public static Doc DocFor(User user, string guid, bool allowGone = false)
        {
            var doc = Store.Docs.FirstOrDefault(d => string.Equals(d.Guid, guid, StringComparison.OrdinalIgnoreCase));
            if (doc == null || !CanSee(doc, user)) throw new ApiError(404, 300, "Document " + guid + " does not exist");
            if (!allowGone && doc.Deleted) throw new ApiError(404, 320, "Document " + guid + " was deleted");
            if (!allowGone && doc.Revoked) throw new ApiError(404, 300, "Document " + guid + " was revoked");
            return doc;
        }

        public static Folder FolderFor(Room room, long? folderId)
        {
            if (folderId == null) return Store.Root(room.Id);
            var f = Store.Folders.FirstOrDefault(x => x.Id == folderId && x.RoomId == room.Id && !x.Deleted);
            if (f == null) throw new ApiError(404, 354, "Folder " + folderId + " does not exist");
            return f;
        }

        // ---- views ----

        public static JObject RoomJson(Room room, User user)
        {
            var role = RoleIn(room, user) ?? "VISITORS";
            var creator = Store.FindUser(room.Creator);
            return new JObject
            {
                ["id"] = room.Id.ToString(), ["name"] = room.Name, ["description"] = room.Description ?? "",
                ["accessLevel"] = LevelOf(role), ["explicitRoom"] = "true", ["product"] = room.Product,
                ["Shared"] = room.Entities.Count(e => e.EntityType != "USER" || !string.Equals(e.Address, room.Creator, StringComparison.OrdinalIgnoreCase)) > 0,
                ["PersonalWorkspaceFlag"] = room.Personal,
                ["Creator"] = new JObject { ["Name"] = creator?.FullName ?? room.Creator ?? "", ["Address"] = room.Creator ?? "" },
                ["Hyperlink"] = "/workspaces/" + room.Id,
                ["RoomCapabilities"] = new JArray(room.Capabilities ?? CapabilitiesOf(role).ToList()),
                ["syncPolicy"] = SyncPolicy(), ["workspacesPolicy"] = new JObject(), ["organizationPolicyJson"] = OrgPolicy(user),
                ["externalIdentifier"] = room.External,
            };
        }

        public static JObject SyncPolicy()
        {
            return new JObject { ["BlackListExpressions"] = new JArray(), ["WhiteListExpressions"] = new JArray("*"), ["MaxSize"] = 0 };
        }

        public static JObject OrgPolicy(User user)
        {
            var policy = (JObject)(user?.OrgPolicy?.DeepClone() ?? new JObject { ["AllowDownloadOriginal"] = true, ["AllowDownloadProtected"] = true, ["EnableBandwidthLimit"] = false });
            if ((bool?)policy["EnableBandwidthLimit"] == true)
            {
                // the client reads both limits whenever the limit is on
                policy["UploadBandwidthLimit"] = policy["UploadBandwidthLimit"] ?? 0;
                policy["DownloadBandwidthLimit"] = policy["DownloadBandwidthLimit"] ?? 0;
            }
            return policy;
        }

        /// <summary>A folder and its subfolders (ServerFolder); capabilities by the user's role in the room.</summary>
        public static JObject FolderJson(Folder f, User user)
        {
            return FolderJson(f, CapabilitiesOf(RoleIn(Store.Rooms.FirstOrDefault(r => r.Id == f.RoomId), user) ?? "VISITORS"));
        }

        static JObject FolderJson(Folder f, string[] caps)
        {
            return new JObject
            {
                ["Id"] = f.Id, ["Name"] = f.Name, ["FullPath"] = Store.PathOf(f), ["Parent"] = f.ParentId?.ToString() ?? "",
                ["Room"] = f.RoomId, ["UpdateDate"] = f.Updated, ["FolderCapabilities"] = new JArray(caps),
                ["SubFolders"] = new JArray(Store.Children(f).Select(c => FolderJson(c, caps))),
            };
        }

        /// <summary>Permissions of the user on the document (DocPermissions members): those edited for the user, the user's domain or group first.</summary>
        public static JObject Permissions(Doc doc, User user)
        {
            var groups = Store.Rooms.FirstOrDefault(r => r.Id == doc.RoomId)?.Groups.Where(g => g.Members.Contains(user.Email, StringComparer.OrdinalIgnoreCase)).Select(g => g.Name);
            var own = new[] { user.Email, user.Email.Substring(user.Email.IndexOf('@') + 1) }.Concat(groups ?? new string[0]).Where(doc.EntityPermissions.ContainsKey).Select(e => doc.EntityPermissions[e]).FirstOrDefault() ?? doc.Permissions;
            if (own != null) return (JObject)own.DeepClone();
            var full = CanWrite(doc, user) || string.Equals(doc.Owner, user.Email, StringComparison.OrdinalIgnoreCase);
            return new JObject
            {
                ["downloadOriginal"] = full, ["download"] = true, ["copy"] = full, ["print"] = full, ["edit"] = full,
                ["spotlight"] = false, ["watermark"] = !full, ["expirationDate"] = DateTime.MinValue, ["neverExpires"] = true, ["progAccess"] = full,
            };
        }

        public static JObject DocJson(Doc doc, User user)
        {
            var cur = doc.Current;
            var folder = doc.FolderId == null ? null : Store.Folders.FirstOrDefault(f => f.Id == doc.FolderId);
            var role = doc.RoomId == 0 ? null : RoleIn(Store.Rooms.FirstOrDefault(r => r.Id == doc.RoomId), user);
            return new JObject
            {
                ["guid"] = doc.Guid, ["name"] = doc.Name, ["documentName"] = doc.Name, ["filename"] = doc.Name, ["convertedName"] = doc.Name,
                ["folder"] = "/" + (folder == null ? "" : Store.PathOf(folder)), ["folderId"] = doc.FolderId,
                ["room"] = doc.RoomId.ToString(), ["contentType"] = doc.ContentType, ["type"] = doc.ContentType,
                ["accessLevel"] = role == null ? "ADMIN" : LevelOf(role), ["sender"] = doc.Owner, ["classification"] = doc.Classification,
                ["originalSize"] = cur.Data.Length, ["downloadSize"] = cur.Data.Length, ["downloadPdfSize"] = cur.Data.Length,
                ["lastUpdateDate"] = Iso(doc.Updated), ["lastUpdated"] = Iso(doc.Updated), ["modifiedDate"] = doc.Modified,
                ["documentCurrentVersion"] = new JObject { ["currentVersionUuid"] = cur.Uuid, ["currentDocVersionUpdateDate"] = Iso(cur.Updated) },
                ["permissionsJson"] = Permissions(doc, user),
                ["annotationsList"] = new JObject { ["annotationRecordJsons"] = new JArray(doc.Annotations.Keys.Select(a => new JObject { ["annotatingUserAddress"] = a, ["annotationUpdateDate"] = doc.Updated })) },
                ["cacheStatus"] = "CACHED", ["licenseHoursValid"] = 48, ["rmsEnabled"] = false, ["pdfConversionStatus"] = "COMPLETED",
                ["url"] = "/documents/" + doc.Guid + "/download", ["previewUrl"] = "/documents/" + doc.Guid + "/preview", ["viewerUrl"] = "/viewer/" + doc.Guid,
                ["openToAnyone"] = false, ["supportedFileType"] = true,
                ["status"] = new JObject { ["statusCode"] = 0, ["documentState"] = "COMPLETED", ["errorText"] = null },
            };
        }

        public static JObject List(IEnumerable<JObject> items, bool totalAsString = true)
        {
            var arr = new JArray(items);
            return new JObject { ["total"] = totalAsString ? (JToken)arr.Count.ToString() : arr.Count, ["items"] = arr };
        }

        public static JObject Bulk(IEnumerable<string> failedIds = null, int code = 0, string text = null)
        {
            var problems = new JArray((failedIds ?? Enumerable.Empty<string>()).Select(id => new JObject
            {
                ["ItemId"] = id,
                ["Errors"] = new JArray(new JObject { ["ErrorCode"] = code, ["ErrorMessage"] = text, ["IsAggregatedMessage"] = false, ["ErrorArgs"] = new JArray() }),
            }));
            var full = problems.Count == 0;
            return new JObject { ["FullSuccess"] = full, ["Success"] = full ? "FULL" : "PARTIAL", ["ProblematicItems"] = problems };
        }

        public static void Log(string kind, User user, JObject data)
        {
            data = (JObject)data.DeepClone();
            data["kind"] = kind;
            data["user"] = user?.Email;
            data["serverTime"] = Iso(DateTime.UtcNow);
            Store.Actions.Add(data);
        }

        /// <summary>GET on a plain path under the server root (ApiSession.DownloadFile/DownloadString; no auth).</summary>
        public static bool ServeFile(Ctx ctx, string path)
        {
            lock (Store.Lock)
            {
                if (!Store.Files.TryGetValue(path.TrimStart('/'), out var data)) return false;
                ctx.File(data, System.IO.Path.GetFileName(path));
                return true;
            }
        }
    }
}
