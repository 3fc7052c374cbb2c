// Stand-in for the product's REST server: what it stores (users, devices, tokens, rooms, folders, documents, logs, keys, licences).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class User
    {
        public string Email, Password, FullName, Guid;
        public bool OAuth;
        public string PublicKey, PrivateKey;              // RSA key XML (RSA.ToXmlString); PrivateKey empty when the client sent its own public key
        public Dictionary<string, string> Browsing = new Dictionary<string, string>();
        public JObject Abilities, OrgPolicy;              // optional overrides from the seed
        public List<string> OrgCapabilities = new List<string> { "createLimitedUserWs", "softDeleteUserWs" };
    }

    public class Device
    {
        public string Id, Name, ActiveUser;
        public List<string> Users = new List<string>();
        public List<string> WipeUsers = new List<string>();
        public bool IsToWipe;
    }

    public class Token
    {
        public string Value, Email, DeviceId, RefreshToken;
        public DateTime Issued;
        public bool Expired;
    }

    public class Entity
    {
        public string Address, EntityType = "USER", Role = "VISITORS", Name;
        public JObject Permissions;
    }

    public class Group
    {
        public string Name, Role = "VISITORS";
        public List<string> Members = new List<string>();
    }

    public class Room
    {
        public int Id;
        public string Name, Description, Product = "VDR", Creator, Type, Subdomain = "";
        public bool Personal, Deleted;
        public List<Entity> Entities = new List<Entity>();
        public List<Group> Groups = new List<Group>();
        public List<string> Capabilities;                 // null: by access level
        public JObject External;
        public DateTime Updated = DateTime.UtcNow, FoldersUpdated = DateTime.UtcNow;
    }

    public class Folder
    {
        public long Id;
        public int RoomId;
        public long? ParentId;
        public string Name;
        public bool Deleted;
        public DateTime Updated = DateTime.UtcNow;
    }

    public class DocVersion
    {
        public string Uuid, Creator, Filename;
        public DateTime Created = DateTime.UtcNow, Updated = DateTime.UtcNow;
        public byte[] Data = new byte[0];
    }

    public class Doc
    {
        public string Guid, Name, ContentType, Owner, Classification;
        public int RoomId;                                // 0: the owner's exchange
        public long? FolderId;
        public List<DocVersion> Versions = new List<DocVersion>();
        public DateTime Created = DateTime.UtcNow, Modified = DateTime.UtcNow, Updated = DateTime.UtcNow;
        public bool Deleted, Revoked;
        public DateTime? DeletedAt, RevokedAt;
        public JObject Permissions;                       // DocPermissions members; null: by access level
        public Dictionary<string, JObject> EntityPermissions = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);   // by entity address (user, domain, group): edited for that entity
        public List<string> Recipients = new List<string>();
        public Dictionary<string, string> Annotations = new Dictionary<string, string>();
        public JObject Tags;
        public string ContentKey = Convert.ToBase64String(Store.RandomBytes(32));
        public string MinEngineVersion = "1.0.0.0";
        public DocVersion Current { get { return Versions.LastOrDefault(); } }
    }

    public class Content
    {
        public string Guid, Owner, FileName;
        public MemoryStream Data = new MemoryStream();
        public bool Completed;
    }

    public class IssuedLicense
    {
        public string DocGuid, Email, Version;
        public ulong Issued, ValidUntil, UpdateTime, Expiration;
    }

    /// <summary>All state, guarded by Store.Lock. Seeded from a JSON file; dumped by GET /_stub/state.</summary>
    public static class Store
    {
        public static readonly object Lock = new object();
        public static string ServerVersion = "5.1.0";
        public static int ServerRevision = 0;
        public static string IdServiceVersion = "2.0";   // GET /wdidsrv/api/version (017 asks it before SSO with the identity service)
        public static List<User> Users = new List<User>();
        public static List<Device> Devices = new List<Device>();
        public static List<Token> Tokens = new List<Token>();
        public static Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();   // refresh token / auth code -> email
        public static List<Room> Rooms = new List<Room>();
        public static List<Folder> Folders = new List<Folder>();
        public static List<Doc> Docs = new List<Doc>();
        public static Dictionary<string, Content> Contents = new Dictionary<string, Content>();
        public static List<JObject> Actions = new List<JObject>();   // logAction, device logs, mails, cache loads ...
        public static List<IssuedLicense> Licenses = new List<IssuedLicense>();
        public static Dictionary<string, string[]> DomainKeys = new Dictionary<string, string[]>();   // domain or "*" -> {private, public}
        public static Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();            // plain files under the server root
        public static List<string> Subdomains = new List<string>();
        public static JArray DocumentTypes;
        public static JArray Roles;
        public static JObject Customizations = new JObject { ["UseDefaultLogo"] = true, ["ProductName"] = "" };
        public static readonly DateTime Started = DateTime.UtcNow;
        static int s_NextRoom = 1;
        static long s_NextFolder = 1;

        static readonly RandomNumberGenerator s_Rng = RandomNumberGenerator.Create();
        public static byte[] RandomBytes(int n) { var b = new byte[n]; s_Rng.GetBytes(b); return b; }
        public static string NewId() { return System.Guid.NewGuid().ToString(); }

        public static User FindUser(string email)
        {
            return email == null ? null : Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        public static Room AddRoom(string name, string creator)
        {
            var room = new Room { Id = s_NextRoom++, Name = name, Creator = creator };
            Rooms.Add(room);
            Folders.Add(new Folder { Id = s_NextFolder++, RoomId = room.Id, Name = "" });
            return room;
        }

        public static Folder AddFolder(int roomId, long parentId, string name)
        {
            var f = new Folder { Id = s_NextFolder++, RoomId = roomId, ParentId = parentId, Name = name };
            Folders.Add(f);
            return f;
        }

        public static Doc AddDoc(int roomId, long? folderId, string name, byte[] data, string owner, string guid = null)
        {
            var doc = new Doc { Guid = guid ?? NewId(), RoomId = roomId, FolderId = folderId, Name = name, Owner = owner, ContentType = ContentTypeOf(name) };
            doc.Versions.Add(new DocVersion { Uuid = NewId(), Creator = owner, Filename = name, Data = data ?? new byte[0] });
            Docs.Add(doc);
            return doc;
        }

        public static string ContentTypeOf(string name)
        {
            switch ((Path.GetExtension(name ?? "") ?? "").TrimStart('.').ToLowerInvariant())
            {
                case "pdf": return "application/pdf";
                case "txt": return "text/plain";
                case "doc": return "application/msword";
                case "docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case "xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case "pptx": return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
                case "png": return "image/png";
                case "jpg": case "jpeg": return "image/jpeg";
                default: return "application/octet-stream";
            }
        }

        /// <summary>
        /// Seed shape: {"serverVersion","serverRevision","idServiceVersion","subdomains":[],"files":{"path":"text"},"documentTypes":[...],
        /// "users":[{"email","password","fullName","oauth","refreshToken","devices":[id]}],
        /// "rooms":[{"name","creator","product","type","personal","members":{"email":"ADMIN|CONTRIBUTOR|VIEWER"},
        ///   "groups":[{"name","role","members":[]}],"folders":["A","A/B"],
        ///   "documents":[{"guid","folder":"A/B","name","text"|"base64","owner","permissions":{},"revoked","deleted",
        ///   "minEngineVersion","annotations":{"email":"text"}}]}],
        /// "exchange":[{"owner","name","text","recipients":[]}]}
        /// </summary>
        public static void Seed(string path)
        {
            var seed = JObject.Parse(File.ReadAllText(path));
            ServerVersion = (string)seed["serverVersion"] ?? ServerVersion;
            ServerRevision = (int?)seed["serverRevision"] ?? ServerRevision;
            IdServiceVersion = (string)seed["idServiceVersion"] ?? IdServiceVersion;
            Subdomains = seed["subdomains"]?.ToObject<List<string>>() ?? Subdomains;
            foreach (var p in (seed["files"] as JObject ?? new JObject()).Properties())
                Files[p.Name.TrimStart('/')] = System.Text.Encoding.UTF8.GetBytes((string)p.Value);
            DocumentTypes = seed["documentTypes"] as JArray ?? DefaultDocumentTypes();
            Roles = seed["roles"] as JArray ?? DefaultRoles();
            Customizations = seed["customizations"] as JObject ?? Customizations;

            foreach (JObject u in seed["users"] ?? new JArray())
            {
                var user = new User
                {
                    Email = (string)u["email"], Password = (string)u["password"] ?? "",
                    FullName = (string)u["fullName"] ?? (string)u["email"], Guid = (string)u["guid"] ?? NewId(),
                    OAuth = (bool?)u["oauth"] ?? false, Abilities = u["abilities"] as JObject, OrgPolicy = u["organizationPolicy"] as JObject,
                };
                Users.Add(user);
                if (u["refreshToken"] != null) RefreshTokens[(string)u["refreshToken"]] = user.Email;
                foreach (var id in u["devices"]?.ToObject<List<string>>() ?? new List<string>())
                {
                    var dev = Devices.FirstOrDefault(d => d.Id == id);
                    if (dev == null) Devices.Add(dev = new Device { Id = id, Name = id });
                    dev.Users.Add(user.Email);
                    dev.ActiveUser = user.Email;
                }
            }

            foreach (JObject r in seed["rooms"] ?? new JArray())
            {
                var room = AddRoom((string)r["name"], (string)r["creator"]);
                room.Product = (string)r["product"] ?? room.Product;
                room.Type = (string)r["type"];
                room.Personal = (bool?)r["personal"] ?? false;
                room.Description = (string)r["description"] ?? "";
                room.Capabilities = r["capabilities"]?.ToObject<List<string>>();
                foreach (var m in (r["members"] as JObject ?? new JObject()).Properties())
                    room.Entities.Add(new Entity { Address = m.Name, Role = RoleOfLevel((string)m.Value), Name = FindUser(m.Name)?.FullName ?? m.Name });
                foreach (JObject g in r["groups"] ?? new JArray())
                {
                    var group = new Group { Name = (string)g["name"], Role = RoleOfLevel((string)g["role"]), Members = g["members"]?.ToObject<List<string>>() ?? new List<string>() };
                    room.Groups.Add(group);
                    room.Entities.Add(new Entity { Address = group.Name, EntityType = "GROUP", Role = group.Role, Name = group.Name });
                }
                foreach (var fp in r["folders"]?.ToObject<List<string>>() ?? new List<string>())
                    EnsurePath(room.Id, fp);
                foreach (JObject d in r["documents"] ?? new JArray())
                {
                    var folder = EnsurePath(room.Id, (string)d["folder"] ?? "");
                    var doc = AddDoc(room.Id, folder.Id, (string)d["name"], SeedBytes(d), (string)d["owner"] ?? room.Creator, (string)d["guid"]);
                    SeedDocExtras(doc, d);
                }
            }

            foreach (JObject d in seed["exchange"] ?? new JArray())
            {
                var doc = AddDoc(0, null, (string)d["name"], SeedBytes(d), (string)d["owner"], (string)d["guid"]);
                doc.Recipients = d["recipients"]?.ToObject<List<string>>() ?? new List<string>();
                SeedDocExtras(doc, d);
            }
        }

        static byte[] SeedBytes(JObject d)
        {
            return d["base64"] != null ? Convert.FromBase64String((string)d["base64"]) : System.Text.Encoding.UTF8.GetBytes((string)d["text"] ?? "");
        }

        static void SeedDocExtras(Doc doc, JObject d)
        {
            doc.Permissions = d["permissions"] as JObject;
            doc.MinEngineVersion = (string)d["minEngineVersion"] ?? doc.MinEngineVersion;
            if ((bool?)d["deleted"] == true) { doc.Deleted = true; doc.DeletedAt = DateTime.UtcNow; }
            if ((bool?)d["revoked"] == true) { doc.Revoked = true; doc.RevokedAt = DateTime.UtcNow; }
            foreach (var a in (d["annotations"] as JObject ?? new JObject()).Properties())
                doc.Annotations[a.Name] = (string)a.Value;
        }

        public static string RoleOfLevel(string level)
        {
            switch ((level ?? "").ToUpperInvariant())
            {
                case "ADMIN": case "ADMINS": return "ADMINS";
                case "CONTRIBUTOR": case "CONTRIBUTORS": return "CONTRIBUTORS";
                default: return "VISITORS";
            }
        }

        public static Folder Root(int roomId)
        {
            return Folders.First(f => f.RoomId == roomId && f.ParentId == null);
        }

        public static IEnumerable<Folder> Children(Folder f)
        {
            return Folders.Where(c => c.ParentId == f.Id && !c.Deleted);
        }

        /// <summary>Full path without leading slash ("" for the root).</summary>
        public static string PathOf(Folder f)
        {
            var names = new List<string>();
            for (var cur = f; cur != null && cur.ParentId != null; cur = Folders.FirstOrDefault(p => p.Id == cur.ParentId))
                names.Insert(0, cur.Name);
            return string.Join("/", names);
        }

        public static Folder FindPath(int roomId, string path)
        {
            var cur = Root(roomId);
            foreach (var name in (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cur = Children(cur).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                if (cur == null) return null;
            }
            return cur;
        }

        public static Folder EnsurePath(int roomId, string path)
        {
            var cur = Root(roomId);
            foreach (var name in (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var next = Children(cur).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                cur = next ?? AddFolder(roomId, cur.Id, name);
            }
            return cur;
        }

        static JArray DefaultDocumentTypes()
        {
            var images = new[] { "bmp", "jpg", "jpeg", "jpe", "png", "gif", "tif", "tiff", "psd" };
            var office = new[] { "doc", "docx", "xls", "xlsx", "ppt", "pptx", "pps", "ppsx", "rtf" };
            var all = office.Concat(new[] { "pdf", "txt", "eps" }).Concat(images);
            return new JArray(all.Select(e => new JObject
            {
                ["Extension"] = e, ["IsSupportedByWD"] = true, ["IsEditable"] = office.Contains(e), ["IsDownloadable"] = true,
                ["ContentType"] = ContentTypeOf("x." + e), ["IsOfficeType"] = office.Contains(e), ["IsOpenOfficeType"] = false,
                ["IsImageType"] = images.Contains(e), ["IsRequiredPdfConversionForProtected"] = false,
            }));
        }

        static JArray DefaultRoles()
        {
            return new JArray(new[] { "ADMINS", "CONTRIBUTORS", "VISITORS" }.Select(r => new JObject
            {
                ["uuid"] = NewId(), ["name"] = r, ["description"] = r.ToLowerInvariant(), ["acronym"] = r.Substring(0, 1),
                ["roomCapabilities"] = new JArray(Api.CapabilitiesOf(r)), ["isBuiltIn"] = true,
            }));
        }

        /// <summary>The dump for GET /_stub/state (bytes as their length and base64).</summary>
        public static JObject Dump()
        {
            var s = JsonSerializer.Create(Api.JsonSettings);
            return new JObject
            {
                ["users"] = JArray.FromObject(Users, s), ["devices"] = JArray.FromObject(Devices, s), ["tokens"] = JArray.FromObject(Tokens, s),
                ["rooms"] = JArray.FromObject(Rooms, s), ["folders"] = JArray.FromObject(Folders, s),
                ["documents"] = JArray.FromObject(Docs, s),
                ["contents"] = new JArray(Contents.Values.Select(c => new JObject { ["Guid"] = c.Guid, ["Owner"] = c.Owner, ["FileName"] = c.FileName, ["Size"] = c.Data.Length, ["Completed"] = c.Completed })),
                ["actions"] = new JArray(Actions), ["licenses"] = JArray.FromObject(Licenses, s),
                ["externalLinks"] = new JArray(ExternalApi.Links.Values), ["transactions"] = new JArray(ExternalApi.Transactions.Values),
            };
        }
    }
}
