// Stand-in for the product's REST server, API 3.0 (part 007): sign-in, sessions, accounts, user data, devices, logs
// and system properties, plus the /_stub/v3 switches the tests use.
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
            r.Add("GET", "systemProperties", ctx => ctx.Json(new JObject { ["serverVersion"] = V3State.ServerVersion, ["serverRevision"] = 0, ["isAppliance"] = false }), "3.0");

            // sessions/create {email, password | device}: the organization licence is checked first (code 439).
            r.Add("POST", "sessions/create", ctx =>
            {
                lock (Store.Lock)
                {
                    if (V3State.LicenceExpired) throw new ApiError(400, 439, "The organization licence has expired");
                    var user = Store.FindUser(ctx.Str("email"));
                    if (user == null) throw new ApiError(403, 101, "Unknown user");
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
                    ctx.Json(new JObject { ["ssid"] = SessionApi.Issue(user, deviceId).Value, ["serverVersion"] = V3State.ServerVersion, ["serverRevision"] = 0 });
                }
            }, "3.0");

            r.Add("POST", "sessions/logout", ctx => V3State.Locked(ctx, user =>
            {
                foreach (var t in Store.Tokens.Where(t => t.Value == ctx.TokenValue)) t.Expired = true;
                ctx.Json(V3State.Bulk());
            }), "3.0");

            r.Add("GET", "users/userdata", ctx => V3State.Locked(ctx, user => ctx.Json(UserData(user))), "3.0");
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

            // ---- devices ----
            r.Add("POST", "devices/create", ctx => AddToDevice(ctx, null), "3.0");
            r.Add("POST", "devices/{id}/addUser", ctx => AddToDevice(ctx, ctx.Param("id")), "3.0");
            r.Add("GET", "devices/{id}", ctx =>
            {
                lock (Store.Lock)
                {
                    var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Param("id")) ?? throw new ApiError(404, 404, "Unknown device");
                    ctx.Json(new JObject
                    {
                        ["activeUser"] = dev.ActiveUser, ["availableUsers"] = new JArray(dev.Users), ["isToWipe"] = dev.IsToWipe,
                        ["availableUserInfo"] = new JArray(dev.Users.Select(u => new JObject { ["email"] = u, ["name"] = Store.FindUser(u)?.FullName ?? u })),
                    });
                }
            }, "3.0");
            r.Add("DELETE", "devices/{id}/{domain}/{local}", ctx => V3State.Locked(ctx, user =>
            {
                var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Param("id")) ?? throw new ApiError(404, 404, "Unknown device");
                dev.Users.RemoveAll(u => string.Equals(u, ctx.Param("local") + "@" + ctx.Param("domain"), StringComparison.OrdinalIgnoreCase));
                ctx.Text("");
            }), "3.0");
            r.Add("POST", "devices/shouldWipe", ctx => V3State.Locked(ctx, user =>
            {
                var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Str("device")) ?? throw new ApiError(404, 404, "Unknown device");
                var users = ctx.List("users");
                ctx.Json(new JObject { ["shouldWipe"] = dev.IsToWipe || users.Any(u => dev.WipeUsers.Contains(u, StringComparer.OrdinalIgnoreCase)) });
            }), "3.0");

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

        static void AddToDevice(Ctx ctx, string deviceId)
        {
            lock (Store.Lock)
            {
                var email = ctx.Str("email");
                if (Store.FindUser(email) == null) throw new ApiError(404, 101, "Unknown user");
                var dev = deviceId == null ? null : Store.Devices.FirstOrDefault(d => d.Id == deviceId);
                if (deviceId != null && dev == null) throw new ApiError(404, 404, "Unknown device");
                if (dev == null) Store.Devices.Add(dev = new Device { Id = Store.NewId(), Name = ctx.Str("name") });
                if (!dev.Users.Any(u => string.Equals(u, email, StringComparison.OrdinalIgnoreCase))) dev.Users.Add(email);
                dev.ActiveUser = email;
                ctx.Json(new JObject { ["device"] = dev.Id });
            }
        }

        static JObject Abilities(User user)
        {
            var abilities = new JObject
            {
                ["enableAdvancedUploader"] = true, ["sendFlavor"] = true, ["secureTransferMode"] = 0, ["secureTransferNotAllowed"] = false,
                ["downloadDefaultOriginal"] = true, ["downloadDefaultOff"] = false, ["noDownloadControlled"] = false, ["watermarkDefaultOff"] = true,
                ["workspacesPolicy"] = new JObject { ["allowNonControllableFileTypes"] = true, ["useAutoComplete"] = true, ["supportedTypes"] = new JArray("pdf", "txt", "docx", "xlsx") },
                ["exchangesPolicy"] = new JObject { ["allowNonControllableFileTypes"] = true, ["useAutoComplete"] = false, ["enableSimpleSharing"] = true },
            };
            if (user.Abilities != null) abilities.Merge(user.Abilities);
            return abilities;
        }

        static JObject UserData(User user)
        {
            var policy = (JObject)V3State.OrgPolicy.DeepClone();
            if (user.OrgPolicy != null) policy.Merge(user.OrgPolicy);
            return new JObject
            {
                ["email"] = user.Email, ["fullName"] = user.FullName, ["userGuid"] = user.Guid, ["userSyncWorkspaces"] = true,
                ["abilities"] = Abilities(user), ["organizationPolicyJson"] = policy, ["orgCapabilities"] = new JArray(user.OrgCapabilities),
                ["orgInternalDomains"] = new JArray(user.Email.Substring(user.Email.IndexOf('@') + 1)),
            };
        }
    }
}
