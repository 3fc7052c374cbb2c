// Stand-in for the product's REST server, API 3.0 (part 007): workspaces, folders, permissions, document upload,
// download and management, search, viewer, WOPI, conversion and short URLs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StubServer.V3
{
    public class RoomsV3 : IRouteModule
    {
        public void Register(Router r)
        {
            // ---- workspaces ----
            r.Add("POST", "rooms/list", ctx => V3State.Locked(ctx, user =>
                ctx.Json(V3State.List(Store.Rooms.Where(x => !x.Deleted && Api.RoleIn(x, user) != null).Select(x => V3State.Room(x, user))))), "3.0");
            r.Add("POST", "rooms/create", ctx => V3State.Locked(ctx, user =>
            {
                var name = ctx.Str("name");
                if (string.IsNullOrEmpty(name)) throw new ApiError(400, 400, "No workspace name");
                Func<string, bool> taken = n => Store.Rooms.Any(x => !x.Deleted && Api.RoleIn(x, user) != null && string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase));
                if (taken(name))
                {
                    if (!ctx.Bool("renameIfExists")) throw new ApiError(400, 308, "A workspace named " + name + " already exists");
                    int i = 1;
                    while (taken(name + " (" + i + ")")) i++;
                    name = name + " (" + i + ")";
                }
                var room = Store.AddRoom(name, user.Email);
                room.Description = ctx.Str("description") ?? "";
                foreach (var admin in new[] { user.Email }.Concat(ctx.List("administrators")).Distinct(StringComparer.OrdinalIgnoreCase))
                    room.Entities.Add(new Entity { Address = admin, Role = "ADMINS", Name = Store.FindUser(admin)?.FullName ?? admin });
                ctx.Json(V3State.Room(room, user));
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/info", ctx => V3State.Locked(ctx, user => ctx.Json(V3State.Room(Api.RoomFor(user, ctx.IntParam("id")), user))), "3.0");
            r.Add("POST", "rooms/{id:int}/members/add", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                var role = Store.RoleOfLevel(ctx.Str("usersRole") ?? "VIEWER");
                foreach (JObject m in ctx.B("newMembers") as JArray ?? new JArray())
                {
                    var entity = (m["permittedEntity"] ?? m["group"]) as JObject;
                    if (entity == null) continue;
                    AddEntity(room, (string)entity["address"], (string)entity["entityType"] ?? "USER", role, user);
                }
                ctx.Text("success");
            }), "3.0");

            // ---- folders ----
            r.Add("GET", "rooms/{id:int}/folders", ctx => V3State.Locked(ctx, user =>
                ctx.Json(V3State.Folder(Store.Root(Api.RoomFor(user, ctx.IntParam("id")).Id), true))), "3.0");
            r.Add("POST", "rooms/folders/create", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, (int)(ctx.Long("roomId") ?? 0));
                var parent = Api.FolderFor(room, ctx.Long("parentId"));
                var name = ctx.Str("name");
                if (string.IsNullOrEmpty(name)) throw new ApiError(400, 400, "No folder name");
                if (Store.Children(parent).Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) throw new ApiError(400, 308, "The folder " + name + " exists");
                var folder = Store.AddFolder(room.Id, parent.Id, name);
                ctx.Json(V3State.Folder(folder, false));
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/folders/documents/list", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                var root = Store.Root(room.Id);
                ctx.Json(new JObject
                {
                    ["folders"] = new JArray(Store.Children(root).Select(f => V3State.Folder(f, false))),
                    ["documents"] = new JArray(Store.Docs.Where(d => d.RoomId == room.Id && d.FolderId == root.Id && !d.Deleted).Select(d => V3State.Doc(d, user))),
                });
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/folders/rename", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var folder = FindFolder(room, ctx.Long("folderId"), ctx.Str("folderGuid"), ctx.Str("path"));
                folder.Name = ctx.Str("newFolderName") ?? throw new ApiError(400, 400, "No folder name");
                folder.Updated = DateTime.UtcNow;
                ctx.Text("success");
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/folders/move", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var folder = FindFolder(room, ctx.Long("currentFolderID"), ctx.Str("currentFolderGuid"), ctx.Str("currentPath"));
                var target = Store.FindPath(room.Id, ctx.Str("newPath")) ?? throw new ApiError(404, 354, "Folder " + ctx.Str("newPath") + " does not exist");
                folder.ParentId = target.Id;
                folder.Updated = DateTime.UtcNow;
                ctx.Json(V3State.Bulk());
            }), "3.0");

            // ---- permissions ----
            r.Add("POST", "rooms/{id:int}/entities/add", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                var entity = ctx.B("permittedEntity") as JObject ?? throw new ApiError(400, 400, "No entity");
                AddEntity(room, (string)entity["address"], (string)entity["entityType"] ?? "USER", Store.RoleOfLevel(ctx.Str("role") ?? "VIEWER"), user);
                ctx.Text("success");
            }), "3.0");
            r.Add("GET", "rooms/{id:int}/entities", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                ctx.Json(V3State.List(room.Entities.Select((e, i) => new JObject
                {
                    ["id"] = (i + 1).ToString(), ["address"] = e.Address, ["entityType"] = e.EntityType, ["name"] = e.Name ?? e.Address,
                    ["role"] = e.Role, ["permissionDownloadOriginal"] = e.Role != "VISITORS",
                })));
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/documents/permissions/add", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                var set = ctx.B("permissionSet") as JObject ?? new JObject();
                foreach (var guid in ctx.List("documentGuids"))
                {
                    var doc = Api.DocFor(user, guid);
                    if (doc.RoomId != room.Id) throw new ApiError(400, 310, "Document " + guid + " is not in workspace " + room.Id);
                    foreach (JObject e in ctx.B("permittedEntities") as JArray ?? new JArray())
                    {
                        var address = (string)e["address"];
                        if (!doc.Recipients.Contains(address, StringComparer.OrdinalIgnoreCase)) doc.Recipients.Add(address);
                    }
                    // YES and NO of the permission set turn the document's permissions on and off; DEFAULT keeps them.
                    var permissions = Api.Permissions(doc, user);
                    foreach (var p in set.Properties().Where(p => (string)p.Value == "YES" || (string)p.Value == "NO"))
                        permissions[p.Name == "programmaticAccess" ? "progAccess" : p.Name == "downloadControlled" ? "download" : p.Name] = (string)p.Value == "YES";
                    doc.Permissions = permissions;
                }
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("GET", "documents/{guid}/permissions", ctx => V3State.Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                var room = Store.Rooms.FirstOrDefault(x => x.Id == doc.RoomId);
                var entities = (room?.Entities.Select(e => e.Address) ?? Enumerable.Empty<string>()).Concat(doc.Recipients).Distinct(StringComparer.OrdinalIgnoreCase);
                ctx.Json(V3State.List(entities.Select(a => new JObject
                {
                    ["permittedEntity"] = new JObject { ["address"] = a }, ["permissions"] = (JToken)doc.Permissions?.DeepClone() ?? new JObject(),
                })));
            }), "3.0");

            // ---- upload ----
            r.Add("POST", "documents/create", ctx => V3State.Locked(ctx, user =>
            {
                var guid = Store.NewId();
                Store.Contents[guid] = new Content { Guid = guid, Owner = user.Email };
                ctx.Json(new JObject { ["guid"] = guid });
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/documents/{guid}/upload", ctx => V3State.Locked(ctx, user =>
            {
                Api.WritableRoom(user, ctx.IntParam("id"));
                V3State.StoreUpload(ctx, user, ctx.Param("guid"));
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/documents/{guid}/upload/completed", ctx => V3State.Locked(ctx, user =>
            {
                Completed(ctx.Param("guid"));
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("GET", "documents/{guid}/chunks", ctx => V3State.Locked(ctx, user =>
            {
                Store.Contents.TryGetValue(ctx.Param("guid"), out var content);
                var size = content?.Data.Length ?? 0;
                ctx.Json(new JObject { ["chunks"] = new JArray(size == 0 ? new JObject[0] : new[] { new JObject { ["start"] = 0, ["size"] = size } }) });
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/documents/submit", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var folder = ctx.Long("folderId") != null ? Api.FolderFor(room, ctx.Long("folderId"))
                           : Store.FindPath(room.Id, ctx.Str("folder")) ?? throw new ApiError(404, 354, "Folder " + ctx.Str("folder") + " does not exist");
                var results = new List<JObject>();
                foreach (var guid in ctx.List("documentGuids"))
                {
                    if (!Store.Contents.TryGetValue(guid, out var content) || !content.Completed) throw new ApiError(400, 328, "No content for " + guid);
                    var doc = Store.AddDoc(room.Id, folder.Id, content.FileName, content.Data.ToArray(), user.Email, guid);
                    foreach (var e in room.Entities.Where(e => e.EntityType == "USER"))
                        V3State.Notify(e.Address, user.Email, "New document", doc.Name + " was added to " + room.Name);
                    results.Add(V3State.Doc(doc, user));
                }
                ctx.Json(V3State.List(results));
            }), "3.0");
            r.Add("GET", "documents/{guid}", ctx => V3State.Locked(ctx, user =>
            {
                var guid = ctx.Param("guid");
                var doc = Store.Docs.FirstOrDefault(d => string.Equals(d.Guid, guid, StringComparison.OrdinalIgnoreCase));
                if (doc == null && Store.Contents.TryGetValue(guid, out var content) && string.Equals(content.Owner, user.Email, StringComparison.OrdinalIgnoreCase))
                {
                    // Uploaded content not yet submitted: its conversion is done once the upload completed.
                    ctx.Json(new JObject
                    {
                        ["guid"] = guid, ["name"] = content.FileName, ["originalSize"] = content.Data.Length,
                        ["status"] = new JObject { ["documentState"] = content.Completed ? "COMPLETED" : "IN_PROGRESS", ["statusCode"] = 0 },
                        ["documentCurrentVersion"] = new JObject { ["currentVersionUuid"] = guid },
                    });
                    return;
                }
                ctx.Json(V3State.Doc(Api.DocFor(user, guid, ctx.Query["fetchEvenIfDeleted"] == "True"), user));
            }), "3.0");

            // ---- download ----
            r.Add("POST", "documents/download", ctx => V3State.Locked(ctx, user => Download(ctx, user)), "3.0");
            r.Add("POST", "wopi/download", ctx => V3State.Locked(ctx, user => Download(ctx, user)), "3.0");
            r.Add("GET", "documents/{guid}/{version}/{format}", ctx => V3State.Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                var version = doc.Versions.FirstOrDefault(v => v.Uuid == ctx.Param("version")) ?? throw new ApiError(404, 300, "No such version");
                ctx.File(version.Data, System.IO.Path.GetFileNameWithoutExtension(doc.Name) + "." + ctx.Param("format").ToLowerInvariant());
            }), "cnv-2.0");

            // ---- document management ----
            r.Add("POST", "rooms/{id:int}/documents/{guid}/rename", ctx => V3State.Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                if (doc.RoomId != ctx.IntParam("id") || !Api.CanWrite(doc, user)) throw new ApiError(403, 104, "No permission to edit " + doc.Guid);
                doc.Name = ctx.Str("newFileName") ?? throw new ApiError(400, 400, "No name");
                doc.Modified = doc.Updated = DateTime.UtcNow;
                ctx.Text("success");
            }), "3.0");
            r.Add("POST", "rooms/{id:int}/documents/{guid}/move", ctx => V3State.Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var doc = Api.DocFor(user, ctx.Param("guid"));
                doc.FolderId = FindFolder(room, ctx.Long("folderId"), ctx.Str("folderGuid"), ctx.Str("path")).Id;
                doc.Updated = DateTime.UtcNow;
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "documents/versions/list", ctx => V3State.Locked(ctx, user =>
                ctx.Json(new JObject
                {
                    ["uuidsToVersions"] = new JArray(ctx.List("documentGuids").Select(g => Api.DocFor(user, g)).Select(d => new JObject
                    {
                        ["uuid"] = d.Guid,
                        ["versions"] = new JArray(d.Versions.Select(v => new JObject
                        {
                            ["versionUuid"] = v.Uuid, ["versionCreatorAddress"] = v.Creator, ["filename"] = v.Filename, ["versionSize"] = v.Data.Length,
                            ["creationDate"] = Api.Iso(v.Created), ["isCurrentVersion"] = v == d.Current,
                        })),
                    })),
                })), "3.0");
            r.Add("POST", "documents/delete", ctx => V3State.Locked(ctx, user =>
            {
                foreach (var doc in ctx.List("documentGuids").Select(g => Api.DocFor(user, g)).ToList())
                {
                    if (!Api.CanWrite(doc, user)) throw new ApiError(403, 104, "No permission to delete " + doc.Guid);
                    doc.Deleted = true;
                    doc.DeletedAt = DateTime.UtcNow;
                }
                ctx.Json(V3State.Bulk());
            }), "3.0");

            // ---- search ----
            r.Add("POST", "search/", ctx => V3State.Locked(ctx, user =>
            {
                var text = ctx.Str("searchString") ?? "";
                var docs = Store.Docs.Where(d => !d.Deleted && !d.Revoked && Api.CanSee(d, user) && d.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                ctx.Json(V3State.List(docs.Select(d => V3State.Typed("DocumentJson", V3State.Doc(d, user))), true));
            }), "3.0");
            r.Add("POST", "rooms/documents/search", ctx => V3State.Locked(ctx, user =>
            {
                var text = ctx.Str("searchString") ?? "";
                var rooms = ctx.List("roomIds");
                var docs = Store.Docs.Where(d => d.RoomId != 0 && !d.Deleted && Api.CanSee(d, user) && (rooms.Count == 0 || rooms.Contains(d.RoomId.ToString()))
                                                 && d.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                ctx.Json(V3State.List(docs.Select(d => V3State.Doc(d, user)), true));
            }), "3.0");

            // ---- viewer, short URLs ----
            r.Add("GET", "onlineViewer/{guid}/viewer", ctx => V3State.Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                var permissions = Api.Permissions(doc, user);
                ctx.Json(new JObject
                {
                    ["viewerKey"] = doc.Guid + ":" + (ctx.Query["versionUUID"] is string v && v != "" ? v : doc.Current.Uuid),
                    ["canPrint"] = permissions["print"], ["canCopy"] = permissions["copy"], ["canDownloadOriginal"] = permissions["downloadOriginal"],
                    ["downloadOriginalURL"] = ctx.ServerUrl + "/documents/" + doc.Guid + "/download", ["preview"] = false, ["layoutMode"] = "SINGLE_PAGE",
                });
            }), "3.0");
            // A short link is ServerUrl/s/<first 8 characters of a document guid>.
            r.Add("POST", "longUrl", ctx => V3State.Locked(ctx, user =>
            {
                var url = ctx.Str("url") ?? "";
                var code = url.Substring(url.LastIndexOf("/s/", StringComparison.Ordinal) + 3);
                var doc = url.Contains("/s/") && code.Length >= 8 ? Store.Docs.FirstOrDefault(d => d.Guid.StartsWith(code, StringComparison.OrdinalIgnoreCase) && Api.CanSee(d, user)) : null;
                if (doc == null) throw new ApiError(404, 404, "Unknown short URL " + url);
                ctx.Json(new JObject { ["url"] = ctx.ServerUrl + "/documents/" + doc.Guid });
            }), "3.0");
        }

        static void AddEntity(Room room, string address, string entityType, string role, User by)
        {
            if (string.IsNullOrEmpty(address)) throw new ApiError(400, 400, "No entity address");
            var existing = room.Entities.FirstOrDefault(e => string.Equals(e.Address, address, StringComparison.OrdinalIgnoreCase));
            if (existing != null) { existing.Role = role; return; }
            room.Entities.Add(new Entity { Address = address, EntityType = entityType, Role = role, Name = Store.FindUser(address)?.FullName ?? address });
            if (entityType == "USER") V3State.Notify(address, by.Email, "New workspace", "You were added to " + room.Name);
        }

        static Folder FindFolder(Room room, long? id, string uuid, string path)
        {
            Folder f = id != null ? Api.FolderFor(room, id)
                     : !string.IsNullOrEmpty(uuid) ? V3State.FolderByUuid(uuid)
                     : Store.FindPath(room.Id, path);
            if (f == null || f.RoomId != room.Id || f.ParentId == null) throw new ApiError(404, 354, "Folder does not exist");
            return f;
        }

        static void Completed(string guid)
        {
            if (!Store.Contents.TryGetValue(guid, out var content)) throw new ApiError(404, 300, "No upload " + guid);
            content.Completed = true;
        }

        /// <summary>documents/download and wopi/download: the form (guid, versionUuid) or JSON (documentGuid, versionUuid).</summary>
        static void Download(Ctx ctx, User user)
        {
            string guid, versionUuid;
            if ((ctx.Req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
            {
                var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ctx.Raw));
                guid = form["guid"];
                versionUuid = form["versionUuid"];
            }
            else
            {
                guid = ctx.Str("documentGuid");
                versionUuid = ctx.Str("versionUuid");
            }
            var doc = Api.DocFor(user, guid);
            DocumentApi.CheckDownload(doc, user, ctx.Str("downloadType") ?? "MAX_ALLOWED");   // part 003 downloads here too: the document's permissions hold
            var version = string.IsNullOrEmpty(versionUuid) ? doc.Current : doc.Versions.FirstOrDefault(v => v.Uuid == versionUuid) ?? throw new ApiError(404, 300, "No such version");
            Api.Log("download", user, new JObject { ["guid"] = doc.Guid, ["version"] = version.Uuid });
            ctx.File(version.Data, doc.Name);
        }
    }
}
