// Stand-in for the product's REST server, API 3.0 (part 007): sign-in with the organization licence check, accounts,
// user data in the 3.0 shape, abilities, browsing data, logs, plus the /_stub/v3 switch the
// tests use. Sessions, devices and system properties are SessionApi's (part 003 calls them under /api/3.0 as well).
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StubServer.V3
{
    public class SessionsV3 : IRouteModule
    {
        public void Register(Router r)
        {
            // sessions/create {email, password | device}: the organization licence is checked first (code 439).
            r.Add("POST", "sessions/create", ctx =>
            {
                lock (Store.Lock)
                {
                    ctx.Res.KeepAlive = false;
                    if (V3State.LicenceExpired) throw new ApiError(400, 439, "The organization licence has expired");
                    var user = Store.FindUser(ctx.Str("email"));
                    if (user == null) throw new ApiError(401, 101, "Unknown user");
                    var deviceId = ctx.Str("device");
                    var password = ctx.Str("password");
                    bool ok;
                    if (!string.IsNullOrEmpty(password)) ok = password == user.Password;
                    else
                    {
                        var device = Store.Devices.FirstOrDefault(d => d.Id == deviceId);
                        ok = device != null && device.Users.Any(u => string.Equals(u, user.Email, StringComparison.OrdinalIgnoreCase));
                        if (ok) device.ActiveUser = user.Email;
                    }
                    if (!ok) throw new ApiError(403, 102, "Wrong user name or password");
                    ctx.Json(new JObject { ["ssid"] = SessionApi.Issue(user, deviceId).Value, ["serverVersion"] = Store.ServerVersion, ["serverRevision"] = Store.ServerRevision });
                }
            }, "3.0");

            // The API 3.0 client of part 007 always asks with includeWorkspacesList and reads the 3.0 shape; part 003's
            // sign-in asks this path under /api/3.0 too, without that flag, and gets SessionApi's answer.
            r.Add("GET", "users/userdata", ctx =>
            {
                lock (Store.Lock)
                {
                    var user = ctx.Auth();
                    if (ctx.Query["includeWorkspacesList"] == null) { ctx.Json(SessionApi.UserData(user)); return; }
                    var data = new JObject
                    {
                        ["email"] = user.Email, ["fullName"] = user.FullName, ["userGuid"] = user.Guid, ["userSyncWorkspaces"] = true,
                        ["abilities"] = Abilities(user), ["organizationPolicyJson"] = Api.OrgPolicy(user), ["organizationSyncPolicyJson"] = Api.SyncPolicy(),
                        ["orgCapabilities"] = new JArray(user.OrgCapabilities), ["orgInternalDomains"] = new JArray(user.Email.Substring(user.Email.IndexOf('@') + 1)),
                    };
                    if (ctx.Query["includeWorkspacesList"] == "True")
                        data["roomList"] = V3State.List(Store.Rooms.Where(x => !x.Deleted && Api.RoleIn(x, user) != null).Select(x => V3State.Room(x, user)));
                    ctx.Json(data);
                }
            }, "3.0");
            r.Add("GET", "users/{domain}/{name}/abilities", ctx => V3State.Locked(ctx, user =>
            {
                var target = Store.FindUser(ctx.Param("name") + "@" + ctx.Param("domain")) ?? throw new ApiError(404, 101, "Unknown user");
                ctx.Json(Abilities(target));
            }), "3.0");

            r.Add("POST", "users/browsing/data/set", ctx => V3State.Locked(ctx, user =>
            {
                foreach (JObject item in ctx.B("items") as JArray ?? new JArray())
                    user.Browsing[(string)item["key"]] = (string)item["value"];
                ctx.Json(V3State.Bulk());
            }), "3.0");
            r.Add("POST", "users/browsing/data/list", ctx => V3State.Locked(ctx, user =>
                ctx.Json(new JObject { ["items"] = new JArray(user.Browsing.Select(p => new JObject { ["key"] = p.Key, ["value"] = p.Value })) })), "3.0");

            // ---- accounts ----
            r.Add("POST", "authentication/up/account/create", ctx =>
            {
                lock (Store.Lock)
                {
                    ctx.Res.KeepAlive = false;
                    var email = ctx.Str("email");
                    if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(ctx.Str("password"))) throw new ApiError(400, 400, "E-mail and password are required");
                    if (Store.FindUser(email) != null) throw new ApiError(400, 308, "An account for " + email + " exists");
                    Store.Users.Add(new User { Email = email, Password = ctx.Str("password"), FullName = ctx.Str("fullName") ?? email, Guid = Store.NewId() });
                    ctx.Json(new JObject { ["email"] = email });
                }
            }, "3.0");
            r.Add("POST", "authentication/up/signin", ctx =>
            {
                lock (Store.Lock)
                {
                    ctx.Res.KeepAlive = false;
                    var user = Store.FindUser(ctx.Str("email"));
                    if (user == null || user.Password != ctx.Str("password")) throw new ApiError(403, 102, "Wrong user name or password");
                    ctx.Json(new JObject { ["accessToken"] = SessionApi.Issue(user, null).Value });
                }
            }, "3.0");
            r.Add("POST", "authentication/up/password/edit", ctx => V3State.Locked(ctx, user =>
            {
                if (!string.Equals(ctx.Str("email") ?? user.Email, user.Email, StringComparison.OrdinalIgnoreCase)) throw new ApiError(403, 104, "Not your account");
                if (user.Password != ctx.Str("oldPassword")) throw new ApiError(403, 102, "Wrong password");
                user.Password = ctx.Str("newPassword");
                ctx.Json(new JObject { ["email"] = user.Email });
            }), "3.0");
            r.Add("GET", "saml/listIDPSettings", ctx => V3State.Locked(ctx, user => ctx.Json(V3State.List(Enumerable.Empty<JToken>()))), "3.0");

            // ---- logs ----
            r.Add("POST", "logs/add", ctx => V3State.Locked(ctx, user =>
            {
                Api.Log("deviceLog", user, new JObject { ["records"] = ctx.B("records") ?? new JArray() });
                ctx.Text("");
            }), "3.0");
            r.Add("POST", "logs/logDevice", ctx => V3State.Locked(ctx, user =>
            {
                Api.Log("deviceAction", user, (JObject)ctx.Body.DeepClone());
                ctx.Text("");
            }), "3.0");

            // ---- test switches (no client call uses them) ----
            r.Add("POST", "/_stub/v3/licence", ctx =>
            {
                lock (Store.Lock) V3State.LicenceExpired = ctx.Query["expired"] == "true";
                ctx.Json(new JObject { ["expired"] = V3State.LicenceExpired });
            });
        }

        /// <summary>SessionApi's abilities, with sizes that an Int32 holds (the 3.0 reader keeps maxDocumentSize in an int).</summary>
        static JToken Abilities(User user)
        {
            var abilities = SessionApi.UserData(user)["abilities"];
            if ((long?)abilities["maxDocumentSize"] > int.MaxValue) abilities["maxDocumentSize"] = int.MaxValue;
            return abilities;
        }
    }
}
