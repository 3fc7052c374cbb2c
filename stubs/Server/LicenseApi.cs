// Stand-in for the product's REST server: document licences, user keys, and the posted logs and actions.
//
// Licence format (read by 014 DalmeDex.Licenses BoundUserLicense/UnboundUserLicense):
//   <body type="Lanneto End-User License"><requirements><windows wirm="<min engine version>"/></requirements>
//     <eul><data> issuedto, issuedtime, validuntil, updatetime (Unix seconds), documentId, documenturl, currentVersionId,
//       expirationtime (0 = never), <permissions owner view print edit extract objmodel nowatermark horizontalwatermark
//       downloadcontrolled downloadoriginal requirespin="True|False"/>, topWatermark (when watermarked), encrypteddata </data></eul></body>
//   encrypteddata = base64 of RSA PKCS#1 v1.5 encryption, in blocks of (key bytes - 11) plain bytes, of the UTF-16LE (no byte-order mark)
//   text of <data version="1.5" minSupportedVersion="0"> issuedtime, validuntil, updatetime, documentId, expirationtime,
//   permissions, requirements, <content><contentkey>base64 AES-256 key</contentkey></content></data>
//   with the user's public key: the one the client posted to users/keys, else a pair the server makes and hands out
//   from GET users/{domain}/{account}/keys. Key text = RSA XML (RSA.ToXmlString).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class LicenseApi : IRouteModule
    {
        const int ValidHours = 48, UpdateHours = 6;

        static void Locked(Ctx ctx, Action<User> handler) { RoomApi.Locked(ctx, handler); }

        public void Register(Router r)
        {
            r.Add("GET", "documents/{guid}/{ver}/license", ctx => Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Param("guid"));
                ctx.Json(new JObject { ["license"] = Issue(ctx, doc, user), ["latestVersion"] = doc.Current.Uuid });
            }));
            r.Add("POST", "documents/license/rms", ctx => Locked(ctx, user =>
            {
                var doc = Api.DocFor(user, ctx.Str("documentGuid") ?? ctx.Str("guid"));
                ctx.Json(new JObject { ["license"] = Issue(ctx, doc, user) });
            }));
            r.Add("POST", "transient/workspace/license", ctx => Locked(ctx, user =>
            {
                throw new ApiError(404, 300, "No transient workspace document " + ctx.Str("path"));
            }));

            // Keys
            r.Add("POST", "users/keys", ctx => Locked(ctx, user =>
            {
                var key = ctx.Str("publicKey");
                if (!string.IsNullOrEmpty(key))
                {
                    using (var rsa = new RSACryptoServiceProvider()) rsa.FromXmlString(key);   // must be an RSA key
                    user.PublicKey = key;
                    user.PrivateKey = "";
                }
                ctx.Json(Keys(user));
            }));
            r.Add("GET", "users/{domain}/{account}/keys", ctx => Locked(ctx, user =>
            {
                if (!string.Equals(ctx.Param("account") + "@" + ctx.Param("domain"), user.Email, StringComparison.OrdinalIgnoreCase))
                    throw new ApiError(403, 350, "Keys of another user");
                ctx.Json(Keys(user));
            }));
            r.Add("GET", "users/keys/rms", ctx => Locked(ctx, user => ctx.Json(new JObject { ["userKeys"] = Keys(user)["userKeys"] })));
            r.Add("POST", "organizations/subdomain/rms/enrollment/lastUpdateDate", ctx => Locked(ctx, user => ctx.Json(new JObject { ["lastUpdateDate"] = Store.Started })));

            // Logs and actions (each record is stored; see GET /_stub/state)
            r.Add("POST", "documents/{guid}/logAction", ctx => Locked(ctx, user =>
            {
                Api.DocFor(user, ctx.Param("guid"), true);
                var entry = (JObject)ctx.Body.DeepClone();
                entry["guid"] = ctx.Param("guid");
                Api.Log("logAction", user, entry);
            }));
            r.Add("POST", "transient/workspace/logAction", ctx => Locked(ctx, user => Api.Log("cmisLogAction", user, ctx.Body)));
            r.Add("POST", "logs/add", ctx => Locked(ctx, user =>
            {
                foreach (JObject rec in ctx.B("records") as JArray ?? new JArray()) Api.Log("deviceLog", user, rec);
            }));
            r.Add("POST", "logs/logDevice", ctx => { lock (Store.Lock) Api.Log("logDevice", null, ctx.Body); });
            r.Add("POST", "logs/logCIFS", ctx => Locked(ctx, user => Api.Log("logCIFS", user, ctx.Body)));
            r.Add("POST", "rooms/documents/emails/send", ctx => Locked(ctx, user =>
            {
                foreach (var guid in ctx.List("guids")) Api.DocFor(user, guid);
                Api.Log("mail", user, ctx.Body);
            }));
            r.Add("POST", "organizations/customizations/subdomain/list", ctx => { lock (Store.Lock) ctx.Json(Store.Customizations); });

            // Calls 017 makes outside /api (Sessions.ServerBaseUrl keeps the scheme of a stored http://127.0.0.1:<port>)
            r.Add("GET", "/wdidsrv/api/version", ctx => { lock (Store.Lock) ctx.Text(Store.IdServiceVersion); });
            r.Add("POST", "/_wmcs/tracking/{*path}", ctx =>               // {guid}/logaction and v2/logaction; cookie auth, so no user
            {
                lock (Store.Lock)
                {
                    var entry = (JObject)ctx.Body.DeepClone();
                    entry["path"] = ctx.Param("path");
                    Api.Log("tracking", null, entry);
                }
            });
        }

        static JObject Pair(string priv, string pub) { return new JObject { ["privateKey"] = priv, ["publicKey"] = pub }; }

        static string[] NewPair()
        {
            using (var rsa = new RSACryptoServiceProvider(2048)) return new[] { rsa.ToXmlString(true), rsa.ToXmlString(false) };
        }

        static void EnsureKeys(User user)
        {
            if (!string.IsNullOrEmpty(user.PublicKey)) return;
            var pair = NewPair();
            user.PrivateKey = pair[0];
            user.PublicKey = pair[1];
        }

        static JObject Keys(User user)
        {
            EnsureKeys(user);
            var domain = user.Email.Substring(user.Email.IndexOf('@') + 1).ToLowerInvariant();
            if (!Store.DomainKeys.ContainsKey(domain)) Store.DomainKeys[domain] = NewPair();
            if (!Store.DomainKeys.ContainsKey("*")) Store.DomainKeys["*"] = NewPair();
            return new JObject
            {
                ["userKeys"] = Pair(user.PrivateKey ?? "", user.PublicKey),
                ["domainKeys"] = Pair(Store.DomainKeys[domain][0], Store.DomainKeys[domain][1]),
                ["everyoneKeys"] = Pair(Store.DomainKeys["*"][0], Store.DomainKeys["*"][1]),
            };
        }

        /// <summary>An end-user licence for the document, bound to the user's public key, from the stored rights.</summary>
        static string Issue(Ctx ctx, Doc doc, User user)
        {
            EnsureKeys(user);
            var p = Api.Permissions(doc, user);
            var now = DateTime.UtcNow;
            var lic = new IssuedLicense
            {
                DocGuid = doc.Guid, Email = user.Email, Version = doc.Current.Uuid, Issued = Api.Unix(now),
                ValidUntil = Api.Unix(now.AddHours(ValidHours)), UpdateTime = Api.Unix(now.AddHours(UpdateHours)),
                Expiration = B(p, "neverExpires") || Expiry(p) == null ? 0 : Api.Unix(Expiry(p).Value),
            };
            var owner = string.Equals(doc.Owner, user.Email, StringComparison.OrdinalIgnoreCase) || (doc.RoomId != 0 && Api.RoleIn(Store.Rooms.First(x => x.Id == doc.RoomId), user) == "ADMINS");
            var rights = new Dictionary<string, bool>
            {
                ["owner"] = owner, ["view"] = true, ["print"] = B(p, "print"), ["edit"] = B(p, "edit"), ["extract"] = B(p, "copy"),
                ["objmodel"] = B(p, "progAccess"), ["nowatermark"] = !B(p, "watermark"), ["horizontalwatermark"] = false,
                ["downloadcontrolled"] = B(p, "download"), ["downloadoriginal"] = B(p, "downloadOriginal"), ["requirespin"] = false,
            };

            var inner = new XmlDocument();
            var data = inner.AppendChild(inner.CreateElement("data")) as XmlElement;
            data.SetAttribute("version", "1.5");
            data.SetAttribute("minSupportedVersion", "0");
            AddTimes(data, lic, doc);
            data.AppendChild(Permissions(inner, rights));
            data.AppendChild(Requirements(inner, doc));
            data.AppendChild(inner.CreateElement("content")).AppendChild(inner.CreateElement("contentkey")).InnerText = doc.ContentKey;

            var outer = new XmlDocument();
            var body = outer.AppendChild(outer.CreateElement("body")) as XmlElement;
            body.SetAttribute("type", "Lanneto End-User License");
            body.AppendChild(Requirements(outer, doc));
            var plain = body.AppendChild(outer.CreateElement("eul")).AppendChild(outer.CreateElement("data")) as XmlElement;
            Add(plain, "issuedto", user.Email);
            Add(plain, "author", doc.Owner ?? "");
            AddTimes(plain, lic, doc);
            Add(plain, "documenturl", ctx.ServerUrl + "/documents/" + doc.Guid);
            Add(plain, "currentVersionId", doc.Current.Uuid);
            plain.AppendChild(Permissions(outer, rights));
            if (B(p, "watermark"))
            {
                var wm = plain.AppendChild(outer.CreateElement("topWatermark")) as XmlElement;
                Add(wm, "line1", user.Email);
                Add(wm, "line2", now.ToString("yyyy-MM-dd HH:mm 'UTC'"));
                Add(wm, "position", "TOP");
                Add(wm, "fontSize", "10");
                Add(wm, "color", "808080");
                Add(wm, "opacity", "50");
            }
            Add(plain, "encrypteddata", Encrypt(user.PublicKey, inner.OuterXml));

            Store.Licenses.Add(lic);
            return outer.OuterXml;
        }

        static bool B(JObject p, string name) { return (bool?)p[name] ?? false; }

        static DateTime? Expiry(JObject p)
        {
            var t = p["expirationDate"];
            if (t == null || t.Type == JTokenType.Null) return null;
            return t.Type == JTokenType.Date ? ((DateTime)t).ToUniversalTime() : Api.Date((string)t);
        }

        static void Add(XmlElement parent, string name, string text)
        {
            parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = text;
        }

        static void AddTimes(XmlElement parent, IssuedLicense lic, Doc doc)
        {
            Add(parent, "issuedtime", lic.Issued.ToString());
            Add(parent, "validuntil", lic.ValidUntil.ToString());
            Add(parent, "updatetime", lic.UpdateTime.ToString());
            Add(parent, "documentId", doc.Guid);
            Add(parent, "expirationtime", lic.Expiration.ToString());
        }

        static XmlElement Permissions(XmlDocument xml, Dictionary<string, bool> rights)
        {
            var e = xml.CreateElement("permissions");
            foreach (var kv in rights) e.SetAttribute(kv.Key, kv.Value ? "True" : "False");
            return e;
        }

        static XmlElement Requirements(XmlDocument xml, Doc doc)
        {
            var req = xml.CreateElement("requirements");
            (req.AppendChild(xml.CreateElement("windows")) as XmlElement).SetAttribute("wirm", doc.MinEngineVersion);
            return req;
        }

        static string Encrypt(string publicKeyXml, string text)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKeyXml);
                var plain = Encoding.Unicode.GetBytes(text);
                var block = rsa.KeySize / 8 - 11;
                var result = new List<byte>();
                for (int i = 0; i < plain.Length; i += block)
                    result.AddRange(rsa.Encrypt(plain.Skip(i).Take(Math.Min(block, plain.Length - i)).ToArray(), false));
                return Convert.ToBase64String(result.ToArray());
            }
        }
    }
}
