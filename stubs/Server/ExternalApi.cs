// Stand-in for the product's REST server: external-repository links (ids, data, trees, transactions) and the Protector calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class ExternalApi : IRouteModule
    {
        /// <summary>kind ("room", "folder", "document") | repository | our id -> external id and key/value data.</summary>
        public static readonly Dictionary<string, JObject> Links = new Dictionary<string, JObject>();
        public static readonly Dictionary<string, JObject> Transactions = new Dictionary<string, JObject>();
        static readonly Dictionary<string, byte[]> s_Protected = new Dictionary<string, byte[]>();   // "uuid|version" or unseal key -> bytes

        static void Locked(Ctx ctx, Action<User> handler) { RoomApi.Locked(ctx, handler); }

        static readonly Dictionary<string, string[]> s_Kinds = new Dictionary<string, string[]>
        {
            // route prefix -> kind, translate answer member, data member
            ["rooms"] = new[] { "room", "roomIdsToExternalIds", "roomsExternalData" },
            ["rooms/folders"] = new[] { "folder", "folderIdsToExternalIds", "foldersExternalData" },
            ["documents"] = new[] { "document", "documentUuidsToExternalIds", "documentsExternalData" },
        };

        public void Register(Router r)
        {
            foreach (var kv in s_Kinds)
            {
                var kind = kv.Value;
                r.Add("POST", kv.Key + "/external/translateToIds", ctx => Locked(ctx, user =>
                {
                    var repo = ctx.Str("externalRepository");
                    var ids = ctx.List("externalIds");
                    var hits = Links.Where(l => (string)l.Value["kind"] == kind[0] && (string)l.Value["repository"] == repo && ids.Contains((string)l.Value["externalId"]));
                    ctx.Json(new JObject { [kind[1]] = new JArray(hits.Select(l => new JObject { ["id"] = l.Value["id"], ["externalId"] = l.Value["externalId"] })) });
                }));
                r.Add("POST", kv.Key + "/external/data/list", ctx => Locked(ctx, user =>
                {
                    var repo = ctx.Str("externalRepository");
                    ctx.Json(new JObject
                    {
                        ["externalRepository"] = repo,
                        [kind[2]] = new JArray(ctx.List("ids").Select(id => DataJson(Link(kind[0], repo, id)))),
                    });
                }));
                r.Add("POST", kv.Key + "/external/data/set", ctx => Locked(ctx, user =>
                {
                    var repo = ctx.Str("externalRepository");
                    foreach (JObject item in ctx.B(kind[2]) as JArray ?? new JArray())
                        SetData(Link(kind[0], repo, (string)item["id"]), item["items"] as JArray);
                    ctx.Json(Api.Bulk());
                }));
            }

            r.Add("POST", "rooms/folders/external/create", ctx => Locked(ctx, user => ctx.Json(new JObject { ["Items"] = new JArray(CreateFolders(ctx, user).Select(f => Api.FolderJson(f, user))) })));
            r.Add("POST", "rooms/folders/external/create/async", ctx => Locked(ctx, user => ctx.Json(Transaction(CreateFolders(ctx, user).Select(f => f.Id.ToString())))));
            r.Add("POST", "rooms/folders/tree/create", ctx => Locked(ctx, user => { CreateTree(ctx, user); ctx.Json(Api.Bulk()); }));
            r.Add("POST", "rooms/folders/tree/create/async", ctx => Locked(ctx, user => ctx.Json(Transaction(CreateTree(ctx, user).Select(f => f.Id.ToString())))));
            r.Add("POST", "rooms/external/documents/create", ctx => Locked(ctx, user => ctx.Json(Api.List(CreateDocs(ctx, user).Select(d => Api.DocJson(d, user)), false))));
            r.Add("POST", "rooms/external/documents/create/async", ctx => Locked(ctx, user => ctx.Json(Transaction(CreateDocs(ctx, user).Select(d => d.Guid)))));
            r.Add("POST", "rooms/external/transaction/status", ctx => Locked(ctx, user =>
            {
                if (!Transactions.TryGetValue(ctx.Str("transactionUUID") ?? "", out var t)) throw new ApiError(404, 404, "No transaction " + ctx.Str("transactionUUID"));
                ctx.Json(new JObject { ["TransactionUUID"] = t["TransactionUUID"], ["Status"] = t["Status"], ["ResultJson"] = t["ResultJson"] });
            }));
            r.Add("POST", "organizations/external/transactions/edit", ctx => Locked(ctx, user =>
            {
                if (!Transactions.TryGetValue(ctx.Str("transactionUUID") ?? "", out var t)) { ctx.Json(Api.Bulk(new[] { ctx.Str("transactionUUID") }, 404, "No transaction")); return; }
                t["Status"] = ctx.Str("status");
                ctx.Json(Api.Bulk());
            }));
            r.Add("POST", "rooms/external/list", ctx => Locked(ctx, user =>
            {
                var repo = ctx.Str("externalRepository");
                var rooms = Store.Rooms.Where(x => Api.RoleIn(x, user) != null && x.External != null && (string)x.External["externalRepository"] == repo
                                              && (ctx.Str("externalRepositoryUuid") == null || (string)x.External["externalRepositoryUuid"] == ctx.Str("externalRepositoryUuid")));
                ctx.Json(new JObject
                {
                    ["externalRooms"] = new JArray(rooms.Select(x => new JObject
                    {
                        ["ExternalId"] = x.External["externalId"], ["ExternalRoomStatus"] = (string)x.External["status"] ?? "CONNECTED",
                        ["RoomExternalData"] = DataJson(Link("room", repo, x.Id.ToString())),
                    })),
                });
            }));
            foreach (var state in new[] { "connected", "disconnected" })
            r.Add("POST", "rooms/external/" + state + "/set", ctx => Locked(ctx, user =>
            {
                var failed = new List<string>();
                foreach (var id in ctx.List("roomIds"))
                {
                    var room = Store.Rooms.FirstOrDefault(x => x.Id.ToString() == id && x.External != null && Api.RoleIn(x, user) == "ADMINS");
                    if (room == null) failed.Add(id); else room.External["status"] = state.ToUpperInvariant();
                }
                ctx.Json(Api.Bulk(failed, 351, "Workspace missing, not external, or not administered by the user"));
            }));

            // Protector: files kept per external document version; seal/unseal hand the kept bytes back
            r.Add("POST", "sharepoint/rooms/documents/info/list", ctx => Locked(ctx, user =>
            {
                var key = ctx.Str("externalUUID") + "|" + ctx.Str("versionUuid");
                var t = Transaction(new string[0]);
                ctx.Json(new JObject { ["transactionUuid"] = t["TransactionUUID"], ["downloadType"] = "DOWNLOAD_CONTROLLED", ["pushFile"] = !s_Protected.ContainsKey(key) });
            }));
            r.Add("POST", "sharepoint/rooms/documents/{uuid}/{ver}/upload", ctx => Locked(ctx, user =>
            {
                s_Protected[ctx.Param("uuid") + "|" + ctx.Param("ver")] = FilePart(ctx);
                ctx.Json(new JObject { ["transactionUuid"] = Transaction(new string[0])["TransactionUUID"] });
            }));
            r.Add("POST", "sharepoint/seal", ctx => Locked(ctx, user =>
            {
                if (!s_Protected.TryGetValue(ctx.Str("externalUUID") + "|" + ctx.Str("versionUuid"), out var data)) throw new ApiError(404, 300, "No file for that version");
                ctx.File(data, ctx.Str("externalUUID"));
            }));
            r.Add("POST", "sharepoint/rooms/documents/unseal", ctx => Locked(ctx, user =>
            {
                var key = Store.NewId();
                s_Protected[key] = FilePart(ctx);
                ctx.Json(new JObject { ["key"] = key, ["roomExternalId"] = "" });
            }));
            r.Add("POST", "sharepoint/rooms/documents/unseal/get", ctx => Locked(ctx, user =>
            {
                if (!s_Protected.TryGetValue(ctx.Str("key") ?? "", out var data)) throw new ApiError(404, 300, "No file for that key");
                ctx.File(data, "document");
            }));
        }

        static byte[] FilePart(Ctx ctx)
        {
            return ctx.Form.TryGetValue("data", out var part) ? part.Data : ctx.Form.Values.LastOrDefault()?.Data ?? ctx.Raw;
        }

        public static JObject Link(string kind, string repo, string id)
        {
            var key = kind + "|" + repo + "|" + id;
            if (!Links.TryGetValue(key, out var link))
                Links[key] = link = new JObject { ["kind"] = kind, ["repository"] = repo, ["id"] = id, ["externalId"] = null, ["data"] = new JObject() };
            return link;
        }

        static JObject DataJson(JObject link)
        {
            return new JObject { ["id"] = link["id"], ["items"] = new JArray(((JObject)link["data"]).Properties().Select(p => new JObject { ["key"] = p.Name, ["value"] = p.Value })) };
        }

        static void SetData(JObject link, JArray items)
        {
            foreach (JObject kv in items ?? new JArray()) link["data"][(string)kv["key"]] = (string)kv["value"];
        }

        static JObject Transaction(IEnumerable<string> guids)
        {
            var t = new JObject { ["TransactionUUID"] = Store.NewId(), ["Status"] = "READY", ["ResultJson"] = "", ["Guids"] = new JArray(guids) };
            Transactions[(string)t["TransactionUUID"]] = t;
            return new JObject { ["TransactionUUID"] = t["TransactionUUID"], ["Guids"] = t["Guids"] };
        }

        static List<Folder> CreateFolders(Ctx ctx, User user)
        {
            var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
            var result = ctx.List("foldersPath").Select(p => Store.EnsurePath(room.Id, p)).ToList();
            room.FoldersUpdated = DateTime.UtcNow;
            foreach (var f in result) Link("folder", ctx.Str("externalRepository"), f.Id.ToString());
            return result;
        }

        static List<Folder> CreateTree(Ctx ctx, User user)
        {
            var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
            var repo = ctx.Str("externalRepository");
            var result = new List<Folder>();
            foreach (JObject rec in ctx.B("folderTreeRecords") as JArray ?? new JArray())
            {
                var parentLink = Links.Values.FirstOrDefault(l => (string)l["kind"] == "folder" && (string)l["repository"] == repo && (string)l["externalId"] == (string)rec["parentExternalId"] && rec["parentExternalId"] != null);
                var parent = parentLink == null ? Store.Root(room.Id) : Api.FolderFor(room, long.Parse((string)parentLink["id"]));
                var f = Store.Children(parent).FirstOrDefault(c => string.Equals(c.Name, (string)rec["name"], StringComparison.OrdinalIgnoreCase)) ?? Store.AddFolder(room.Id, parent.Id, (string)rec["name"]);
                var link = Link("folder", repo, f.Id.ToString());
                link["externalId"] = rec["externalId"];
                SetData(link, rec["externalData"] as JArray);
                result.Add(f);
            }
            room.FoldersUpdated = DateTime.UtcNow;
            return result;
        }

        static List<Doc> CreateDocs(Ctx ctx, User user)
        {
            var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
            var repo = ctx.Str("externalRepository");
            var result = new List<Doc>();
            foreach (JObject rec in ctx.B("documentsCreationData") as JArray ?? new JArray())
            {
                var folderLink = Links.Values.FirstOrDefault(l => (string)l["kind"] == "folder" && (string)l["repository"] == repo && rec["folderExternalId"] != null && (string)l["externalId"] == (string)rec["folderExternalId"]);
                var folder = folderLink != null ? Api.FolderFor(room, long.Parse((string)folderLink["id"])) : Api.FolderFor(room, ctx.Long("folderId"));
                var doc = Store.AddDoc(room.Id, folder.Id, (string)rec["fileName"], new byte[0], user.Email);
                doc.Modified = Api.Date((string)rec["modifiedDate"]) ?? doc.Modified;
                var link = Link("document", repo, doc.Guid);
                link["externalId"] = rec["externalId"];
                SetData(link, rec["externalData"] as JArray);
                result.Add(doc);
            }
            return result;
        }
    }
}
