using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using ManagedEngine.Tasks;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// The engine's state after its start-up sequence and a sign-in, in this process, for the
    /// polling tasks: stubs/Server (with a version manifest), application data and logs in a temp
    /// folder, the database initialised against the server, Alice signed in as the sign-in
    /// screen signs her in (session, verified account, EmailServer, sync user with her folder)
    /// and a tray that answers every call with a default. Registry keys that were not there
    /// before are removed on Dispose.
    /// </summary>
    public sealed class SignedInEngine : IDisposable
    {
        public const string Alice = "alice@example.com", AgreementDoc = "11111111-1111-1111-1111-111111111111", RevokedDoc = "33333333-3333-3333-3333-333333333333";

        private static readonly string[] UserKeys =
        {
            @"Software\DalmeDex", @"Software\DalmeDex\OutlookPlugIn", @"Software\DalmeDex\Sync Roots",
            @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}",
        };

        private readonly List<string> m_NewKeys = new List<string>();
        private bool m_SyncRootAdded;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "engine-tasks-" + Guid.NewGuid().ToString("N"));
        public readonly Server Server;
        public ApiSession Session;
        /// <summary>The tray's calls: its member's name, then the arguments.</summary>
        public readonly List<object[]> TrayCalls = new List<object[]>();

        public string SyncFolder { get { return Path.Combine(Folder, "sync"); } }

        public SignedInEngine()
        {
            foreach (string key in UserKeys)
            {
                string[] parts = key.Split('\\');
                for (int i = 1; i <= parts.Length; i++)
                {
                    string path = string.Join("\\", parts, 0, i);
                    using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(path))
                    {
                        if (existing == null)
                        {
                            if (!m_NewKeys.Contains(path)) m_NewKeys.Add(path);
                            break;
                        }
                    }
                }
            }
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            try
            {
                Server = new Server(new JObject
                {
                    ["download/VersionManifest.xml"] =
                        "<VersionManifest><SoftwareName>DalmeDex</SoftwareName><LatestVersion>99.1.0.0</LatestVersion>" +
                        "<SetupFileURL>{url}/download/DalmeDexSetup.exe</SetupFileURL><PublishedDate>1/1/2020</PublishedDate>" +
                        "<FullUIUpgradeStartDate>1/1/2020</FullUIUpgradeStartDate><SetupParams></SetupParams></VersionManifest>",
                    ["download/DalmeDexSetup.exe"] = "setup of version 99.1",
                });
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
            string url = Server.Url;
            Directory.CreateDirectory(Sessions.Instance.UserDataPath);
            using (var dal = new DAL(Path.Combine(Sessions.Instance.UserDataPath, "usersdata.db")))
            {
                dal.RunInitScripts(null, url);
                dal.Settings.SetSysParam("VersionManifestURL", "/download/VersionManifest.xml");
            }
            Sessions.Instance.Init("usersdata.db");
            Sessions.Instance.SystemTrayIconForm = new Tray(TrayCalls).Proxy;

            using (var dal = Dal())
            {
                Assert.Equal(LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, url, "Passw0rd!", dal, out Session));
                dal.Settings.SetSysParam("EmailServer", url);
            }
            Sessions.Instance.SaveAuthenticatedUserWithName(Alice, url, Alice, null);
            Sessions.Instance.EmailServer = url;
            // Fails while another run on this machine has a sync user in the (shared) Mono registry.
            Assert.True(m_SyncRootAdded = SyncUtils.Instance.SetActiveSyncUserEx(Alice, url, SyncFolder), "sync user not set: is another engine test running?");
        }

        public DAL Dal() { return new DAL(Sessions.Instance.DatabasePath); }

        /// <summary>One run of the task, as its timer runs it.</summary>
        public static void Run(PollingTask task)
        {
            typeof(PollingTask).GetMethod("RunImpl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(task, null);
        }

        public void Dispose()
        {
            try { SyncUtils.Instance.ClearActiveSyncUser(); } catch (Exception) { }
            if (m_SyncRootAdded) GarriRex.SyncRoots.DeleteSyncRoot(Server.Url);
            Sessions.Instance.LogoffAllUsers();
            foreach (string key in m_NewKeys) Registry.CurrentUser.DeleteSubKeyTree(key, false);
            if (Server != null) Server.Dispose();
            NLog.LogManager.Shutdown();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            for (int i = 0; i < 5 && Directory.Exists(Folder); i++)
            {
                try { Directory.Delete(Folder, true); } catch (IOException) { Thread.Sleep(200); }
            }
        }

        /// <summary>The tray (ISystemTrayIconForm): records each call and answers with its type's default.</summary>
        private sealed class Tray : RealProxy
        {
            private readonly List<object[]> m_Calls;

            public Tray(List<object[]> calls) : base(typeof(ISystemTrayIconForm))
            {
                m_Calls = calls;
                Proxy = (ISystemTrayIconForm)GetTransparentProxy();
            }

            public ISystemTrayIconForm Proxy { get; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                lock (m_Calls) m_Calls.Add(new object[] { call.MethodName }.Concat(call.Args).ToArray());
                Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
                object value = returnType == typeof(void) || !returnType.IsValueType ? null : Activator.CreateInstance(returnType);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }

    [CollectionDefinition("signed in")]
    public class SignedInCollection : ICollectionFixture<SignedInEngine> { }
}
