using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace TelbeTro.Tests
{
    /// <summary>
    /// The engine as its start sets it up, against stubs/Server on a free 127.0.0.1 port: the local
    /// database (EmailServer pointing at the stub) in a temp folder, Sessions.Instance.Init, a
    /// recording tray, Alice signed in with an RSA key pair registered as hers (so licences the
    /// server issues her bind here). Registry keys written that were not there before go on Dispose.
    /// </summary>
    public sealed class Engine : IDisposable
    {
        public const string Alice = "alice@example.com", Bob = "bob@example.com";
        public const string AgreementDoc = "11111111-1111-1111-1111-111111111111", RevokedDoc = "33333333-3333-3333-3333-333333333333",
            ExpiredDoc = "44444444-4444-4444-4444-444444444444";
        /// <summary>The engine's version (Sessions.Init reads the test runner's).</summary>
        public const string EngineVersion = "5.1.0.0";

        private static readonly string[] RegistryKeys =
        {
            @"Software\DalmeDex", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}",
        };

        private readonly List<string> m_NewKeys = new List<string>();
        private Process m_Process;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "telbetro-" + Guid.NewGuid().ToString("N"));
        public readonly TrayRecorder Tray = new TrayRecorder();
        public string Url, Host;
        public ApiSession Session;

        public Engine()
        {
            foreach (string key in RegistryKeys)
            {
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(key))
                {
                    if (existing == null) m_NewKeys.Add(key);
                }
            }
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            try
            {
                Start();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Start()
        {
            string repo = Path.GetDirectoryName(typeof(Engine).Assembly.Location);
            while (!File.Exists(Path.Combine(repo, "stubs", "Server", "Server.csproj"))) repo = Path.GetDirectoryName(repo);
            string server = Path.Combine(repo, "stubs", "Server");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            m_Process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --seed \"{2}\"",
                Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), port, Path.Combine(server, "seed.json")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Process.OutputDataReceived += (s, e) => { };
            m_Process.ErrorDataReceived += (s, e) => { };
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { Get("/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }

            string db = Path.Combine(Folder, "usersdata.db");
            using (var dal = new DAL(db))
            {
                dal.RunInitScripts(Url, Url);
                dal.Settings.SetSysParam("EmailServer", Url);
                dal.Settings.SetSysParam("PrimaryServer", Url);
            }
            Sessions.Instance.Init(db);
            typeof(Sessions).GetField("m_version", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Sessions.Instance, EngineVersion);
            Sessions.Instance.SystemTrayIconForm = Tray.Proxy;

            using (var dal = Dal())
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, "Passw0rd!", dal, out Session));
            }
            Host = Session.Connection.ServerHostName;
            // Her address registered and verified on this engine, and her plans stored, as the sign-in leaves them.
            Sessions.RegisterUserAndVerify(Url, Alice);
            Sessions.Instance.SaveAuthenticatedUserWithName(Alice, Url, "Alice Example", "alice-refresh-token");
            using (var dal = Dal()) Assert.True(Sessions.Instance.UpdateUserPlans(Alice, Url, dal));
            RegisterKeyPair();
        }

        private void RegisterKeyPair()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                string publicKey = rsa.ToXmlString(false);
                Session.GetUserKeys(publicKey, out _, out _, out _, out _, out _, out _);

                byte[] cipher = null;
                Assert.True(CryptoUtils.EncryptBlock(CryptoUtils.GetEntropyEx(Alice + "/" + Host + "-UK"), Encoding.Unicode.GetBytes(rsa.ToXmlString(true)), ref cipher));
                using (var dal = Dal())
                {
                    dal.Keys.SetPK(Alice, Host, publicKey);
                    dal.Keys.SetPVTK(Alice, Host, Convert.ToBase64String(cipher));
                }
            }
        }

        public DAL Dal() { return new DAL(Sessions.Instance.DatabasePath); }

        public string Get(string path)
        {
            using (var client = new WebClient()) return client.DownloadString(Url + path);
        }

        /// <summary>The actions the stub recorded (GET /_stub/state) for a document.</summary>
        public List<string> Actions(string doc)
        {
            var list = new List<string>();
            foreach (JObject a in (JArray)JObject.Parse(Get("/_stub/state"))["actions"])
            {
                if (a.ToString().Contains(doc)) list.Add((string)a["kind"] + " " + (string)a["type"] + " " + (string)a["user"]);
            }
            return list;
        }

        /// <summary>The plain part of a licence naming the document (as a protected file carries it).</summary>
        public string Il(string doc)
        {
            return "<body type=\"Lanneto End-User License\"><eul><data><issuedto>" + Alice + "</issuedto><expirationtime>0</expirationtime>" +
                   "<documenturl>" + Url + "/documents/" + doc + "</documenturl><documentId>" + doc + "</documentId></data></eul></body>";
        }

        public void Dispose()
        {
            Sessions.Instance.LogoffAllUsers();
            foreach (string key in m_NewKeys) Registry.CurrentUser.DeleteSubKeyTree(key, false);
            if (m_Process != null)
            {
                try { m_Process.Kill(); } catch (InvalidOperationException) { }
                m_Process.Dispose();
            }
            NLog.LogManager.Shutdown();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>The engine's tray (ISystemTrayIconForm): records each call with its arguments.</summary>
    public sealed class TrayRecorder : RealProxy
    {
        private readonly List<string> m_Calls = new List<string>();

        public TrayRecorder() : base(typeof(ISystemTrayIconForm))
        {
            Proxy = (ISystemTrayIconForm)GetTransparentProxy();
        }

        public ISystemTrayIconForm Proxy { get; }

        public List<string> Calls
        {
            get { lock (m_Calls) return new List<string>(m_Calls); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            lock (m_Calls) m_Calls.Add(call.MethodName + " " + string.Join(" ", call.Args));
            Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object value = returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<Engine> { }
}
