// Stand-in for the product's REST server: sign-in, sessions, devices, user data, OAuth token, and the /_stub test calls.
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class SessionApi : IRouteModule
    {
        public void Register(Router r)
        {
            r.Add("GET", "systemProperties", ctx => ctx.Json(new JObject { ["isAppliance"] = false, ["serverVersion"] = Store.ServerVersion, ["serverRevision"] = Store.ServerRevision }));

            r.Add("GET", "authentication/parameters", ctx =>
            {
                bool oauth;
                lock (Store.Lock) oauth = Store.FindUser(ctx.Query["userEmail"])?.OAuth ?? false;
                ctx.Json(new JObject
                {
                    ["isOauth"] = oauth, ["authenticationMethod"] = oauth ? "OAUTH" : "USER_PASSWORD",
                    ["authorizationUri"] = oauth ? ctx.ServerUrl + "/oauth/authorize" : "", ["accessTokenUri"] = ctx.ServerUrl + "/oauth/token",
                    ["logoutUri"] = oauth ? ctx.ServerUrl + "/oauth/logout" : "", ["multimodeUri"] = "",
                });
            });

            r.Add("POST", "sessions/create", ctx =>
            {
                lock (Store.Lock)
                {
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
                    ctx.Json(new JObject { ["ssid"] = Issue(user, deviceId).Value });
                }
            });

            r.Add("POST", "sessions/logout", ctx =>
            {
                lock (Store.Lock)
                {
                    ctx.Auth();
                    foreach (var t in Store.Tokens.Where(t => t.Value == ctx.TokenValue)) t.Expired = true;
                }
            });

            r.Add("GET", "users/userdata", ctx => { lock (Store.Lock) ctx.Json(UserData(ctx.Auth())); });

            // Devices
            r.Add("GET", "devices/{id}", ctx =>
            {
                lock (Store.Lock)
                {
                    var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Param("id"));
                    if (dev == null) throw new ApiError(404, 404, "Unknown device");
                    ctx.Json(new JObject
                    {
                        ["ActiveUser"] = dev.ActiveUser, ["AvailableUsers"] = new JArray(dev.Users), ["IsToWipe"] = dev.IsToWipe,
                        ["AvailableUserInfo"] = new JArray(dev.Users.Select(u => new JObject { ["name"] = Store.FindUser(u)?.FullName ?? u, ["email"] = u })),
                    });
                }
            });
            r.Add("POST", "devices/create", ctx => AddToDevice(ctx, null));
            r.Add("POST", "devices/{id}/addUser", ctx => AddToDevice(ctx, ctx.Param("id")));
            r.Add("DELETE", "devices/{id}/{domain}/{local}", ctx =>
            {
                lock (Store.Lock)
                {
                    ctx.Auth();
                    var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Param("id"));
                    if (dev == null) throw new ApiError(404, 404, "Unknown device");
                    var email = ctx.Param("local") + "@" + ctx.Param("domain");
                    dev.Users.RemoveAll(u => string.Equals(u, email, StringComparison.OrdinalIgnoreCase));
                    if (string.Equals(dev.ActiveUser, email, StringComparison.OrdinalIgnoreCase)) dev.ActiveUser = dev.Users.FirstOrDefault();
                }
            });
            r.Add("POST", "devices/shouldWipe", ctx =>         // no auth: asked before any sign-in (014 LicenseSynchronizer)
            {
                lock (Store.Lock)
                {
                    var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Str("deviceId"));
                    var asked = ctx.List("userAddressesToCheckForWipe");
                    var wipe = dev == null ? new string[0] : asked.Where(a => dev.IsToWipe || dev.WipeUsers.Any(w => string.Equals(w, a, StringComparison.OrdinalIgnoreCase))).ToArray();
                    ctx.Json(new JObject { ["userAddressesToWipeOnDevice"] = new JArray(wipe) });
                }
            });

            // OAuth token endpoint (absolute URL from authentication/parameters; plain GET)
            r.Add("GET", "/oauth/token", ctx =>
            {
                lock (Store.Lock)
                {
                    var grant = ctx.Query["grant_type"];
                    var key = grant == "refresh_token" ? ctx.Query["refresh_token"] : ctx.Query["code"];
                    if (key == null || !Store.RefreshTokens.TryGetValue(key, out var email)) throw new ApiError(400, 400, "invalid_grant");
                    if (grant != "refresh_token") Store.RefreshTokens.Remove(key);
                    var token = Issue(Store.FindUser(email), null);
                    ctx.Json(new JObject { ["access_token"] = token.Value, ["refresh_token"] = token.RefreshToken, ["expires_in"] = 3600 });
                }
            });

            // Test calls (no client call uses them)
            r.Add("GET", "/_stub/state", ctx => { lock (Store.Lock) ctx.Json(Store.Dump()); });
            r.Add("POST", "/_stub/tokens/expire", ctx =>
            {
                lock (Store.Lock)
                {
                    var email = ctx.Query["email"];
                    var n = 0;
                    foreach (var t in Store.Tokens.Where(t => !t.Expired && (email == null || string.Equals(t.Email, email, StringComparison.OrdinalIgnoreCase)))) { t.Expired = true; n++; }
                    ctx.Json(new JObject { ["expired"] = n });
                }
            });
            r.Add("POST", "/_stub/devices/{id}/wipe", ctx =>
            {
                lock (Store.Lock)
                {
                    var dev = Store.Devices.FirstOrDefault(d => d.Id == ctx.Param("id"));
                    if (dev == null) throw new ApiError(404, 404, "Unknown device");
                    var email = ctx.Query["email"];
                    if (email == null) dev.IsToWipe = true; else dev.WipeUsers.Add(email);
                }
            });
        }

        /// <summary>UserData as 003 reads it (RoomList, abilities, defaultExchangePermissions, organizationSyncPolicyJson ...); call inside Store.Lock.</summary>
        public static JObject UserData(User user)
        {
            var abilities = new JObject
            {
                ["advancedSearch"] = true, ["canSend"] = true, ["noDownloadControlled"] = false, ["daysDocumentAvailable"] = 0,
                ["daysDocumentAvailableAfterExpiration"] = 0, ["maxDocumentSize"] = int.MaxValue, ["maxStorageSize"] = 1L << 40,
                ["numberOfAttachmentsPerEmail"] = 100, ["numberOfRecipientsPerEmail"] = 100, ["numberOfMaxUploadNewVersion"] = 100,
                ["sendFlavor"] = true, ["spotlight"] = true, ["vdrFlavor"] = true, ["fullLogExport"] = true, ["offlineSeal"] = false,
                ["noCurtain"] = false, ["horizontalWatermark"] = false, ["noPdfPrinters"] = false, ["secureTransferMode"] = 0,
                ["noViewerForDownloadOriginal"] = false, ["secureTransferNotAllowed"] = false, ["orgAdminsCannotTrack"] = false,
                ["roomAdminsCannotTrack"] = false, ["forwardBlocked"] = false, ["downloadDefaultOriginal"] = false, ["downloadDefaultOff"] = false,
                ["watermarkDefaultOff"] = false, ["sortByLastModified"] = false, ["watermarkOriginal"] = false, ["pinRequired"] = false,
                ["javaPrinting"] = false, ["noDownload"] = false, ["enableAdvancedUploader"] = true, ["syncFlavor"] = true,
                ["exchangesPolicy"] = new JObject { ["allowNonControllableFileTypes"] = true, ["useAutoComplete"] = true },
                ["workspacesPolicy"] = new JObject { ["allowNonControllableFileTypes"] = true, ["useAutoComplete"] = true },
            };
            if (user.Abilities != null) abilities.Merge(user.Abilities);
            return new JObject
            {
                ["fullName"] = user.FullName, ["userGuid"] = user.Guid, ["abilities"] = abilities,
                ["orgCapabilities"] = new JArray(user.OrgCapabilities),
                ["RoomList"] = new JObject { ["Items"] = new JArray(Store.Rooms.Where(x => Api.RoleIn(x, user) != null).Select(x => Api.RoomJson(x, user))) },
                ["organizationPolicyJson"] = Api.OrgPolicy(user),
                ["defaultExchangePermissions"] = new JObject
                {
                    ["CanCopy"] = true, ["CanEdit"] = true, ["CanPrint"] = true, ["Spotlight"] = false, ["CanDownloadOriginal"] = true,
                    ["CanDownloadProtected"] = true, ["Watermark"] = false, ["ProgrammaticAccess"] = true, ["DefaultExpirationDays"] = 0,
                    ["Curtain"] = false, ["PdfPrint"] = true, ["whoCanView"] = 2,   // ForwardTypes.EVERYONE as a number: 003 reads the enum, 007 an int
                },
                ["organizationSyncPolicyJson"] = Api.SyncPolicy(),
            };
        }

        /// <summary>A new session token "user=<url-encoded e-mail>&sid=<random>" (the client reads the e-mail back out of it).</summary>
        public static Token Issue(User user, string deviceId)
        {
            var token = new Token
            {
                Value = "user=" + HttpUtility.UrlEncode(user.Email) + "&sid=" + Convert.ToBase64String(Store.RandomBytes(18)).Replace('+', '-').Replace('/', '_'),
                Email = user.Email, DeviceId = deviceId, Issued = DateTime.UtcNow,
                RefreshToken = Convert.ToBase64String(Store.RandomBytes(18)).Replace('+', '-').Replace('/', '_'),
            };
            if (!string.IsNullOrEmpty(deviceId)) token.Value += "&device=" + HttpUtility.UrlEncode(deviceId);
            Store.Tokens.Add(token);
            Store.RefreshTokens[token.RefreshToken] = user.Email;
            return token;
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
    }
}
