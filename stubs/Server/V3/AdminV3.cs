// Stand-in for the product's REST server, API 3.0 (part 007): organization and integrated-app administration,
// notifications and favorites.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StubServer.V3
{
    public class AdminV3 : IRouteModule
    {
        public void Register(Router r)
        {
            // ---- organization ----
            r.Add("POST", "organizations/users/list", ctx => V3State.Locked(ctx, user =>
                ctx.Json(V3State.List(Store.Users.OrderBy(u => u.Email).Select(u => new JObject { ["userEmail"] = u.Email }), true))), "3.0");
            r.Add("POST", "organizations/domains/list", ctx => V3State.Locked(ctx, user =>
            {
                var domains = Store.Users.Select(u => u.Email.Substring(u.Email.IndexOf('@') + 1)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(d => d);
                ctx.Json(V3State.List(domains.Select((d, i) => new JObject { ["id"] = i + 1, ["address"] = d, ["roles"] = new JArray("INTERNAL") }), true));
            }), "3.0");
            // One organization: an edit reaches every user's policy, which the user data carries too.
            r.Add("POST", "organizations/policy/list", ctx => V3State.Locked(ctx, user => ctx.Json(Api.OrgPolicy(user))), "3.0");
            r.Add("POST", "organizations/policy/edit", ctx => V3State.Locked(ctx, user =>
            {
                foreach (var u in Store.Users)
                {
                    var policy = Api.OrgPolicy(u);
                    foreach (var p in ctx.Body.Properties()) policy[char.ToUpperInvariant(p.Name[0]) + p.Name.Substring(1)] = p.Value;
                    u.OrgPolicy = policy;
                }
                ctx.Json(Api.OrgPolicy(user));
            }), "3.0");
            r.Add("POST", "organizations/license/expirationtime", ctx => V3State.Locked(ctx, user =>
                ctx.Json(new JObject { ["licenseExpirationTime"] = Api.Iso(V3State.LicenceExpiration) })), "3.0");
            r.Add("POST", "organizations/users/devices/csv/export", ctx => V3State.Locked(ctx, user =>
            {
                var email = ctx.Query["userEmail"];
                var csv = new StringBuilder("Device,Active user,Users\r\n");
                foreach (var d in Store.Devices.Where(d => d.Users.Contains(email, StringComparer.OrdinalIgnoreCase)))
                    csv.Append(d.Id).Append(',').Append(d.ActiveUser).Append(',').Append(string.Join(" ", d.Users)).Append("\r\n");
                ctx.File(Encoding.UTF8.GetBytes(csv.ToString()), "devices.csv", "text/csv");
            }), "3.0");

            // ---- integrated-app administration ----
            r.Add("POST", "iapp/iappUser/add", ctx => V3State.Locked(ctx, user =>
            {
                foreach (JObject u in ctx.B("iappUsers") as JArray ?? new JArray())
                    V3State.IappUsers[(string)u["userAddress"]] = (string)u["iappUserLevel"] ?? "SUPPORT";
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "iapp/iappUser/list", ctx => V3State.Locked(ctx, user =>
                ctx.Json(V3State.List(V3State.IappUsers.Select(p => new JObject { ["userAddress"] = p.Key, ["iappUserLevel"] = p.Value })))), "3.0");
            r.Add("POST", "iapp/tiers/add", ctx => V3State.Locked(ctx, user =>
            {
                var name = ctx.Str("name") ?? throw new ApiError(400, 400, "No tier name");
                V3State.Tiers.Add(new JObject
                {
                    ["tierUuid"] = Store.NewId(), ["name"] = name, ["description"] = ctx.Str("description") ?? "", ["licenseName"] = ctx.Str("licenseName") ?? name,
                    ["rank"] = V3State.Tiers.Count + 1, ["visible"] = true, ["isDefault"] = V3State.Tiers.Count == 0, ["creationDate"] = Api.Iso(DateTime.UtcNow),
                });
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "iapp/tiers/list", ctx => V3State.Locked(ctx, user =>
            {
                var uuid = ctx.Str("tierUuid");
                ctx.Json(V3State.List(V3State.Tiers.Where(t => string.IsNullOrEmpty(uuid) || (string)t["tierUuid"] == uuid)));
            }), "3.0");

            // ---- notifications and favorites ----
            r.Add("POST", "notifications/list", ctx => V3State.Locked(ctx, user =>
            {
                var includeRead = ctx.B("includeRead") == null || ctx.Bool("includeRead");
                var list = V3State.Notifications.Where(n => string.Equals(n.Recipient, user.Email, StringComparison.OrdinalIgnoreCase) && (includeRead || n.Read == null));
                ctx.Json(V3State.List(list.Select(n => new JObject
                {
                    ["uuid"] = n.Uuid, ["messageHeader"] = n.Header, ["messageBody"] = n.Body, ["senderAddress"] = n.Sender,
                    ["actionDate"] = Api.Iso(n.Sent), ["readDate"] = n.Read == null ? null : Api.Iso(n.Read.Value),
                }), true));
            }), "3.0");
            r.Add("POST", "notifications/mark", ctx => V3State.Locked(ctx, user =>
            {
                var uuids = ctx.List("uuids");
                var read = (ctx.Str("operation") ?? "READ") == "READ";
                foreach (var n in V3State.Notifications.Where(n => string.Equals(n.Recipient, user.Email, StringComparison.OrdinalIgnoreCase) && (ctx.Bool("all") || uuids.Contains(n.Uuid))))
                    n.Read = read ? DateTime.UtcNow : (DateTime?)null;
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "items/markFavorite", ctx => V3State.Locked(ctx, user =>
            {
                if (!V3State.Favorites.TryGetValue(user.Email, out var set)) V3State.Favorites[user.Email] = set = new HashSet<string>();
                var ids = ctx.List("documentGuids").Select(g => "d:" + Api.DocFor(user, g).Guid)
                    .Concat(ctx.List("folderGuids").Select(g => "f:" + g)).Concat(ctx.List("workspaceGuids").Select(g => "w:" + g)).ToList();
                foreach (var id in ids) { if (ctx.B("value") == null || ctx.Bool("value")) set.Add(id); else set.Remove(id); }
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "items/favorites", ctx => V3State.Locked(ctx, user =>
            {
                V3State.Favorites.TryGetValue(user.Email, out var set);
                var items = new List<JObject>();
                foreach (var id in set ?? new HashSet<string>())
                {
                    var key = id.Substring(2);
                    if (id.StartsWith("d:"))
                    {
                        var doc = Store.Docs.FirstOrDefault(d => d.Guid == key && !d.Deleted && Api.CanSee(d, user));
                        if (doc != null) items.Add(V3State.Typed("DocumentJson", V3State.Doc(doc, user)));
                    }
                    else if (id.StartsWith("f:"))
                    {
                        var folder = V3State.FolderByUuid(key);
                        if (folder != null) items.Add(V3State.Typed("FolderJson", V3State.Folder(folder, false)));
                    }
                    else
                    {
                        var room = Store.Rooms.FirstOrDefault(x => V3State.RoomUuids.TryGetValue(x.Id, out var u) && u == key && Api.RoleIn(x, user) != null);
                        if (room != null) items.Add(V3State.Typed("WorkspaceInfoJson", V3State.Room(room, user)));
                    }
                }
                ctx.Json(V3State.List(items, true));
            }), "3.0");
        }
    }
}
