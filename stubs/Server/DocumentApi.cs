// Stand-in for the product's REST server: documents (lists, changes, metadata, versions), downloads, uploads and submits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class DocumentApi : IRouteModule
    {
        static void Locked(Ctx ctx, Action<User> handler) { RoomApi.Locked(ctx, handler); }

        static IEnumerable<Doc> Live(int roomId) { return Store.Docs.Where(d => d.RoomId == roomId && !d.Deleted && !d.Revoked); }

        public void Register(Router r)
        {
            // Lists and changes
            r.Add("GET", "rooms/{id:int}/root{*path}", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                var folder = Store.FindPath(room.Id, ctx.Param("path")) ?? throw new ApiError(404, 354, "Folder " + ctx.Param("path") + " does not exist");
                var ids = ctx.Query["filterScope"] == "SPECIFIC_FOLDER" ? new HashSet<long> { folder.Id } : new HashSet<long>(Subtree(folder).Select(f => f.Id));
                var docs = Live(room.Id).Where(d => d.FolderId != null && ids.Contains(d.FolderId.Value)).OrderBy(d => d.Name).ToList();
                Page(ctx, docs, user, int.Parse(ctx.Query["pageSize"] ?? "2000"), int.Parse(ctx.Query["pageNumber"] ?? "0"));
            }));
            r.Add("GET", "documents", ctx => Locked(ctx, user =>
            {
                var docs = Store.Docs.Where(d => d.RoomId == 0 && !d.Deleted && !d.Revoked && Api.CanSee(d, user));
                docs = ctx.Query["order"] == "NAME" ? docs.OrderBy(d => d.Name) : docs.OrderBy(d => d.Updated);
                if (ctx.Query["orderAscending"] == "False") docs = docs.Reverse();
                Page(ctx, docs.ToList(), user, int.Parse(ctx.Query["pageSize"] ?? "500"), int.Parse(ctx.Query["pageNumber"] ?? "0"));
            }));
            r.Add("POST", "rooms/documents/listRoomsUpdates", ctx => Locked(ctx, user =>
            {
                var from = Api.Date(ctx.Str("fromDate")) ?? DateTime.MinValue;
                var rooms = ctx.List("roomIds").Select(int.Parse).Select(id => Store.Rooms.FirstOrDefault(x => x.Id == id)).Where(x => Api.RoleIn(x, user) != null);
                ctx.Json(new JObject { ["UserRoomSyncUpdate"] = new JArray(rooms.Select(x => Updates(x, from, user))) });
            }));
            r.Add("POST", "rooms/documents/listCompleteUpdates", ctx => Locked(ctx, user =>
                ctx.Json(Updates(Api.RoomFor(user, (int)ctx.Long("roomId")), Api.Date(ctx.Str("fromDate")) ?? DateTime.MinValue, user))));
            r.Add("POST", "rooms/documents/listAll", ctx => Locked(ctx, user =>
            {
                var rooms = ctx.List("roomIds").Select(int.Parse).Select(id => Store.Rooms.FirstOrDefault(x => x.Id == id)).Where(x => Api.RoleIn(x, user) != null);
                ctx.Json(new JObject { ["RoomsList"] = new JArray(rooms.Select(x => new JObject { ["RoomId"] = x.Id, ["Reset"] = false, ["Documents"] = new JArray(Live(x.Id).Select(d => Api.DocJson(d, user))) })) });
            }));
            r.Add("POST", "documents/listRevokedAndDeleted", ctx => Locked(ctx, user => RevokedAndDeleted(ctx, user, d => d.RoomId == 0)));
            r.Add("POST", "rooms/documents/listRevokedAndDeleted", ctx => Locked(ctx, user => RevokedAndDeleted(ctx, user, d => d.RoomId != 0)));
            r.Add("POST", "rooms/documents/search", ctx => Locked(ctx, user =>
            {
                var text = ctx.Str("searchString") ?? "";
                var rooms = ctx.List("roomIds").Select(int.Parse).ToList();
                var docs = Store.Docs.Where(d => d.RoomId != 0 && !d.Deleted && !d.Revoked && (rooms.Count == 0 || rooms.Contains(d.RoomId)) && Api.CanSee(d, user)
                                                 && d.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(d => d.Name).ToList();
                Page(ctx, docs, user, (int?)ctx.Long("pageSize") ?? 500, (int?)ctx.Long("pageNumber") ?? 0);
            }));
            r.Add("POST", "rooms/documents/info/list", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, (int)ctx.Long("roomId"));
                ctx.Json(Api.List(ctx.List("guids").Select(g => Live(room.Id).FirstOrDefault(d => d.Guid == g)).Where(d => d != null).Select(d => Api.DocJson(d, user))));
            }));
            r.Add("POST", "rooms/{id:int}/documents/list/guid", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                var folder = Store.FindPath(room.Id, ctx.Str("folderPath")) ?? throw new ApiError(404, 354, "Folder does not exist");
                var doc = Live(room.Id).FirstOrDefault(d => d.FolderId == folder.Id && string.Equals(d.Name, ctx.Str("documentName"), StringComparison.OrdinalIgnoreCase))
                          ?? throw new ApiError(404, 300, "Document does not exist");
                ctx.Json(new JObject { ["guid"] = doc.Guid });
            }));

            // One document
            r.Add("GET", "documents/{guid}", ctx => Locked(ctx, user =>
            {
                if (Store.Contents.TryGetValue(ctx.Param("guid"), out var content) && !Store.Docs.Any(d => d.Guid == content.Guid))
                {
                    // uploaded content not yet submitted: there is nothing to convert, so it is ready once the upload completed
                    ctx.Json(new JObject
                    {
                        ["guid"] = content.Guid, ["filename"] = content.FileName, ["name"] = content.FileName, ["previewUrl"] = "", ["url"] = "",
                        ["contentType"] = Store.ContentTypeOf(content.FileName), ["room"] = "0", ["folder"] = "/",
                        ["status"] = new JObject { ["statusCode"] = 0, ["documentState"] = content.Completed ? "READY" : "IN_PROGRESS", ["errorText"] = null },
                    });
                    return;
                }
                ctx.Json(Api.DocJson(Api.DocFor(user, ctx.Param("guid")), user));
            }));
            r.Add("GET", "rooms/{id:int}/documents/{guid}", ctx => Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                if (doc.RoomId != ctx.IntParam("id")) throw new ApiError(400, 310, "Document is not in workspace " + ctx.Param("id"));
                ctx.Json(Api.DocJson(doc, user));
            }));
            r.Add("POST", "rooms/documents/versions", ctx => Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Str("documentGuid"));
                ctx.Json(new JObject
                {
                    ["Total"] = doc.Versions.Count,
                    ["Items"] = new JArray(doc.Versions.Select(v => new JObject
                    {
                        ["VersionUuid"] = v.Uuid, ["VersionCreatorAddress"] = v.Creator, ["IsCurrentVersion"] = v == doc.Current,
                        ["Filename"] = v.Filename, ["CreationDate"] = v.Created, ["UpdateDate"] = v.Updated,
                    })),
                });
            }));
            r.Add("POST", "documents/types/list", ctx => Locked(ctx, user => ctx.Json(new JObject { ["Total"] = Store.DocumentTypes.Count, ["Items"] = Store.DocumentTypes })));
            r.Add("POST", "documents/delete", ctx => Locked(ctx, user => Delete(ctx, user, null)));
            r.Add("POST", "rooms/{id:int}/documents/delete", ctx => Locked(ctx, user => Delete(ctx, user, ctx.IntParam("id"))));
            r.Add("POST", "rooms/recycleBin/documents/restore", ctx => Locked(ctx, user =>
            {
                var failed = new List<string>();
                foreach (var guid in ctx.List("documentGuidsToRestore"))
                {
                    var doc = Store.Docs.FirstOrDefault(d => d.Guid == guid && d.Deleted && !d.Revoked);
                    if (doc == null || !Api.CanWrite(doc, user)) { failed.Add(guid); continue; }
                    doc.Deleted = false;
                    doc.DeletedAt = null;
                    doc.Updated = DateTime.UtcNow;
                    var folder = Store.Folders.FirstOrDefault(f => f.Id == doc.FolderId);
                    if (folder != null && folder.Deleted) doc.FolderId = Store.Root(doc.RoomId).Id;
                }
                var bulk = Api.Bulk(failed, 300, "Document cannot be restored");
                ctx.Json(new JObject { ["fullSuccess"] = bulk["FullSuccess"], ["success"] = bulk["Success"], ["problematicItems"] = bulk["ProblematicItems"] });
            }));
            r.Add("POST", "rooms/{id:int}/documents/{guid}/rename", ctx => Locked(ctx, user =>
            {
                var doc = Writable(user, ctx.Param("guid"), ctx.IntParam("id"));
                Rename(doc, ctx.Str("newFileName"));
                ctx.Json(Api.DocJson(doc, user));
            }));
            r.Add("POST", "rooms/{id:int}/move", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var target = ctx.B("targetPath") != null ? Store.FindPath(room.Id, ctx.Str("targetPath")) : Api.FolderFor(room, ctx.Long("targetId"));
                if (target == null) throw new ApiError(404, 354, "Folder does not exist");
                var failed = new List<string>();
                foreach (var guid in ctx.List("documentGuids"))
                {
                    var doc = Live(room.Id).FirstOrDefault(d => d.Guid == guid);
                    if (doc == null || NameTaken(room.Id, target.Id, doc.Name, doc)) { failed.Add(guid); continue; }
                    doc.FolderId = target.Id;
                    doc.Updated = DateTime.UtcNow;
                }
                ctx.Json(Api.Bulk(failed, 308, "Document missing or name exists in the target folder"));
            }));
            r.Add("POST", "rooms/documents/move", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
                var doc = Writable(user, ctx.Str("documentGuidToMove"), room.Id);
                var to = ctx.B("documentNewFolder") as JObject;
                var target = to?["path"] != null ? Store.FindPath(room.Id, (string)to["path"]) : Api.FolderFor(room, (long?)to?["folderId"] ?? doc.FolderId);
                if (target == null) throw new ApiError(404, 354, "Folder does not exist");
                var name = ctx.Str("documentNewName") ?? doc.Name;
                if (NameTaken(room.Id, target.Id, name, doc)) { ctx.Json(Api.Bulk(new[] { doc.Guid }, 308, "Name exists")); return; }
                doc.FolderId = target.Id;
                doc.Name = name;
                doc.Updated = DateTime.UtcNow;
                ctx.Json(Api.Bulk());
            }));
            r.Add("POST", "rooms/setModifiedDate", ctx => Locked(ctx, user =>
            {
                foreach (JObject m in ctx.B("documentsModifiedDates") as JArray ?? new JArray())
                {
                    var doc = Writable(user, (string)m["guid"], null);
                    doc.Modified = Api.Date((string)m["modifiedDate"]) ?? doc.Modified;
                    doc.Updated = DateTime.UtcNow;
                }
            }));
            r.Add("POST", "rooms/setUpdateData", ctx => Locked(ctx, user =>
            {
                foreach (JObject m in ctx.B("documentsUpdateDatas") as JArray ?? new JArray())
                {
                    var doc = Writable(user, (string)m["guid"], null);
                    doc.Modified = Api.Date((string)m["modifiedDate"]) ?? doc.Modified;
                    doc.Updated = DateTime.UtcNow;
                }
            }));
            r.Add("POST", "rooms/{id:int}/documents/tag", ctx => Locked(ctx, user => ForDocs(ctx, user, GuidsOf(ctx.Body), d => d.Tags = (JObject)ctx.Body.DeepClone())));
            r.Add("POST", "rooms/{id:int}/documents/classification/set", ctx => Locked(ctx, user => ForDocs(ctx, user, ctx.List("documentGuids"), d => d.Classification = ctx.Str("classification"))));
            r.Add("POST", "rooms/{id:int}/documents/permissions/add", ctx => Locked(ctx, user => ForDocs(ctx, user, ctx.List("documentGuids"), d => d.Permissions = d.Permissions ?? Api.Permissions(d, user))));
            r.Add("POST", "rooms/{id:int}/documents/permissions/edit", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                var set = ctx.B("permissionSet") as JObject ?? new JObject();
                var guids = ctx.List("documentGuids").Concat(ctx.List("folderPaths").Select(p => Store.FindPath(room.Id, p)).Where(f => f != null)
                                .SelectMany(f => Live(room.Id).Where(d => d.FolderId == f.Id).Select(d => d.Guid))).ToList();
                var entities = (ctx.B("permittedEntities") as JArray ?? new JArray()).Select(e => (string)e["address"]).ToList();
                ForDocs(ctx, user, guids, d => { foreach (var e in ctx.Bool("editAllEntities") ? d.EntityPermissions.Keys.ToList().Prepend(null) : entities) EditPermissions(d, user, set, e); });
            }));

            // Downloads
            r.Add("POST", "documents/download", ctx => Locked(ctx, user => Download(ctx, user, ctx.Str("documentGuid"), ctx.Str("downloadType") ?? "MAX_ALLOWED")));
            r.Add("GET", "documents/{guid}/download", ctx => Locked(ctx, user => Download(ctx, user, ctx.Param("guid"), "MAX_ALLOWED")));
            r.Add("GET", "documents/{guid}/download/PDF", ctx => Locked(ctx, user => Download(ctx, user, ctx.Param("guid"), "PDF")));
            r.Add("POST", "documents/{guid}/annotations/download", ctx => Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                var authors = ctx.List("userAddressesAnnotationsToDownload");
                ctx.Text(string.Concat(doc.Annotations.Where(a => authors.Count == 0 || authors.Contains(a.Key)).Select(a => a.Value)), "application/xml");
            }));
            r.Add("POST", "documents/{guid}/onDemand/pdf", ctx => Locked(ctx, user => { Api.DocFor(user, ctx.Param("guid")); Api.Log("onDemandPdf", user, new JObject { ["guid"] = ctx.Param("guid") }); }));
            r.Add("POST", "rooms/cache/load", ctx => Locked(ctx, user => Api.Log("cacheLoad", user, ctx.Body)));
            r.Add("POST", "sharepoint/unseal", ctx => Locked(ctx, user =>
            {
                ctx.Form.TryGetValue("data", out var part);
                Api.Log("unseal", user, new JObject { ["fileName"] = part?.FileName, ["size"] = part?.Data.Length ?? 0 });
                ctx.Res.Headers["SP_Lib"] = "";
                ctx.File(part?.Data ?? new byte[0], part?.FileName ?? "document");
            }));

            // Uploads: content first (create, upload, chunks, completed), then a submit turns it into a document or version
            r.Add("POST", "documents/create", ctx => Locked(ctx, user =>
            {
                var content = new Content { Guid = Store.NewId(), Owner = user.Email };
                Store.Contents[content.Guid] = content;
                ctx.Json(new JObject { ["Guid"] = content.Guid });
            }));
            r.Add("POST", "documents/{guid}/upload", ctx => Locked(ctx, user =>
            {
                var content = ContentFor(user, ctx.Param("guid"));
                var form = ctx.Form;
                if (!form.TryGetValue("data", out var data)) throw new ApiError(400, 328, "No file part 'data'");
                var start = form.TryGetValue("start", out var s) ? long.Parse(s.Text.Trim()) : 0;
                if (!form.ContainsKey("start")) content.Data.SetLength(0);
                if (start > content.Data.Length) throw new ApiError(400, 400, "Chunk starts after the stored bytes");
                content.Data.SetLength(start);
                content.Data.Position = start;
                content.Data.Write(data.Data, 0, data.Data.Length);
                content.FileName = data.FileName ?? content.FileName;
                if (form.TryGetValue("sendMail", out var mail) && mail.Text.Trim() == "True")
                    Api.Log("mail", user, new JObject { ["guid"] = content.Guid, ["subject"] = form.TryGetValue("mailSubject", out var sub) ? sub.Text : "", ["body"] = form.TryGetValue("mailBody", out var b) ? b.Text : "" });
                ctx.Json(new JObject { ["success"] = true });
            }));
            r.Add("POST", "documents/{guid}/chunks", ctx => Locked(ctx, user =>
            {
                var content = ContentFor(user, ctx.Param("guid"));
                ctx.Json(new JObject { ["Chunks"] = new JArray(content.Data.Length == 0 ? new JObject[0] : new[] { new JObject { ["Start"] = 0, ["Size"] = content.Data.Length } }) });
            }));
            r.Add("POST", "documents/{guid}/upload/completed", ctx => Locked(ctx, user =>
            {
                var content = ContentFor(user, ctx.Param("guid"));
                if (content.Data.Length == 0) throw new ApiError(400, 328, "Content is empty");
                content.Completed = true;
                ctx.Json(Api.Bulk());
            }));
            r.Add("POST", "rooms/{id:int}/documents/submit", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var folder = ctx.B("folderId") != null && ctx.B("folderId").Type != JTokenType.Null ? Api.FolderFor(room, ctx.Long("folderId"))
                           : Store.FindPath(room.Id, ctx.Str("folder")) ?? throw new ApiError(404, 354, "Folder does not exist");
                var docs = ctx.List("documentGuids").Select(g => ContentFor(user, g)).ToList()
                              .Select(c => Submit(c, room.Id, folder.Id, c.FileName, user, ctx.Str("classification"))).ToList();
                ctx.Json(Api.List(docs.Select(d => Api.DocJson(d, user)), false));
            }));
            r.Add("POST", "rooms/{id:int}/documents/submitIfNew", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var folder = ctx.B("folderId") != null && ctx.B("folderId").Type != JTokenType.Null ? Api.FolderFor(room, ctx.Long("folderId"))
                           : Store.EnsurePath(room.Id, ctx.Str("folder"));
                var content = ContentFor(user, ctx.Str("documentGuid"));
                var name = ctx.Str("documentName") ?? content.FileName;
                if (NameTaken(room.Id, folder.Id, name, null)) throw new ApiError(409, 308, "A document named " + name + " already exists");
                var doc = Submit(content, room.Id, folder.Id, name, user, null);
                doc.Modified = Api.Date(ctx.Str("modifiedDate")) ?? doc.Modified;
                ctx.Json(Api.DocJson(doc, user));
            }));
            r.Add("POST", "rooms/documents/submitVersion", ctx => Locked(ctx, user =>
            {
                var doc = Writable(user, ctx.Str("docGuid"), (int?)ctx.Long("roomId"));
                var content = ContentFor(user, ctx.Str("contentGuid"));
                if (!string.IsNullOrEmpty(ctx.Str("versionGuid")) && ctx.Str("versionGuid") != doc.Current.Uuid)
                    throw new ApiError(409, 308, "Version " + ctx.Str("versionGuid") + " is not the current version");
                doc.Versions.Add(new DocVersion { Uuid = Store.NewId(), Creator = user.Email, Filename = doc.Name, Data = content.Data.ToArray() });
                doc.Modified = Api.Date(ctx.Str("modifiedDate")) ?? DateTime.UtcNow;
                doc.Updated = DateTime.UtcNow;
                Store.Contents.Remove(content.Guid);
                ctx.Json(Api.DocJson(doc, user));
            }));
            r.Add("POST", "rooms/documents/submitConflicted", ctx => Locked(ctx, user =>
            {
                var original = Writable(user, ctx.Str("docGuid"), (int?)ctx.Long("roomId"));
                var content = ContentFor(user, ctx.Str("contentGuid"));
                var name = ctx.Str("documentName") ?? content.FileName;
                if (NameTaken(original.RoomId, original.FolderId ?? 0, name, null)) throw new ApiError(409, 308, "A document named " + name + " already exists");
                var doc = Submit(content, original.RoomId, original.FolderId, name, user, null);
                doc.Modified = Api.Date(ctx.Str("modifiedDate")) ?? doc.Modified;
                ctx.Json(Api.DocJson(doc, user));
            }));
            r.Add("POST", "documents/submit", ctx => Locked(ctx, user =>
            {
                var docs = ctx.List("documentGuids").Select(g => ContentFor(user, g)).ToList().Select(c =>
                {
                    var d = Submit(c, 0, null, c.FileName, user, null);
                    d.Recipients = ctx.List("userRecipients").Concat(ctx.List("listRecipients")).ToList();
                    SetExchangePermission(d, ctx.B("permission") as JObject);
                    return d;
                }).ToList();
                if (ctx.Bool("isSendEmail")) Api.Log("mail", user, new JObject { ["guids"] = new JArray(docs.Select(d => d.Guid)), ["subject"] = ctx.Str("mailSubject"), ["body"] = ctx.Str("mailMessage") });
                ctx.Json(Api.List(docs.Select(d => Api.DocJson(d, user)), false));
            }));
            r.Add("POST", "rooms/copy/exchange", ctx => Locked(ctx, user =>
            {
                var source = Api.DocFor(user, ctx.Str("documentGuid"));
                var copy = Store.AddDoc(0, null, source.Name, source.Current.Data, user.Email);
                copy.Recipients = ctx.List("userRecipients").Concat(ctx.List("listRecipients")).ToList();
                SetExchangePermission(copy, ctx.B("permission") as JObject);
                ctx.Json(Api.DocJson(copy, user));
            }));
        }

        static IEnumerable<Folder> Subtree(Folder f) { return new[] { f }.Concat(Store.Children(f).ToList().SelectMany(Subtree)); }

        static void Page(Ctx ctx, List<Doc> docs, User user, int size, int page)
        {
            size = Math.Max(1, size);
            ctx.Json(new JObject { ["total"] = docs.Count.ToString(), ["items"] = new JArray(docs.Skip(page * size).Take(size).Select(d => Api.DocJson(d, user))) });
        }

        static JObject Updates(Room room, DateTime from, User user)
        {
            var docs = Store.Docs.Where(d => d.RoomId == room.Id).ToList();
            return new JObject
            {
                ["RoomId"] = room.Id, ["Reset"] = false,
                ["ModifiedDocuments"] = new JArray(docs.Where(d => !d.Deleted && !d.Revoked && d.Updated > from).Select(d => Api.DocJson(d, user))),
                ["DeletedDocumentGuids"] = new JArray(docs.Where(d => d.Deleted && d.DeletedAt > from).Select(d => d.Guid)),
                ["RevokedDocumentGuids"] = new JArray(docs.Where(d => d.Revoked && d.RevokedAt > from).Select(d => d.Guid)),
            };
        }

        static void RevokedAndDeleted(Ctx ctx, User user, Func<Doc, bool> scope)
        {
            var from = Api.Date(ctx.Str("fromDate")) ?? DateTime.MinValue;
            var docs = Store.Docs.Where(d => scope(d) && Api.CanSee(d, user)).ToList();
            ctx.Json(new JObject
            {
                ["revokedDocumentGuids"] = new JArray(docs.Where(d => d.Revoked && d.RevokedAt > from).Select(d => d.Guid)),
                ["deletedDocumentGuids"] = new JArray(docs.Where(d => d.Deleted && d.DeletedAt > from).Select(d => d.Guid)),
            });
        }

        static Doc Writable(User user, string guid, int? roomId)
        {
            var doc = Api.DocFor(user, guid);
            if (roomId != null && doc.RoomId != roomId) throw new ApiError(400, 310, "Document is not in workspace " + roomId);
            if (!Api.CanWrite(doc, user)) throw new ApiError(403, 350, "Not allowed to change document " + guid);
            return doc;
        }

        static bool NameTaken(int roomId, long folderId, string name, Doc except)
        {
            return Live(roomId).Any(d => d != except && d.FolderId == folderId && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        static void Rename(Doc doc, string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ApiError(400, 400, "No name");
            if (doc.RoomId != 0 && NameTaken(doc.RoomId, doc.FolderId ?? 0, name, doc)) throw new ApiError(409, 308, "A document named " + name + " already exists");
            doc.Name = name;
            doc.Current.Filename = name;
            doc.Updated = DateTime.UtcNow;
        }

        static void Delete(Ctx ctx, User user, int? roomId)
        {
            var failed = new List<string>();
            foreach (var guid in ctx.List("documentGuids"))
            {
                var doc = Store.Docs.FirstOrDefault(d => d.Guid == guid && !d.Deleted && (roomId == null || d.RoomId == roomId));
                if (doc == null || !Api.CanWrite(doc, user)) { failed.Add(guid); continue; }
                doc.Deleted = true;
                doc.DeletedAt = doc.Updated = DateTime.UtcNow;
            }
            Api.Log("delete", user, ctx.Body);
            ctx.Json(new JObject { ["fullSuccess"] = failed.Count == 0 });
        }

        static void ForDocs(Ctx ctx, User user, IEnumerable<string> guids, Action<Doc> change)
        {
            var failed = new List<string>();
            foreach (var guid in guids)
            {
                var doc = Store.Docs.FirstOrDefault(d => d.Guid == guid && !d.Deleted && !d.Revoked);
                if (doc == null || !Api.CanWrite(doc, user)) { failed.Add(guid); continue; }
                change(doc);
                doc.Updated = DateTime.UtcNow;
            }
            ctx.Json(Api.Bulk(failed, 300, "Document missing or not allowed"));
        }

        static List<string> GuidsOf(JObject body)
        {
            return body.Descendants().OfType<JProperty>().Where(p => p.Name.StartsWith("documentGuid", StringComparison.OrdinalIgnoreCase) || p.Name == "guid")
                       .SelectMany(p => p.Value is JArray a ? a.Select(x => (string)x) : new[] { (string)p.Value }).Distinct().ToList();
        }

        /// <summary>Applies a PermissionSetJson (YES/NO/DEFAULT per right; expiration DEFAULT/NEVER/SPECIFIC) for one entity, or for the whole document when null.</summary>
        static void EditPermissions(Doc doc, User user, JObject set, string entity)
        {
            var p = entity == null ? doc.Permissions ?? Api.Permissions(doc, user) : Api.Permissions(doc, Store.FindUser(entity) ?? new User { Email = entity });
            var map = new Dictionary<string, string> { ["downloadOriginal"] = "downloadOriginal", ["downloadControlled"] = "download", ["copy"] = "copy", ["print"] = "print", ["edit"] = "edit", ["spotlight"] = "spotlight", ["watermark"] = "watermark", ["programmaticAccess"] = "progAccess" };
            foreach (var kv in map)
            {
                var v = (string)set[kv.Key];
                if (v == "YES") p[kv.Value] = true;
                else if (v == "NO") p[kv.Value] = false;
            }
            if ((string)set["expiration"] == "NEVER") p["neverExpires"] = true;
            else if ((string)set["expiration"] == "SPECIFIC") { p["neverExpires"] = false; p["expirationDate"] = Api.Date((string)set["expirationDate"]) ?? DateTime.UtcNow; }
            if (entity == null) doc.Permissions = p; else doc.EntityPermissions[entity] = p;
        }

        static void SetExchangePermission(Doc doc, JObject permission)
        {
            if (permission == null) return;
            var p = new JObject();
            foreach (var prop in permission.Properties()) p[prop.Name] = prop.Value;
            doc.Permissions = Api.Permissions(doc, Store.FindUser(doc.Owner));
            doc.Permissions.Merge(p);
        }

        static Content ContentFor(User user, string guid)
        {
            if (guid == null || !Store.Contents.TryGetValue(guid, out var content) || !string.Equals(content.Owner, user.Email, StringComparison.OrdinalIgnoreCase))
                throw new ApiError(404, 300, "No uploaded content " + guid);
            return content;
        }

        static Doc Submit(Content content, int roomId, long? folderId, string name, User user, string classification)
        {
            if (content.Data.Length == 0) throw new ApiError(400, 328, "Content is empty");
            if (Store.Docs.Any(d => d.Guid == content.Guid)) throw new ApiError(409, 303, "Content was already submitted");
            var doc = Store.AddDoc(roomId, folderId, name ?? "document", content.Data.ToArray(), user.Email, content.Guid);
            doc.Classification = classification;
            Store.Contents.Remove(content.Guid);
            return doc;
        }

        /// <summary>403/321 unless the user's permissions allow this download type (ORIGINAL, PDF, MAX_ALLOWED ...).</summary>
        public static void CheckDownload(Doc doc, User user, string type)
        {
            var perms = Api.Permissions(doc, user);
            if (type == "ORIGINAL" && !(bool)perms["downloadOriginal"]) throw new ApiError(403, 321, "Downloading the original is not allowed");
            if (!(bool)perms["download"] && !(bool)perms["downloadOriginal"]) throw new ApiError(403, 321, "Download is not allowed");
        }

        static void Download(Ctx ctx, User user, string guid, string type)
        {
            var doc = Api.DocFor(user, guid);
            CheckDownload(doc, user, type);
            Api.Log("download", user, new JObject { ["guid"] = doc.Guid, ["downloadType"] = type, ["version"] = doc.Current.Uuid });
            ctx.File(doc.Current.Data, doc.Name, doc.ContentType);
        }
    }
}
