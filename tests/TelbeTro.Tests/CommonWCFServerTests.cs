using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Licenses;
using SQLiteDal;
using Xunit;

namespace TelbeTro.Tests
{
    using AuthEnvEx = DalmeDex.Engine.ManagedInterfaces.AuthEnvEx;
    using LicenseCode = DalmeDex.Engine.ManagedInterfaces.LicenseCode;

    /// <summary>
    /// The pipe contract as the PDF connector and the Office add-in call it: CommonWCFServer hosted
    /// as its hosts do (ServiceHost of the type), over HTTP on 127.0.0.1: named pipes do not exist
    /// under Mono, and beside a Mono NetTcp listener the engine's SQLite connections stay locked.
    /// </summary>
    [Collection("engine")]
    public class CommonWCFServerTests : IDisposable
    {
        private readonly Engine m_Engine;
        private readonly ServiceHost m_Host;
        private readonly ChannelFactory<ICommonWCFServer> m_Factory;
        private readonly ICommonWCFServer m_Server;

        public CommonWCFServerTests(Engine engine)
        {
            m_Engine = engine;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/PDFWCFServer";
            listener.Stop();
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;

            m_Host = new ServiceHost(typeof(CommonWCFServer));
            m_Host.AddServiceEndpoint(typeof(ICommonWCFServer), binding, address);
            m_Host.Open();
            m_Factory = new ChannelFactory<ICommonWCFServer>(binding, new EndpointAddress(address));
            m_Server = m_Factory.CreateChannel();
        }

        public void Dispose()
        {
            ((IClientChannel)m_Server).Close();
            m_Factory.Close();
            m_Host.Close();
        }

        [Fact]
        public void PdfConnector_GetsALicence_ItsRights_AndTheDecryptedDocument()
        {
            m_Server.AcquireLicenseEx(Engine.Alice, m_Engine.Url, m_Engine.Il(Engine.AgreementDoc), new AuthEnvEx(),
                out LicenseCode code, out _, out string newUL, out _, out string url, true);
            Assert.Equal(LicenseCode.eAcqLicense, code);

            m_Server.CreatePDFBoundLicense(m_Engine.Host, newUL, out uint handle, out int permissions, out bool watermark, out bool horizontal,
                out _, out _, out _, out _, out _, out _, out string top1, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _, out _, out _, out _, out string issuedTo, out bool copyPaste, true);
            // Alice owns the document: print and copy, no watermark.
            Assert.Equal(new object[] { 0x914, false, false, true, Engine.Alice, null }, new object[] { permissions, watermark, horizontal, copyPaste, issuedTo, top1 });
            Assert.Equal(url, m_Server.GetDocUrl(handle));
            Assert.Equal(newUL, m_Server.GetOriginalLicenseXML(handle));

            // The document encrypted with the licence's content key comes back whole with the last 16 KB chunk.
            byte[] plain = Enumerable.Range(0, 40000).Select(i => (byte)(i * 7)).ToArray();
            byte[] encrypted = AESUtils.AESEncryptBuffer(Convert.FromBase64String(LicenseStore.Instance.GetLicense(handle).ContentKey), plain);
            byte[] result = null;
            for (int offset = 0; offset < encrypted.Length; offset += 16384)
            {
                byte[] chunk = encrypted.Skip(offset).Take(16384).ToArray();
                result = m_Server.DecryptBasePDFDocument(handle, chunk, offset + chunk.Length == encrypted.Length);
            }
            Assert.Equal(plain, result);
        }

        [Fact]
        public void RefusedLicence_IsAFaultWithTheLicencesCode()
        {
            var fault = Assert.Throws<FaultException<COMFault>>(() => m_Server.AcquireLicenseEx(Engine.Alice, m_Engine.Url, m_Engine.Il(Engine.ExpiredDoc), new AuthEnvEx(),
                out _, out _, out _, out _, out _, true));

            Assert.Equal(LicenseCode.eAcqExpired, fault.Detail.PeCode);
            Assert.Equal(License.E_PERMISSION_EXPIRED, fault.Detail.ErrorCode);
        }

        public static TheoryData<bool> Reachable = new TheoryData<bool> { true, false };

        /// <summary>Open (paired by token), print and save reach the server, or wait in DocumentTrackingReports.</summary>
        [Theory]
        [MemberData(nameof(Reachable))]
        public void UsageEvents_AreSentToTheServer_OrKeptForTheTrackingTask(bool reachable)
        {
            const string doc = "22222222-2222-2222-2222-222222222222";
            string server = reachable ? m_Engine.Url : "http://127.0.0.1:1";
            string licence = m_Engine.Il(doc);
            IServerNotifications notifications = new SollaNo().Notifications;
            int before = m_Engine.Actions(doc).Count;

            notifications.OpenTrial(licence, Engine.Alice, server, 9);
            notifications.Print(licence, Engine.Alice, server);
            m_Server.Save(licence, Engine.Alice, server);
            notifications.OpenFinished(9);
            notifications.OpenFinished(9);

            string[] expected = { "PRINT", "EDIT", "VIEW" };
            using (DAL dal = m_Engine.Dal())
            {
                var kept = dal.DocumentTrackingReports.GetAllTrackingReports().AsEnumerable().Where(r => (string)r["SERVER"] == server)
                              .Select(r => ((WELSAVO.Interfaces.LogActionType)(int)(long)r["actiontype"]).ToString()).ToArray();
                Assert.Equal(reachable ? new string[0] : expected, kept);
            }
            Assert.Equal(reachable ? expected.Select(t => "logAction " + t + " " + Engine.Alice) : new string[0], m_Engine.Actions(doc).Skip(before));
        }

        [Fact]
        public void OfficeAddinEvent_ReachesTheServer()
        {
            const string doc = "66666666-6666-6666-6666-666666666666";
            m_Server.NotifyEvent(OfficeApplicationType.Word, 16, LogActionEventType.Print, m_Engine.Url, doc);

            Assert.Contains(m_Engine.Actions(doc), a => a.Contains("PRINT"));
        }

        [Fact]
        public void TrayAndAddressRelays()
        {
            using (DAL dal = m_Engine.Dal())
            {
                dal.ExchangePermissions.InsertOrUpdateUserPermissions(Engine.Alice, Sessions.Instance.EmailServer, true, false, true, false, false, false, false, false, 7, false, true, 2, false, false, false, false);
            }

            m_Server.DisplayPDFBalloon("/tmp/q1.pdf", Engine.Alice, 2000);
            Assert.Contains("DisplayPDFBalloon /tmp/q1.pdf " + Engine.Alice + " 2000", m_Engine.Tray.Calls);
            Assert.Equal(new[] { true, false }, new[] { m_Server.IsBlockedPrintDriver("Microsoft Print to PDF"), m_Server.IsBlockedPrintDriver("HP LaserJet 4") });
            Assert.Equal("Alice Example", m_Server.GetRegisteredUserName(Engine.Alice, m_Engine.Url));
            Assert.Contains(Engine.Alice, m_Server.GetVerifiedUsers(m_Engine.Url));

            uint count = m_Server.GetVerifiedAddressCount();
            var addresses = Enumerable.Range(0, (int)count).Select(i => { m_Server.GetVerifiedAddress((uint)i, out string email, out string permissions); return email + ":" + permissions; });
            Assert.Contains(Engine.Alice + ":CAN_COPY,CAN_PRINT,PDF_PRINT", addresses);
        }
    }
}
