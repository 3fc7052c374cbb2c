using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Threading;
using DalmeDex.Engine.ServerInterop;
using ExchangeAPI.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace GarbeVik.Tests
{
    /// <summary>
    /// The engine beside Outlook, in-process: stubs/Server on a free 127.0.0.1 port, the engine's
    /// database (EmailServer pointing at the stub) in a temp folder, Alice signed in and registered,
    /// and the engine's own Exchange upload task (016 ExchangeUploadTask) running. Registry keys
    /// written that were not there before go on Dispose.
    /// </summary>
    public sealed class Engine : IDisposable
    {
        public const string Alice = "alice@example.com";
        private static readonly string[] RegistryKeys = { @"Software\DalmeDex", @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}" };

        private readonly List<string> m_NewKeys = new List<string>();
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "GarbeVik.Engine." + Guid.NewGuid().ToString("N"));
        private readonly string m_ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly Process m_Server;
        private readonly ManagedEngine.Tasks.ExchangeUploadTask m_UploadTask = new ManagedEngine.Tasks.ExchangeUploadTask();
        public readonly string Url;

        public Engine()
        {
            foreach (string key in RegistryKeys)
            {
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(key))
                    if (existing == null) m_NewKeys.Add(key);
            }
            Directory.CreateDirectory(m_Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_Folder, "config"));

            string repo = Path.GetDirectoryName(typeof(Engine).Assembly.Location);
            while (!File.Exists(Path.Combine(repo, "stubs", "Server", "Server.csproj"))) repo = Path.GetDirectoryName(repo);
            string server = Path.Combine(repo, "stubs", "Server");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            m_Server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --seed \"{2}\"",
                Path.Combine(server, "bin", "Debug", "net48", "Server.exe"), new Uri(Url).Port, Path.Combine(server, "seed.json")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            m_Server.OutputDataReceived += (s, e) => { };
            m_Server.ErrorDataReceived += (s, e) => { };
            m_Server.BeginOutputReadLine();
            m_Server.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { Get("/api/2.0/systemProperties"); break; }
                catch (WebException) when (i < 100) { Thread.Sleep(200); }
            }

            string db = Path.Combine(m_Folder, "usersdata.db");
            using (var dal = new DAL(db))
            {
                dal.RunInitScripts(Url, Url);
                dal.Settings.SetSysParam("EmailServer", Url);
                dal.Settings.SetSysParam("PrimaryServer", Url);
            }
            Sessions.Instance.Init(db);
            using (var dal = new DAL(db))
            {
                ApiSession session;
                Assert.Equal(WELSAVO.Interfaces.LoginResult.Success, Sessions.Instance.StartSessionWithPassword(Alice, Url, "Passw0rd!", dal, out session));
                Sessions.Instance.SaveAuthenticatedUser(Alice, Url, null, null);
                Assert.True(Sessions.Instance.UpdateUserPlans(Alice, Url, dal));
            }
            m_UploadTask.Start();
        }

        public string Get(string path)
        {
            using (var client = new WebClient()) return client.DownloadString(Url + path);
        }

        /// <summary>How many files of that name the add-in put into the engine's Exchange send queue.</summary>
        public int Queued(string fileName)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
                return dal.Documents.GetAllDocuments().Select("name = '" + fileName + "'").Length;
        }

        /// <summary>The documents the stub holds (GET /_stub/state).</summary>
        public JArray Documents()
        {
            return (JArray)JObject.Parse(Get("/_stub/state"))["documents"];
        }

        public void Dispose()
        {
            m_UploadTask.Stop();
            Sessions.Instance.LogoffAllUsers();
            try { m_Server.Kill(); } catch (InvalidOperationException) { }
            m_Server.Dispose();
            foreach (string key in m_NewKeys) Registry.CurrentUser.DeleteSubKeyTree(key, false);
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_ConfigHome);
            for (int i = 0; i < 5 && Directory.Exists(m_Folder); i++)
            {
                try { Directory.Delete(m_Folder, true); } catch (IOException) { Thread.Sleep(200); }
            }
        }
    }

    /// <summary>
    /// The add-in's duplex channel as the engine's service sees it through OperationContext (named
    /// pipes don't exist under Mono): one object that is the context channel and the callback
    /// contract; the callbacks go to the add-in's own callback object.
    /// </summary>
    public sealed class CallbackChannel : RealProxy, IRemotingTypeInfo
    {
        private readonly IExchangeServiceCallback m_Callback;

        public CallbackChannel(IExchangeServiceCallback callback) : base(typeof(IContextChannel))
        {
            m_Callback = callback;
        }

        /// <summary>What the add-in's channel does on connecting (ExchangeServiceFactory: InitializeCallback), in-process.</summary>
        public static void Connect(IExchangeService service, IExchangeServiceCallback callback)
        {
            using (new OperationContextScope(new OperationContext((IContextChannel)new CallbackChannel(callback).GetTransparentProxy())))
                service.InitializeCallback();
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType == typeof(IContextChannel) || fromType == typeof(IExchangeServiceCallback);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object result = call.MethodBase.Invoke(m_Callback, call.Args);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
