// Stand-in for the product's REST server, API 3.0 (part 007): cloud-storage ("transient") and iManage workspaces,
// and the SharePoint and CIFS connector credentials (kept per user). Sealing and unsealing are ExternalApi's and
// DocumentApi's.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer.V3
{
    public class ExternalV3 : IRouteModule
    {
        public void Register(Router r)
        {
            foreach (var kind in new[] { "transient", "imanage" })
                RegisterWorkspaces(r, kind);

            // ---- SharePoint ----
            r.Add("POST", "sharepoint/credentials/set", ctx => V3State.Locked(ctx, user =>
            {
                V3State.SharePointCredentials[user.Email] = new JObject { ["siteUrl"] = ctx.Str("siteUrl"), ["username"] = ctx.Str("username"), ["password"] = ctx.Str("password") };
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "sharepoint/credentials/list", ctx => V3State.Locked(ctx, user =>
            {
                if (!V3State.SharePointCredentials.TryGetValue(user.Email, out var c)) throw new ApiError(404, 404, "No SharePoint credentials");
                ctx.Json(new JObject { ["siteUrl"] = c["siteUrl"], ["username"] = c["username"] });
            }), "3.0");
            // ---- CIFS ----
            r.Add("POST", "cifs/credentials/set", ctx => V3State.Locked(ctx, user =>
            {
                V3State.CifsCredentials[user.Email + "|" + ctx.Str("externalRepositoryName")] = new JObject
                {
                    ["externalRepositoryName"] = ctx.Str("externalRepositoryName"), ["username"] = ctx.Str("wdUserName"), ["password"] = ctx.Str("wdPassword"),
                };
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "cifs/credentials/list", ctx => V3State.Locked(ctx, user =>
            {
                if (!V3State.CifsCredentials.TryGetValue(user.Email + "|" + ctx.Str("externalRepositoryName"), out var c)) throw new ApiError(404, 404, "No credentials");
                ctx.Json(new JObject { ["externalRepositoryName"] = c["externalRepositoryName"], ["username"] = c["username"] });
            }), "3.0");
        }

        /// <summary>The same chain under transient/workspace/... and imanage/workspace/...</summary>
        static void RegisterWorkspaces(Router r, string kind)
        {
            var root = kind + "/workspace/";
            bool imanage = kind == "imanage";

            r.Add("POST", root + "create", ctx => V3State.Locked(ctx, user =>
            {
                var ws = V3State.NewExtWorkspace(kind, ctx.Str("name") ?? throw new ApiError(400, 400, "No name"), ctx.Str("description") ?? "", user.Email);
                ctx.Json(new JObject { ["id"] = ws.Id.ToString(), ["uuid"] = ws.Uuid, ["name"] = ws.Name, ["description"] = ws.Description, ["accessLevel"] = "ADMIN" });
            }), "3.0");
            r.Add("POST", root + "folder/create", ctx => V3State.Locked(ctx, user =>
            {
                var ws = V3State.ExtFor(user, kind, ctx.Str("workspaceGuid"));
                var parent = ctx.Str("parentFolderGuid");
                if (!string.IsNullOrEmpty(parent) && !ws.Items.Any(i => i.IsFolder && i.Id == parent)) throw new ApiError(404, 354, "Folder does not exist");
                var folder = new ExtItem { Id = Store.NewId(), Name = ctx.Str("name") ?? throw new ApiError(400, 400, "No name"), ParentId = string.IsNullOrEmpty(parent) ? null : parent, IsFolder = true, Owner = user.Email };
                ws.Items.Add(folder);
                ctx.Json(Item(ws, folder, imanage));
            }), "3.0");
            r.Add("POST", root + "documents/guid/create", ctx => V3State.Locked(ctx, user =>
            {
                V3State.ExtFor(user, kind, ctx.Str("workspaceGuid"));
                var guid = Store.NewId();
                Store.Contents[guid] = new Content { Guid = guid, Owner = user.Email };
                ctx.Json(new JObject { ["guid"] = guid });
            }), "3.0");
            r.Add("POST", root + "{ws}/documents/{guid}/upload", ctx => V3State.Locked(ctx, user =>
            {
                V3State.ExtFor(user, kind, ctx.Param("ws"));
                V3State.StoreUpload(ctx, user, ctx.Param("guid"));
            }), "3.0");
            r.Add("POST", root + "{ws}/documents/{guid}/upload/completed", ctx => V3State.Locked(ctx, user =>
            {
                V3State.ExtFor(user, kind, ctx.Param("ws"));
                if (!Store.Contents.TryGetValue(ctx.Param("guid"), out var content)) throw new ApiError(404, 300, "No upload");
                content.Completed = true;
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", root + "{ws}/documents/submitIfNew", ctx => V3State.Locked(ctx, user =>
            {
                var ws = V3State.ExtFor(user, kind, ctx.Param("ws"));
                var guid = ctx.Str("documentGuid");
                if (!Store.Contents.TryGetValue(guid ?? "", out var content) || !content.Completed) throw new ApiError(400, 328, "No content for " + guid);
                var parent = imanage ? ctx.Str("parentItemId") : FolderOfPath(ws, ctx.Str("folder"));
                var name = ctx.Str("documentName") ?? content.FileName;
                var existing = ws.Items.FirstOrDefault(i => !i.IsFolder && i.ParentId == parent && string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                {
                    ctx.Json(new JObject { ["existingDocument"] = new JObject { ["guid"] = existing.Id, ["name"] = existing.Name }, ["document"] = Item(ws, existing, imanage) });
                    return;
                }
                var doc = new ExtItem { Id = guid, Name = name, ParentId = string.IsNullOrEmpty(parent) ? null : parent, Owner = user.Email, Data = content.Data.ToArray() };
                ws.Items.Add(doc);
                ctx.Json(new JObject { ["document"] = Item(ws, doc, imanage) });
            }), "3.0");
            r.Add("POST", root + "folders/documents/list", ctx => V3State.Locked(ctx, user =>
            {
                var ws = V3State.ExtFor(user, kind, ctx.Str("workspaceGuid"));
                var parent = imanage ? ctx.Str("folderItemId") : FolderOfPath(ws, ctx.Str("folderPath"));
                if (string.IsNullOrEmpty(parent)) parent = null;
                var items = ws.Items.Where(i => i.ParentId == parent).OrderBy(i => !i.IsFolder).ThenBy(i => i.Name)
                    .Select(i => V3State.Typed((imanage ? "imanageworkspace.IManage" : "transientworkspace.Transient") + (i.IsFolder ? "FolderJson" : "DocumentJson"), Item(ws, i, imanage)));
                ctx.Json(V3State.List(items, true));
            }), "3.0");
            r.Add("POST", root + "delete", ctx => V3State.Locked(ctx, user =>
            {
                V3State.ExtWorkspaces.Remove(V3State.ExtFor(user, kind, ctx.Str("workspaceGuid")));
                ctx.Json(V3State.Bulk());
            }), "3.0");
        }

        static string FolderOfPath(ExtWorkspace ws, string path)
        {
            string cur = null;
            foreach (var name in (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var next = ws.Items.FirstOrDefault(i => i.IsFolder && i.ParentId == cur && string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
                if (next == null) throw new ApiError(404, 354, "Folder " + path + " does not exist");
                cur = next.Id;
            }
            return cur;
        }

        static string PathOf(ExtWorkspace ws, ExtItem item)
        {
            var names = new System.Collections.Generic.List<string>();
            for (var cur = item; cur != null; cur = ws.Items.FirstOrDefault(i => i.Id == cur.ParentId)) names.Insert(0, cur.Name);
            return "/" + string.Join("/", names);
        }

        static JObject Item(ExtWorkspace ws, ExtItem item, bool imanage)
        {
            var o = new JObject { ["name"] = item.Name, ["room"] = ws.Id.ToString(), ["roomUUID"] = ws.Uuid };
            if (imanage) o["itemId"] = item.Id;
            if (item.IsFolder) { o["fullPath"] = PathOf(ws, item); o["hasSubfolders"] = ws.Items.Any(i => i.IsFolder && i.ParentId == item.Id); }
            else { o["guid"] = item.Id; o["path"] = PathOf(ws, item); o["filename"] = item.Name; o["originalSize"] = item.Data.Length; }
            return o;
        }
    }
}
