// Stand-in for the product's REST server: the HTTP listener and the one request router.
//
// How to add endpoints without editing this file (e.g. part 007's API 3.0 calls, in files under V3/):
//   write a class implementing IRouteModule anywhere in this assembly; Router.Start finds every such class by
//   reflection and calls its Register(router). In Register, call
//       router.Add("POST", "rooms/{id:int}/things", ctx => { ... });          // any API version
//       router.Add("POST", "documents/download", ctx => { ... }, "3.0");       // only /api/3.0/ (wins over the above)
//       router.Add("GET", "/some/root/path", ctx => { ... });                  // leading '/': outside /api/<v>/
//   Patterns: "{name}" matches one path segment, "{name:int}" digits, "{*name}" the rest (may hold '/').
//   A handler reads ctx.Body (JObject of the JSON body), ctx.Query, ctx.Param("name"), ctx.Auth() (the signed-in
//   User, or a 401 with WWW-Authenticate), ctx.Form (multipart), and answers with ctx.Json(...), ctx.File(...),
//   ctx.Text(...), or throws new ApiError(status, serverCode, text). Take Store.Lock around reads and writes of Store.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public interface IRouteModule
    {
        void Register(Router router);
    }

    public class ApiError : Exception
    {
        public int Status, Code;
        public ApiError(int status, int code, string text) : base(text) { Status = status; Code = code; }
    }

    public class Router
    {
        class Route
        {
            public string Method, Version;
            public Regex Pattern;
            public Action<Ctx> Handler;
        }

        readonly List<Route> m_Routes = new List<Route>();
        HttpListener m_Listener;

        public void Add(string method, string pattern, Action<Ctx> handler, string version = null)
        {
            var rx = string.Concat(Regex.Split(pattern, @"(\{\*?\w+(?::int)?\})").Select(piece =>
            {
                var m = Regex.Match(piece, @"^\{(\*?)(\w+)(:int)?\}$");
                if (!m.Success) return Regex.Escape(piece);
                return m.Groups[1].Value == "*" ? "(?<" + m.Groups[2].Value + ">.*)" :
                       m.Groups[3].Success ? "(?<" + m.Groups[2].Value + @">\d+)" : "(?<" + m.Groups[2].Value + ">[^/]+)";
            }));
            m_Routes.Add(new Route { Method = method.ToUpperInvariant(), Version = version, Pattern = new Regex("^" + rx + "$", RegexOptions.IgnoreCase), Handler = handler });
        }

        public void Start(int port)
        {
            foreach (var t in typeof(Router).Assembly.GetTypes().Where(t => typeof(IRouteModule).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract))
                ((IRouteModule)Activator.CreateInstance(t)).Register(this);

            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Listener.Prefixes.Add("http://localhost:" + port + "/");
            m_Listener.Start();
            Console.WriteLine("stubs/Server listening on http://127.0.0.1:{0}/ ({1} routes)", port, m_Routes.Count);
            while (m_Listener.IsListening)
            {
                var context = m_Listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var ctx = new Ctx(context);
            try
            {
                // /api/<v>/<rest> is routed on <rest>; everything else on its whole path (leading '/').
                var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimEnd(' ');
                string key = path, version = null;
                var m = Regex.Match(path, @"^/api/([^/]+)/(.*)$");
                if (m.Success) { version = m.Groups[1].Value; key = m.Groups[2].Value.Trim(); }
                ctx.Version = version;

                Route route = null;
                Match match = null;
                foreach (var candidate in new[] { key, key.TrimEnd('/') }.Distinct())
                {
                    var hits = m_Routes.Where(r => r.Method == ctx.Method && (r.Version == null || r.Version == version))
                                       .Select(r => new { r, mm = r.Pattern.Match(candidate) }).Where(x => x.mm.Success)
                                       .OrderBy(x => x.r.Version == null ? 1 : 0).FirstOrDefault();
                    if (hits != null) { route = hits.r; match = hits.mm; break; }
                }

                if (route == null)
                {
                    if (version == null && ctx.Method == "GET" && Api.ServeFile(ctx, path)) return;
                    throw new ApiError(404, 404, "No endpoint " + ctx.Method + " " + path);
                }
                foreach (var name in route.Pattern.GetGroupNames().Where(n => !char.IsDigit(n[0])))
                    ctx.Params[name] = match.Groups[name].Value;
                route.Handler(ctx);
                if (!ctx.Answered) ctx.Json(new JObject());
            }
            catch (Exception e)
            {
                var api = e as ApiError;
                if (api == null) Console.WriteLine(e);
                try { ctx.Error(api?.Status ?? 500, api?.Code ?? 500, api != null ? e.Message : e.GetType().Name + ": " + e.Message); }
                catch (Exception inner) { Console.WriteLine("answer failed: " + inner.Message); }   // e.g. the client went away
            }
            Console.WriteLine("{0} {1} {2} -> {3}", DateTime.UtcNow.ToString("HH:mm:ss"), ctx.Method, context.Request.Url.PathAndQuery, ctx.Status);
            try { context.Response.Close(); } catch (Exception) { }
        }
    }

    /// <summary>One request and its answer.</summary>
    public class Ctx
    {
        public readonly HttpListenerRequest Req;
        public readonly HttpListenerResponse Res;
        public readonly string Method;
        public string Version;
        public readonly Dictionary<string, string> Params = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public bool Answered;
        public int Status = 200;
        byte[] m_Raw;
        JObject m_Body;
        Dictionary<string, Part> m_Form;

        public class Part
        {
            public string Name, FileName;
            public byte[] Data;
            public string Text { get { return Encoding.UTF8.GetString(Data); } }
        }

        public Ctx(HttpListenerContext c)
        {
            Req = c.Request;
            Res = c.Response;
            Method = Req.HttpMethod.ToUpperInvariant();
        }

        public NameValueCollection Query { get { return Req.QueryString; } }
        public string Param(string name) { return Params.TryGetValue(name, out var v) ? v : null; }
        public int IntParam(string name) { return int.Parse(Param(name)); }

        /// <summary>http://127.0.0.1:port as the client addressed it.</summary>
        public string ServerUrl { get { return "http://" + (Req.Headers["Host"] ?? Req.Url.Authority); } }

        public byte[] Raw
        {
            get
            {
                if (m_Raw == null)
                    using (var ms = new MemoryStream()) { Req.InputStream.CopyTo(ms); m_Raw = ms.ToArray(); }
                return m_Raw;
            }
        }

        /// <summary>The JSON body (an empty object for none; a form-urlencoded body as string members); dates stay strings (see Api.Date).</summary>
        public JObject Body
        {
            get
            {
                if (m_Body == null)
                {
                    var text = Encoding.UTF8.GetString(Raw).Trim();
                    if ((Req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                    {
                        var fields = System.Web.HttpUtility.ParseQueryString(text);
                        m_Body = new JObject();
                        foreach (string key in fields.AllKeys.Where(k => k != null)) m_Body[key] = fields[key];
                        return m_Body;
                    }
                    try
                    {
                        m_Body = text.StartsWith("{") ? JsonConvert.DeserializeObject<JObject>(text, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) : new JObject();
                    }
                    catch (JsonException) { throw new ApiError(400, 400, "Body is not JSON"); }
                }
                return m_Body;
            }
        }

        public JToken B(string name) { return Body.GetValue(name, StringComparison.OrdinalIgnoreCase); }
        public string Str(string name) { var t = B(name); return t == null || t.Type == JTokenType.Null ? null : (string)t; }
        public long? Long(string name) { var t = B(name); return t == null || t.Type == JTokenType.Null || (string)t == "" ? (long?)null : long.Parse((string)t); }
        public bool Bool(string name) { var t = B(name); return t != null && t.Type != JTokenType.Null && bool.Parse((string)t); }
        public List<string> List(string name) { var t = B(name) as JArray; return t == null ? new List<string>() : t.Select(x => (string)x).ToList(); }

        /// <summary>The parts of a multipart/form-data body by name.</summary>
        public Dictionary<string, Part> Form
        {
            get
            {
                if (m_Form != null) return m_Form;
                m_Form = new Dictionary<string, Part>(StringComparer.OrdinalIgnoreCase);
                var m = Regex.Match(Req.ContentType ?? "", "boundary=\"?([^\";]+)");
                if (!m.Success) return m_Form;
                var latin = Encoding.GetEncoding(28591);
                var body = latin.GetString(Raw);
                var sep = "--" + m.Groups[1].Value;
                var pieces = body.Split(new[] { sep }, StringSplitOptions.None).Skip(1);
                foreach (var piece in pieces)
                {
                    if (piece.StartsWith("--")) break;
                    var p = piece.StartsWith("\r\n") ? piece.Substring(2) : piece;
                    if (p.EndsWith("\r\n")) p = p.Substring(0, p.Length - 2);
                    var split = p.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (split < 0) continue;
                    var head = p.Substring(0, split);
                    var name = Regex.Match(head, "name=\"([^\"]*)\"");
                    var file = Regex.Match(head, "filename=\"([^\"]*)\"");
                    var part = new Part
                    {
                        Name = name.Success ? name.Groups[1].Value : "",
                        FileName = file.Success ? Encoding.UTF8.GetString(latin.GetBytes(file.Groups[1].Value)) : null,
                        Data = latin.GetBytes(p.Substring(split + 4)),
                    };
                    m_Form[part.Name] = part;
                }
                return m_Form;
            }
        }

        /// <summary>The session token: Bearer value up to the first comma, or the API 1.0/3.0 x-wdox-ssid header.</summary>
        public string TokenValue
        {
            get
            {
                var auth = Req.Headers["Authorization"];
                if (!string.IsNullOrEmpty(auth) && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                    return auth.Substring(7).Split(',')[0].Trim();
                return Req.Headers["x-wdox-ssid"];
            }
        }

        /// <summary>The signed-in user (call inside Store.Lock); a 401 with code 120 for no, unknown or ended token.</summary>
        public User Auth()
        {
            var value = TokenValue;
            var token = value == null ? null : Store.Tokens.FirstOrDefault(t => t.Value == value);
            var user = token == null || token.Expired ? null : Store.FindUser(token.Email);
            if (user == null) throw new ApiError(401, 120, "Session ended");
            return user;
        }

        public void Json(JToken value, int status = 200)
        {
            Send(status, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, Api.JsonSettings)));
        }

        public void Text(string text, string contentType = "text/plain")
        {
            Send(200, contentType, Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>File bytes with Content-Disposition: attachment; filename="name" (the client cuts its first 21 characters).</summary>
        public void File(byte[] data, string fileName, string contentType = "application/octet-stream")
        {
            Res.Headers["Content-Disposition"] = "attachment; filename=\"" + fileName + "\"";
            Send(200, contentType, data);
        }

        public void Error(int status, int code, string text)
        {
            if (Answered) return;
            if (status == 401) Res.Headers["WWW-Authenticate"] = "Bearer error=\"invalid_token\"";
            var body = new JObject { ["messages"] = new JArray(new JObject { ["code"] = code, ["text"] = text }) };
            Send(status, "application/json", Encoding.UTF8.GetBytes(body.ToString(Formatting.None)));
        }

        void Send(int status, string contentType, byte[] data)
        {
            Answered = true;
            Status = status;
            Res.StatusCode = status;
            Res.ContentType = contentType;                  // exactly as given: no charset is added
            Res.Headers["Date"] = DateTime.UtcNow.ToString("r");
            Res.ContentLength64 = data.Length;
            Res.OutputStream.Write(data, 0, data.Length);
        }
    }
}
