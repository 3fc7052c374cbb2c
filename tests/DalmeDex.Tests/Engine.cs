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
using System.ServiceModel;
using System.Text;
using System.Threading;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.PDF.Connector;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using TelbeTro;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace DalmeDex.Tests
{
    /// <summary>
    /// The engine's end of the pipe: stubs/Server on a free 127.0.0.1 port, the engine's database
    /// and Sessions in a temp folder, Alice signed in with an RSA key pair registered as hers, and
    /// 021's CommonWCFServer hosted as its pipe hosts do (ServiceHost of the type) on 127.0.0.1.
    /// Named pipes do not exist under Mono, and beside a Mono NetTcp listener the engine's SQLite
    /// connections stay locked, so the host speaks HTTP; the connector's WCFClient is pointed there.
    /// </summary>
    public sealed class Engine : IDisposable
    {
        public const string Alice = "alice@example.com", Bob = "bob@example.com";
        public const string AgreementDoc = "11111111-1111-1111-1111-111111111111", Q1Doc = "22222222-2222-2222-2222-222222222222",
            SentToAliceDoc = "77777777-7777-7777-7777-777777777777";

        private static readonly string[] RegistryKeys = { @"Software\DalmeDex", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}" };

        private readonly List<string> m_NewKeys = new List<string>();
        private Process m_Process;
        private ServiceHost m_Host;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dalmedex-" + Guid.NewGuid().ToString("N"));
        public string Url, Host, Address;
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

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void Start()
        {
            string repo = Path.GetDirectoryName(typeof(Engine).Assembly.Location);
            while (!File.Exists(Path.Combine(repo, "stubs", "Server", "Server.csproj"))) repo = Path.GetDirectoryName(repo);
            string server = Path.Combine(repo, "stubs", "Server");
            int port = FreePort();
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
            }
            Sessions.Instance.Init(db);
            // The engine's version (Sessions.Init reads the test runner's), for the licences' engine requirement.
            typeof(Sessions).GetField("m_version", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Sessions.Instance, "5.1.0.0");
            Sessions.Instance.SystemTrayIconForm = (ISystemTrayIconForm)new Tray().GetTransparentProxy();
            using (var dal = new DAL(db))
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, "Passw0rd!", dal, out Session));
            }
            Host = Session.Connection.ServerHostName;
            RegisterKeyPair();

            Address = "http://127.0.0.1:" + FreePort() + "/PDFWCFServer";
            m_Host = new ServiceHost(typeof(CommonWCFServer));
            m_Host.AddServiceEndpoint(typeof(ICommonWCFServer), Binding(), Address);
            m_Host.Open();
        }

        private void RegisterKeyPair()
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                string publicKey = rsa.ToXmlString(false);
                Session.GetUserKeys(publicKey, out _, out _, out _, out _, out _, out _);
                byte[] cipher = null;
                Assert.True(CryptoUtils.EncryptBlock(CryptoUtils.GetEntropyEx(Alice + "/" + Host + "-UK"), Encoding.Unicode.GetBytes(rsa.ToXmlString(true)), ref cipher));
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Keys.SetPK(Alice, Host, publicKey);
                    dal.Keys.SetPVTK(Alice, Host, Convert.ToBase64String(cipher));
                }
            }
        }

        public static BasicHttpBinding Binding()
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return binding;
        }

        /// <summary>Points the connector's WCFClient at the engine, with no channel yet.</summary>
        public void Connect()
        {
            SetClient("m_pipeFactory", new ChannelFactory<ICommonWCFServer>(Binding(), new EndpointAddress(Address)));
            SetClient("m_CommonWCFServer", null);
        }

        /// <summary>Leaves the connector an open channel whose engine has gone, as a dropped pipe does.</summary>
        public void DropChannel()
        {
            string address = "http://127.0.0.1:" + FreePort() + "/PDFWCFServer";
            var gone = new ServiceHost(typeof(CommonWCFServer));
            gone.AddServiceEndpoint(typeof(ICommonWCFServer), Binding(), address);
            gone.Open();
            ICommonWCFServer channel = new ChannelFactory<ICommonWCFServer>(Binding(), new EndpointAddress(address)).CreateChannel();
            ((IClientChannel)channel).Open();
            gone.Close();
            SetClient("m_CommonWCFServer", channel);
        }

        private static void SetClient(string field, object value)
        {
            typeof(PDFConnector).Assembly.GetType("DalmeDex.PDF.Connector.WCFClient").GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        public string Get(string path)
        {
            using (var client = new WebClient()) return client.DownloadString(Url + path);
        }

        /// <summary>The actions the stub recorded for a document, as "kind type user".</summary>
        public List<string> Actions(string doc)
        {
            var list = new List<string>();
            foreach (JObject a in (JArray)JObject.Parse(Get("/_stub/state"))["actions"])
            {
                if (a.ToString().Contains(doc)) list.Add((string)a["kind"] + " " + (string)a["type"] + " " + (string)a["user"]);
            }
            return list;
        }

        /// <summary>The plain part of a licence naming the document, as a protected PDF carries it.</summary>
        public string Il(string doc)
        {
            return "<body type=\"Lanneto End-User License\"><eul><data><issuedto>" + Alice + "</issuedto><expirationtime>0</expirationtime>" +
                   "<documenturl>" + Url + "/documents/" + doc + "</documenturl><documentId>" + doc + "</documentId></data></eul></body>";
        }

        public void Dispose()
        {
            if (m_Host != null) m_Host.Close();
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

        /// <summary>The engine's tray: answers every call with default values.</summary>
        private sealed class Tray : RealProxy
        {
            public Tray() : base(typeof(ISystemTrayIconForm)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
                object value = returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<Engine> { }
}
