using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Threading;
using DalmeDex.Engine.ServerInterop;
using ExchangeAPI.Interfaces;
using GarriRex.Exchange;
using SQLiteDal;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace GarriRex.Tests
{
    /// <summary>The engine's side of the Outlook add-in's Exchange pipe, called in-process (no named pipes under Mono).</summary>
    [Collection("engine")]
    public class ExchangeTests
    {
        private readonly EngineFixture F;

        public ExchangeTests(EngineFixture fixture)
        {
            F = fixture;
        }

        // A file the upload policy refuses (the engine's global ignore list) is reported as an error of
        // that file of the mail.
        [Theory]
        [InlineData("Report.docx", true)]
        [InlineData("Report.tmp", false)]
        public void OutlookUpload_IsCarriedToTheServer_AndTheAddinIsCalledBack(string fileName, bool uploaded)
        {
            string mailId = "mail-" + fileName;
            using (DAL dal = F.Dal())
            {
                ApiSession session;
                if (!Sessions.Instance.ContainsKey(F.Url, EngineFixture.Alice))
                    Sessions.Instance.StartSessionWithPassword(EngineFixture.Alice, F.Url, EngineFixture.AlicePassword, dal, out session);
                Sessions.Instance.SaveAuthenticatedUser(EngineFixture.Alice, F.Url, null, null);
                Assert.True(Sessions.Instance.UpdateUserPlans(EngineFixture.Alice, F.Url, dal));
            }
            string path = Path.Combine(F.Folder, fileName);
            File.WriteAllText(path, "quarterly report");

            var service = new ExchangeService();
            var addin = new AddinCallbacks();
            CallbackChannel.Connect(service, addin);
            Assert.Contains(EngineFixture.Alice, service.GetVerifiedUsers());
            bool found, sendEnabled, msEnabled;
            service.GetSenderAbilities(EngineFixture.Alice, out found, out sendEnabled, out msEnabled);
            Assert.True(found && sendEnabled);

            string fileId;
            service.CreateDocument(mailId, EngineFixture.Alice, 1, 0, new[] { "bob@example.com" }, fileName, path, 0, out fileId);
            service.StartUpload(mailId);
            // The engine's Exchange upload task (016 ExchangeUploadTask) does this every 5 s.
            var watch = Stopwatch.StartNew();
            while (addin.Calls.Count == 0 && watch.ElapsedMilliseconds < 20000)
            {
                using (DAL dal = F.Dal())
                {
                    ExchangeUploadManager.Instance.CompleteUploads(dal);
                    ExchangeUploadManager.Instance.UploadAllDocsInQueue(dal);
                }
                Thread.Sleep(100);
            }

            Assert.Equal(new[] { uploaded ? "completed " + mailId : "error " + mailId + " " + fileId }, addin.Calls);
            var stored = F.State()["documents"].Where(d => (string)d["Name"] == fileName).ToList();
            if (uploaded)
            {
                long size;
                string url, viewUrl, supported, serverGuid;
                bool downloadEnabled;
                service.GetUploadedFileInfo(fileId, out size, out url, out viewUrl, out supported, out downloadEnabled, out serverGuid);
                var doc = Assert.Single(stored, d => (string)d["Guid"] == serverGuid);
                Assert.Equal(new[] { "bob@example.com" }, doc["Recipients"].Select(r => (string)r));
                Assert.Equal(new object[] { 16L, "/documents/" + serverGuid + "/download", "true" }, new object[] { size, url, supported });
            }
            else
            {
                Assert.Empty(stored);
            }
        }

        /// <summary>The add-in's callback object: records what the engine tells it.</summary>
        private sealed class AddinCallbacks : IExchangeServiceCallback
        {
            public readonly List<string> Calls = new List<string>();
            public void UploadCompleted(string mailId) { lock (Calls) Calls.Add("completed " + mailId); }
            public void UploadError(string mailId, string fileId) { lock (Calls) Calls.Add("error " + mailId + " " + fileId); }
        }
    }

    /// <summary>
    /// The add-in's duplex channel as a service sees it through OperationContext: one object that
    /// is the context channel and the callback contract; callbacks go to the add-in's object.
    /// </summary>
    public sealed class CallbackChannel : RealProxy, IRemotingTypeInfo
    {
        private readonly IExchangeServiceCallback m_Callback;

        public CallbackChannel(IExchangeServiceCallback callback) : base(typeof(IContextChannel))
        {
            m_Callback = callback;
        }

        /// <summary>What the add-in's channel does on connecting (InitializeCallback), in-process.</summary>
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
