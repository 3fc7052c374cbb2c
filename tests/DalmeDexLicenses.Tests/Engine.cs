using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Licenses;
using GarriRex;
using Microsoft.Win32;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace DalmeDexLicenses.Tests
{
    /// <summary>
    /// stubs/Server on a free 127.0.0.1 port and an engine set up against it in a temp folder: its
    /// database, Alice signed in through Sessions and made the sync user, and an RSA key pair made
    /// here registered as hers (public key posted to the server's users/keys, both keys kept in
    /// the database as CryptoUtils.CheckUsersKeys keeps them). Bob is signed in on a plain session.
    /// Application data (and with it Mono's data-protection key) goes to the temp folder; registry
    /// keys the engine writes that were not there before are removed on Dispose.
    /// </summary>
    public sealed class Engine : IDisposable
    {
        public const string Alice = "alice@example.com", Bob = "bob@example.com";
        /// <summary>Seed documents: Alice owns the first two; the others carry the seed's revocation, expiry or engine requirement; the last was sent to her by Bob.</summary>
        public const string AgreementDoc = "11111111-1111-1111-1111-111111111111", Q1Doc = "22222222-2222-2222-2222-222222222222",
            RevokedDoc = "33333333-3333-3333-3333-333333333333", ExpiredDoc = "44444444-4444-4444-4444-444444444444", NewEngineDoc = "55555555-5555-5555-5555-555555555555",
            SentToAliceDoc = "77777777-7777-7777-7777-777777777777";
        /// <summary>
        /// The engine's version. Sessions.Init reads it from the program that runs the engine; here
        /// that program is the test runner, so the engine's own version is put in its place.
        /// </summary>
        public const string EngineVersion = "5.1.0.0";

        private static readonly string[] RegistryKeys =
        {
            @"Software\DalmeDex", @"Software\DalmeDex\Sync Roots", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}",
        };

        private readonly List<string> m_NewKeys = new List<string>();
        private readonly List<string> m_ServerLog = new List<string>();
        private Process m_Process;
        private bool m_SyncRootAdded;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "licenses-" + Guid.NewGuid().ToString("N"));
        public string Url, Host;
        public ApiSession Session, BobSession;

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
            m_Process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (m_ServerLog) m_ServerLog.Add(e.Data); };
            m_Process.ErrorDataReceived += (s, e) => { };
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { using (var client = new WebClient()) client.DownloadString(Url + "/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }

            string db = Path.Combine(Folder, "usersdata.db");
            using (var dal = new DAL(db)) dal.RunInitScripts(Url, "");
            Sessions.Instance.Init(db);
            typeof(Sessions).GetField("m_version", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Sessions.Instance, EngineVersion);

            using (var dal = Dal())
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, "Passw0rd!", dal, out Session));
            }
            Host = Session.Connection.ServerHostName;
            RegisterKeyPair();
            Assert.True(m_SyncRootAdded = SyncUtils.Instance.SetActiveSyncUserEx(Alice, Url, Path.Combine(Folder, "sync")));

            BobSession = new ApiSession(Url);
            Assert.Equal(LoginResult.Success, BobSession.StartSessionWithPassword(Bob, "bobpass"));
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

        /// <summary>
        /// How many requests the server has logged whose line holds the text, e.g. "GET
        /// /api/2.0/documents/{guid}/1/license"; its output is read as it comes, so it is given a
        /// moment to arrive.
        /// </summary>
        public int Requests(string text)
        {
            Thread.Sleep(500);
            lock (m_ServerLog) return m_ServerLog.FindAll(line => line.Contains(text)).Count;
        }

        /// <summary>Binds a licence for Word, as the Office add-in asks for it.</summary>
        public static BoundUserLicense Bind(string licenceXml)
        {
            return LicenseFactory.Instance.CreateBoundLicense(licenceXml, new AuthEnv { appType = (uint)AppType.AppType_Word });
        }

        public void Dispose()
        {
            SyncUtils.Instance.ClearActiveSyncUser();
            if (m_SyncRootAdded) SyncRoots.DeleteSyncRoot(Url);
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

    [CollectionDefinition("engine")]
    public class EngineCollection : ICollectionFixture<Engine> { }
}
