// Stand-in for the product's REST server: workspaces (rooms), their folders, members, groups and sharing.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class RoomApi : IRouteModule
    {
        public void Register(Router r)
        {
            // Rooms
            r.Add("GET", "rooms", ctx => Locked(ctx, user =>
            {
                var types = ctx.Query.GetValues("workspaceTypes");
                var rooms = Store.Rooms.Where(x => Api.RoleIn(x, user) != null && (types == null || types.Contains(x.Type ?? "")));
                ctx.Json(Api.List(rooms.Select(x => Api.RoomJson(x, user))));
            }));
            r.Add("POST", "rooms/{id:int}/info", ctx => Locked(ctx, user => ctx.Json(Api.RoomJson(Api.RoomFor(user, ctx.IntParam("id")), user))));
            r.Add("POST", "rooms/create", ctx => Locked(ctx, user =>
            {
                var name = UniqueRoomName(user, ctx.Str("name"), ctx.Bool("renameIfExists"));
                var room = Store.AddRoom(name, user.Email);
                room.Description = ctx.Str("description") ?? "";
                room.Product = ctx.Str("product") ?? room.Product;
                room.Type = ctx.Str("workspaceType");
                room.Personal = ctx.Bool("personalWorkspace");
                room.External = ctx.B("externalRepositoryIdentifier") as JObject;
                if (room.External != null) ExternalApi.Link("room", (string)room.External["externalRepository"], room.Id.ToString())["externalId"] = room.External["externalId"];
                foreach (var admin in ctx.List("administrators").Concat(new[] { user.Email }).Distinct(StringComparer.OrdinalIgnoreCase))
                    room.Entities.Add(new Entity { Address = admin, Role = "ADMINS", Name = Store.FindUser(admin)?.FullName ?? admin });
                ctx.Json(Api.RoomJson(room, user));
            }));
            r.Add("POST", "rooms/{id:int}/edit", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                if (!string.Equals(room.Name, ctx.Str("name"), StringComparison.Ordinal))
                    room.Name = UniqueRoomName(user, ctx.Str("name"), ctx.Bool("renameIfExists"));
                room.Updated = DateTime.UtcNow;
                ctx.Json(Api.RoomJson(room, user));
            }));
            r.Add("POST", "rooms/{id:int}/delete", ctx => Locked(ctx, user => DeleteRoom(Api.AdminRoom(user, ctx.IntParam("id")))));
            r.Add("POST", "rooms/delete", ctx => Locked(ctx, user => DeleteRoom(Api.AdminRoom(user, (int)ctx.Long("roomId")))));

            r.Add("POST", "users/browsing/data/list", ctx => Locked(ctx, user =>
                ctx.Json(new JObject { ["items"] = new JArray(user.Browsing.Select(kv => new JObject { ["key"] = kv.Key, ["value"] = kv.Value })) })));
            r.Add("POST", "users/browsing/data/set", ctx => Locked(ctx, user =>
            {
                foreach (JObject kv in ctx.B("items") as JArray ?? new JArray()) user.Browsing[(string)kv["key"]] = (string)kv["value"] ?? "";
            }));

            r.Add("POST", "rooms/unauth/subdomain/info", ctx =>
            {
                lock (Store.Lock) ctx.Json(new JObject { ["subdomainName"] = Store.Rooms.FirstOrDefault(x => x.Id.ToString() == ctx.Str("roomId"))?.Subdomain ?? "" });
            });
            r.Add("POST", "documents/unauth/subdomain/info", ctx =>
            {
                lock (Store.Lock)
                {
                    var doc = Store.Docs.FirstOrDefault(d => d.Guid == ctx.Str("documentGuid"));
                    ctx.Json(new JObject { ["subdomainName"] = Store.Rooms.FirstOrDefault(x => doc != null && x.Id == doc.RoomId)?.Subdomain ?? "" });
                }
            });
            r.Add("POST", "authentication/subdomains/list", ctx => { lock (Store.Lock) ctx.Json(new JObject { ["subdomainNames"] = new JArray(Store.Subdomains) }); });

            // Folders
            r.Add("GET", "rooms/{id:int}/folders", ctx => Locked(ctx, user => ctx.Json(Api.FolderJson(Store.Root(Api.RoomFor(user, ctx.IntParam("id")).Id), user))));
            r.Add("POST", "rooms/folders/listUpdatedBulk", ctx => Locked(ctx, user =>
            {
                var from = Api.Date(ctx.Str("fromDate")) ?? DateTime.MinValue;
                var rooms = ctx.List("workspaceIds").Select(int.Parse).Select(id => Store.Rooms.FirstOrDefault(x => x.Id == id))
                               .Where(x => Api.RoleIn(x, user) != null && x.FoldersUpdated > from);
                ctx.Json(new JObject { ["UpdatedWorkspacesData"] = new JArray(rooms.Select(x => new JObject { ["WorkspaceId"] = x.Id, ["FolderData"] = Api.FolderJson(Store.Root(x.Id), user) })) });
            }));
            r.Add("POST", "rooms/folders/listUpdated", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, (int)ctx.Long("roomId"));
                if (room.FoldersUpdated > (Api.Date(ctx.Str("fromDate")) ?? DateTime.MinValue)) ctx.Json(Api.FolderJson(Store.Root(room.Id), user));
                else ctx.Text("");
            }));
            r.Add("POST", "rooms/folders/info/list", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, (int)ctx.Long("roomId"));
                ctx.Json(Api.FolderJson(Store.FindPath(room.Id, ctx.Str("path")) ?? throw new ApiError(404, 354, "Folder " + ctx.Str("path") + " does not exist"), user));
            }));
            r.Add("POST", "rooms/folders/create", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
                var parent = Api.FolderFor(room, ctx.Long("parentId"));
                var f = CreateFolder(room, parent, ctx.Str("name"));
                if (ctx.B("externalRepositoryIdentifier") is JObject ext) ExternalApi.Link("folder", (string)ext["externalRepository"], f.Id.ToString())["externalId"] = ext["externalId"];
                ctx.Json(Api.FolderJson(f, user));
            }));
            r.Add("POST", "rooms/{id:int}/folders/create", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                if (Store.FindPath(room.Id, ctx.Str("path")) != null) throw new ApiError(409, 366, "Folder already exists");
                var f = Store.EnsurePath(room.Id, ctx.Str("path"));
                Touch(room, f);
                ctx.Json(Api.FolderJson(f, user));
            }));
            r.Add("POST", "rooms/{id:int}/folders/rename", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var f = FolderByIdOrPath(ctx, room);
                var name = ctx.Str("newFolderName");
                var parent = Store.Folders.First(p => p.Id == f.ParentId);
                if (Store.Children(parent).Any(c => c != f && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) throw new ApiError(409, 366, "Folder already exists");
                f.Name = name;
                Touch(room, f);
                ctx.Json(Api.FolderJson(f, user));
            }));
            r.Add("POST", "rooms/folders/move", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, (int)ctx.Long("roomId"));
                var f = Api.FolderFor(room, ctx.Long("folderId"));
                Move(room, f, Api.FolderFor(room, ctx.Long("parentId")));
                ctx.Json(Api.FolderJson(f, user));
            }));
            r.Add("POST", "rooms/{id:int}/folders/move", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var f = Store.FindPath(room.Id, ctx.Str("currentPath")) ?? throw new ApiError(404, 354, "Folder does not exist");
                var target = (ctx.Str("newPath") ?? "").Trim('/');
                var cut = target.LastIndexOf('/');
                var parent = Store.EnsurePath(room.Id, cut < 0 ? "" : target.Substring(0, cut));
                Move(room, f, parent);
                f.Name = cut < 0 ? target : target.Substring(cut + 1);
                ctx.Json(Api.FolderJson(f, user));
            }));
            r.Add("POST", "rooms/{id:int}/folders/delete", ctx => Locked(ctx, user =>
            {
                var room = Api.WritableRoom(user, ctx.IntParam("id"));
                var f = FolderByIdOrPath(ctx, room);
                if (f.ParentId == null) throw new ApiError(400, 354, "The root folder cannot be deleted");
                var now = DateTime.UtcNow;
                foreach (var sub in Subtree(f))
                {
                    sub.Deleted = true;
                    sub.Updated = now;
                    foreach (var d in Store.Docs.Where(d => d.FolderId == sub.Id && !d.Deleted)) { d.Deleted = true; d.DeletedAt = now; d.Updated = now; }
                }
                room.FoldersUpdated = now;
            }));

            // Members, groups, sharing
            r.Add("POST", "rooms/folders/entity/add", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, (int)ctx.Long("roomId"));
                foreach (JObject e in ctx.B("roomEntities") as JArray ?? new JArray())
                    SetEntity(room, (string)e["address"], (string)e["entityType"], ctx.Str("role"), ctx.B("newPermissions") as JObject);
                ctx.Json(Api.Bulk());
            }));
            r.Add("POST", "rooms/share", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, (int)ctx.Long("roomId"));
                foreach (JObject e in ctx.B("contributors") as JArray ?? new JArray()) SetEntity(room, (string)e["address"], (string)e["entityType"], "CONTRIBUTORS", null);
                foreach (JObject e in ctx.B("visitors") as JArray ?? new JArray()) SetEntity(room, (string)e["address"], (string)e["entityType"], "VISITORS", null);
            }));
            r.Add("GET", "rooms/{id:int}/entities", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                ctx.Json(Api.List(room.Entities.Select((e, i) => EntityJson(room, e, i))));
            }));
            r.Add("GET", "rooms/{id:int}/groups", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                ctx.Json(Api.List(room.Entities.Select((e, i) => new { e, i }).Where(x => x.e.EntityType == "GROUP").Select(x => EntityJson(room, x.e, x.i))));
            }));
            r.Add("GET", "rooms/{id:int}/groups/{name}", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                var i = room.Entities.FindIndex(e => e.EntityType == "GROUP" && e.Address == ctx.Param("name"));
                if (i < 0) throw new ApiError(404, 404, "No group " + ctx.Param("name"));
                ctx.Json(EntityJson(room, room.Entities[i], i));
            }));
            r.Add("POST", "rooms/{id:int}/groups/{name}/members/{op}", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                var group = room.Groups.FirstOrDefault(g => g.Name == ctx.Param("name")) ?? throw new ApiError(404, 404, "No group " + ctx.Param("name"));
                foreach (JObject m in ctx.B("membersList") as JArray ?? new JArray())
                {
                    var address = (string)m["entity"]?["address"];
                    group.Members.RemoveAll(x => string.Equals(x, address, StringComparison.OrdinalIgnoreCase));
                    if (ctx.Param("op") == "add") group.Members.Add(address);
                }
                room.Updated = DateTime.UtcNow;
            }));
            r.Add("POST", "rooms/{id:int}/entities/delete", ctx => Locked(ctx, user =>
            {
                var room = Api.AdminRoom(user, ctx.IntParam("id"));
                foreach (JObject e in ctx.B("entities") as JArray ?? new JArray())
                    room.Entities.RemoveAll(x => string.Equals(x.Address, (string)e["address"], StringComparison.OrdinalIgnoreCase));
                room.Updated = DateTime.UtcNow;
            }));
            r.Add("POST", "organizations/rooms/roles/list", ctx => Locked(ctx, user => ctx.Json(new JObject { ["items"] = Store.Roles })));
            r.Add("POST", "organizations/permission/default/{kind}/share/list", ctx => Locked(ctx, user =>
            {
                var full = ctx.Param("kind") == "contributors";
                ctx.Json(new JObject
                {
                    ["canCopy"] = full, ["canEdit"] = full, ["canPrint"] = full, ["spotlight"] = false, ["canDownloadOriginal"] = full,
                    ["canDownloadProtected"] = true, ["watermark"] = !full, ["programmaticAccess"] = full, ["defaultExpirationDays"] = 0,
                    ["curtain"] = false, ["pdfPrint"] = full, ["whoCanView"] = 0,
                });
            }));
            r.Add("POST", "organizations/policy/document/list", ctx => Locked(ctx, user => ctx.Json(Api.OrgPolicy(user))));
            r.Add("POST", "transient/workspace/policy/document/list", ctx => Locked(ctx, user => ctx.Json(Api.OrgPolicy(user))));
            r.Add("POST", "users/list", ctx => Locked(ctx, user =>
            {
                var prefix = ctx.Str("prefix") ?? "";
                var paging = ctx.B("paginationInfo") as JObject;
                int page = (int?)paging?["pageNumber"] ?? 0, size = (int?)paging?["pageSize"] ?? 10;
                var users = Store.Users.Where(u => u.Email.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || u.FullName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
                ctx.Json(new JObject
                {
                    ["Total"] = users.Count, ["Offset"] = page * size,
                    ["Items"] = new JArray(users.Skip(page * size).Take(size).Select(u => new JObject { ["Name"] = u.FullName, ["EntityType"] = "USER", ["Address"] = u.Email })),
                });
            }));
            r.Add("GET", "organizations/autocomplete/exchange", ctx => Locked(ctx, user =>
            {
                var prefix = ctx.Query["prefix"] ?? "";
                var users = Store.Users.Where(u => u.Email.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
                ctx.Json(new JObject { ["Total"] = users.Count, ["Offset"] = 0, ["Items"] = new JArray(users.Select(u => new JObject { ["Name"] = u.Email, ["DistributionList"] = false, ["Location"] = "" })) });
            }));

            // Links (paths under the server root; the client prefixes ServerUrl)
            r.Add("POST", "rooms/document/links", ctx => Locked(ctx, user => ctx.Json(Links("/documents/" + Api.DocFor(user, ctx.Str("guid")).Guid))));
            r.Add("POST", "rooms/{id:int}/links", ctx => Locked(ctx, user => ctx.Json(Links("/workspaces/" + Api.RoomFor(user, ctx.IntParam("id")).Id))));
            r.Add("POST", "rooms/{id:int}/folder/links", ctx => Locked(ctx, user =>
            {
                var room = Api.RoomFor(user, ctx.IntParam("id"));
                var f = Store.FindPath(room.Id, ctx.Str("path")) ?? throw new ApiError(404, 354, "Folder does not exist");
                ctx.Json(Links("/workspaces/" + room.Id + "/folders/" + f.Id));
            }));
        }

        /// <summary>Runs a handler with the signed-in user, under the store lock.</summary>
        public static void Locked(Ctx ctx, Action<User> handler)
        {
            lock (Store.Lock) handler(ctx.Auth());
        }

        static string UniqueRoomName(User user, string name, bool rename)
        {
            Func<string, bool> taken = n => Store.Rooms.Any(x => !x.Deleted && Api.RoleIn(x, user) != null && string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase));
            if (!taken(name)) return name;
            if (!rename) throw new ApiError(409, 308, "A workspace named " + name + " already exists");
            for (int i = 1; ; i++) if (!taken(name + " (" + i + ")")) return name + " (" + i + ")";
        }

        static void DeleteRoom(Room room)
        {
            room.Deleted = true;
            room.Updated = DateTime.UtcNow;
        }

        static Folder CreateFolder(Room room, Folder parent, string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ApiError(400, 400, "No folder name");
            if (Store.Children(parent).Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))) throw new ApiError(409, 366, "Folder already exists");
            var f = Store.AddFolder(room.Id, parent.Id, name);
            Touch(room, f);
            return f;
        }

        static Folder FolderByIdOrPath(Ctx ctx, Room room)
        {
            var f = ctx.B("folderId") != null ? Api.FolderFor(room, ctx.Long("folderId")) : Store.FindPath(room.Id, ctx.Str("path"));
            if (f == null) throw new ApiError(404, 354, "Folder does not exist");
            return f;
        }

        static IEnumerable<Folder> Subtree(Folder f)
        {
            return new[] { f }.Concat(Store.Children(f).ToList().SelectMany(Subtree));
        }

        static void Move(Room room, Folder f, Folder target)
        {
            if (Subtree(f).Contains(target)) throw new ApiError(400, 354, "A folder cannot move into itself");
            if (Store.Children(target).Any(c => c != f && string.Equals(c.Name, f.Name, StringComparison.OrdinalIgnoreCase))) throw new ApiError(409, 366, "Folder already exists");
            f.ParentId = target.Id;
            Touch(room, f);
        }

        /// <summary>Marks a folder change; the documents below it change path, so they count as updated too.</summary>
        static void Touch(Room room, Folder f)
        {
            var now = DateTime.UtcNow;
            room.FoldersUpdated = now;
            foreach (var sub in Subtree(f))
            {
                sub.Updated = now;
                foreach (var d in Store.Docs.Where(d => d.FolderId == sub.Id && !d.Deleted)) d.Updated = now;
            }
        }

        /// <summary>002's EntityType in order: the client sends a room entity's type as this number (rooms/folders/entity/add).</summary>
        static readonly string[] s_EntityTypes = { "DISTRIBUTION_LIST", "DOMAIN", "EVERYONE", "GROUP", "USER", "ACTIVE_DIRECTORY_GROUP" };

        static void SetEntity(Room room, string address, string type, string role, JObject permissions)
        {
            room.Entities.RemoveAll(e => string.Equals(e.Address, address, StringComparison.OrdinalIgnoreCase));
            room.Entities.Add(new Entity { Address = address, EntityType = int.TryParse(type, out var n) ? s_EntityTypes[n] : type ?? "USER", Role = Store.RoleOfLevel(role), Name = Store.FindUser(address)?.FullName ?? address, Permissions = permissions });
            room.Updated = DateTime.UtcNow;
        }

        static JObject EntityJson(Room room, Entity e, int index)
        {
            var group = e.EntityType == "GROUP" ? room.Groups.FirstOrDefault(g => g.Name == e.Address) : null;
            var p = e.Permissions ?? new JObject();
            var json = new JObject
            {
                ["address"] = e.Address, ["entityType"] = e.EntityType, ["name"] = e.Name ?? e.Address, ["id"] = index + 1, ["role"] = e.Role,
                ["identifier"] = e.Address, ["isDefaultEntity"] = false, ["expirationDays"] = 0, ["expirationDate"] = DateTime.MinValue,
                ["permissionPrint"] = (bool?)p["print"] ?? true, ["permissionEdit"] = (bool?)p["edit"] ?? true,
                ["permissionCopyPaste"] = (bool?)p["copy"] ?? true, ["permissionSpotlight"] = (bool?)p["spotlight"] ?? false,
            };
            if (group != null) json["members"] = new JObject { ["ObjType"] = "GROUP", ["UserMembers"] = new JArray(group.Members) };
            return json;
        }

        static JObject Links(string path)
        {
            return new JObject
            {
                ["directLink"] = path, ["quickShareLink"] = path + "/share", ["trackActivityLink"] = path + "/activity", ["versionsAndAnnotationsLink"] = path + "/versions",
            };
        }
    }
}
