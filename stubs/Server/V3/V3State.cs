// Stand-in for the product's REST server: what the API 3.0 calls of part 007 keep beyond Store (notifications,
// favorites, integrated-app users and tiers, connector credentials, cloud-storage and iManage
// workspaces), and the views they share. Guarded by Store.Lock like Store.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer.V3
{
    public class Notification
    {
        public string Uuid, Recipient, Sender, Header, Body;
        public DateTime Sent = DateTime.UtcNow;
        public DateTime? Read;
    }

    public class ExtItem
    {
        public string Id, Name, ParentId, Owner;        // ParentId null: the workspace root
        public bool IsFolder;
        public byte[] Data = new byte[0];
    }

    /// <summary>A cloud-storage ("transient") or iManage workspace with its folders and documents.</summary>
    public class ExtWorkspace
    {
        public string Uuid, Name, Description, Owner, Kind;   // Kind: "transient" or "imanage"
        public int Id;
        public List<ExtItem> Items = new List<ExtItem>();
    }

    public static class V3State
    {
        public static bool LicenceExpired;
        public static DateTime LicenceExpiration = DateTime.UtcNow.Date.AddDays(365);
        public static readonly Dictionary<int, string> RoomUuids = new Dictionary<int, string>();
        public static readonly Dictionary<long, string> FolderUuids = new Dictionary<long, string>();
        public static readonly List<Notification> Notifications = new List<Notification>();
        public static readonly Dictionary<string, HashSet<string>> Favorites = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        public static readonly Dictionary<string, string> IappUsers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public static readonly List<JObject> Tiers = new List<JObject>();
        public static readonly Dictionary<string, JObject> SharePointCredentials = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        public static readonly Dictionary<string, JObject> CifsCredentials = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        public static readonly List<ExtWorkspace> ExtWorkspaces = new List<ExtWorkspace>();
        static int s_NextExt = 1000;

        public static string RoomUuid(Room room)
        {
            if (!RoomUuids.TryGetValue(room.Id, out var uuid)) RoomUuids[room.Id] = uuid = Store.NewId();
            return uuid;
        }

        public static string FolderUuid(Folder folder)
        {
            if (!FolderUuids.TryGetValue(folder.Id, out var uuid)) FolderUuids[folder.Id] = uuid = Store.NewId();
            return uuid;
        }

        public static Room RoomByUuid(User user, string uuid)
        {
            var id = RoomUuids.FirstOrDefault(p => p.Value == uuid).Key;
            return Api.RoomFor(user, id);
        }

        public static Folder FolderByUuid(string uuid)
        {
            var id = FolderUuids.FirstOrDefault(p => p.Value == uuid).Key;
            return Store.Folders.FirstOrDefault(f => f.Id == id && !f.Deleted);
        }

        public static ExtWorkspace NewExtWorkspace(string kind, string name, string description, string owner)
        {
            var ws = new ExtWorkspace { Uuid = Store.NewId(), Id = s_NextExt++, Name = name, Description = description, Owner = owner, Kind = kind };
            ExtWorkspaces.Add(ws);
            return ws;
        }

        public static ExtWorkspace ExtFor(User user, string kind, string uuid)
        {
            var ws = ExtWorkspaces.FirstOrDefault(w => w.Kind == kind && w.Uuid == uuid && string.Equals(w.Owner, user.Email, StringComparison.OrdinalIgnoreCase));
            if (ws == null) throw new ApiError(404, 351, "Workspace " + uuid + " does not exist");
            return ws;
        }

        public static void Notify(string recipient, string sender, string header, string body)
        {
            Notifications.Add(new Notification { Uuid = Store.NewId(), Recipient = recipient, Sender = sender, Header = header, Body = body });
        }

        // ---- views (API 3.0 member names) ----

        public static JObject Room(Room room, User user)
        {
            var role = Api.RoleIn(room, user) ?? "VISITORS";
            return new JObject
            {
                ["id"] = room.Id.ToString(), ["uuid"] = RoomUuid(room), ["name"] = room.Name, ["description"] = room.Description ?? "",
                ["accessLevel"] = Api.LevelOf(role), ["explicitRoom"] = true, ["explicit"] = true, ["product"] = room.Product,
                ["rootFolderUuid"] = FolderUuid(Store.Root(room.Id)), ["roomCapabilities"] = new JArray(),
                ["totalFilesCount"] = Store.Docs.Count(d => d.RoomId == room.Id && !d.Deleted),
                ["totalFoldersCount"] = Store.Folders.Count(f => f.RoomId == room.Id && f.ParentId != null && !f.Deleted),
            };
        }

        public static JObject Folder(Folder f, bool tree)
        {
            var parent = f.ParentId == null ? null : Store.Folders.FirstOrDefault(p => p.Id == f.ParentId);
            var o = new JObject
            {
                ["id"] = f.Id, ["uuid"] = FolderUuid(f), ["name"] = f.Name, ["fullPath"] = "/" + Store.PathOf(f),
                ["parentId"] = f.ParentId, ["parentGuid"] = parent == null ? null : FolderUuid(parent), ["room"] = f.RoomId.ToString(),
                ["hasSubfolders"] = Store.Children(f).Any(), ["updateDate"] = Api.Iso(f.Updated),
            };
            if (tree) o["subFolders"] = new JArray(Store.Children(f).Select(c => Folder(c, true)));
            return o;
        }

        /// <summary>Api.DocJson with the dates as ISO text and the folder's uuid.</summary>
        public static JObject Doc(Doc doc, User user)
        {
            var o = Api.DocJson(doc, user);
            o["modifiedDate"] = Api.Iso(doc.Modified);
            o["creationDate"] = Api.Iso(doc.Created);
            o["annotationsList"] = new JObject();
            o["permissionsJson"] = new JObject();
            var folder = doc.FolderId == null ? null : Store.Folders.FirstOrDefault(f => f.Id == doc.FolderId);
            if (folder != null) o["folderUuid"] = FolderUuid(folder);
            return o;
        }

        public static JObject List(IEnumerable<JToken> items, bool paging = false)
        {
            var arr = new JArray(items);
            var o = new JObject { ["total"] = arr.Count, ["items"] = arr };
            if (paging) o["offset"] = 0;
            return o;
        }

        public static JObject Bulk()
        {
            return new JObject { ["success"] = "FULL", ["fullSuccess"] = true, ["problematicItems"] = new JArray() };
        }

        /// <summary>An item of a list whose declared item type is the abstract BaseJson: "@class" first.</summary>
        public static JObject Typed(string serverClass, JObject item)
        {
            var o = new JObject { ["@class"] = "com.lanneto.api.json." + serverClass };
            foreach (var p in item.Properties()) o[p.Name] = p.Value;
            return o;
        }

        /// <summary>
        /// Runs a handler with the signed-in user, under the store lock. The connection is not kept
        /// after the answer: under Mono a kept connection may fail the client's next request on it.
        /// </summary>
        public static void Locked(Ctx ctx, Action<User> handler)
        {
            ctx.Res.KeepAlive = false;
            lock (Store.Lock) handler(ctx.Auth());
        }

        /// <summary>Writes a multipart upload ("start", "documentName", "data") into the content of that guid; answers "success".</summary>
        public static void StoreUpload(Ctx ctx, User user, string guid)
        {
            if (!Store.Contents.TryGetValue(guid, out var content))
                Store.Contents[guid] = content = new Content { Guid = guid, Owner = user.Email };
            if (!ctx.Form.TryGetValue("data", out var data)) throw new ApiError(400, 328, "No content");
            long start = ctx.Form.TryGetValue("start", out var s) ? long.Parse(s.Text.Trim()) : 0;
            content.FileName = ctx.Form.TryGetValue("documentName", out var n) && n.Text.Trim() != "" ? n.Text.Trim() : data.FileName;
            content.Data.Position = start;
            content.Data.Write(data.Data, 0, data.Data.Length);
            ctx.Text("success");
        }
    }
}
