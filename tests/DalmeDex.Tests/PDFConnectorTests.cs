using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.PDF.Connector;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace DalmeDex.Tests
{
    // The viewer plug-in's side is the test calling PDFConnector; the engine's side is FakeEngine
    // hosted on NetTcp at 127.0.0.1 (named pipes do not exist under Mono), reached through the
    // connector's own WCFClient with its channel factory pointed there.
    public class PDFConnectorTests : IDisposable
    {
        private readonly FakeEngine m_engine = new FakeEngine();
        private readonly ServiceHost m_host;
        private readonly PDFConnector m_connector = new PDFConnector();

        private static NetTcpBinding Binding()
        {
            var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return binding;
        }

        public PDFConnectorTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/PDFWCFServer";
            listener.Stop();

            m_host = new ServiceHost(m_engine);
            m_host.AddServiceEndpoint(typeof(ICommonWCFServer), Binding(), address);
            m_host.Open();

            Type client = typeof(PDFConnector).Assembly.GetType("DalmeDex.PDF.Connector.WCFClient");
            client.GetField("m_pipeFactory", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new ChannelFactory<ICommonWCFServer>(Binding(), new EndpointAddress(address)));
            client.GetField("m_CommonWCFServer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            m_host.Abort();
        }

        [Fact]
        public void Connector_StartsFromEngineCommand_AndEndsOnExit()
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(PDFConnector).Assembly.Location), "MelreVan.exe");
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -low") { UseShellExecute = false }))
            {
                // A startup failure ends Main at once; a started connector waits in its message loop.
                bool exited = p.WaitForExit(3000);
                if (!exited)
                    p.Kill();
                Assert.False(exited);
            }

            // In one process (COM's stand-in): once ready, the plug-in's Exit ends Main.
            using (var ready = new EventWaitHandle(false, EventResetMode.AutoReset, "PDFConnectorReady"))
            {
                var main = new Thread(() => typeof(PDFConnector).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-low" } }));
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
                Assert.True(ready.WaitOne(10000));
                Thread.Sleep(500); // the event is set just before Application.Run
                m_connector.Exit();
                Assert.True(main.Join(10000));
            }
        }

        // A PDF of some 30 pages, more than one 16 KB chunk.
        private static byte[] MakePdf()
        {
            var output = new MemoryStream();
            var doc = new Document(PageSize.A4);
            PdfWriter.GetInstance(doc, output);
            doc.Open();
            for (int i = 0; i < 1500; i++)
                doc.Add(new Paragraph("Protected document line " + i));
            doc.Close();
            return output.ToArray();
        }

        [Fact]
        public void LicensedUser_GetsLicenceAndPdfWithItsRights()
        {
            m_engine.Rights.Add("user@example.com");
            m_connector.AcquireLicenseEx("user@example.com", "127.0.0.1", "IL", 2, 11, 0, 0, out uint peCode, out string message, out string newUL, out _, out _, out int innerHR);
            Assert.Equal((uint)LicenseCode.eAcqLicense, peCode);
            Assert.Equal(0, innerHR);

            m_connector.CreatePDFBoundLicense("127.0.0.1", newUL, out uint handle, out int permissions, out int watermarkRequired, out int horizontal,
                out string topPos, out string topOrg, out string topSize, out string topColor, out string topOpacity, out string topOffset, out string top1, out string top2, out string top3, out string top4,
                out string btmPos, out string btmOrg, out string btmSize, out string btmColor, out string btmOpacity, out string btmOffset, out string btm1, out string btm2, out string btm3, out string btm4,
                out string midPos, out string midOrg, out string midSize, out string midColor, out string midOpacity, out string midOffset, out string mid1, out string mid2,
                out string issuedTo, out int copyPaste, out innerHR);
            Assert.Equal(new[] { 7, 4 | 16, 1, 0, 1, 0 }, new[] { (int)handle, permissions, watermarkRequired, horizontal, copyPaste, innerHR });
            Assert.Equal("", btm1);

            byte[] plain = MakePdf();
            byte[] result = m_connector.DecryptBasePDFDocument(handle, plain.Select(b => (byte)(b ^ 0x5A)).ToArray(), issuedTo, horizontal == 1,
                topPos, topOrg, topSize, topColor, topOpacity, topOffset, top1, top2, top3, top4,
                btmPos, btmOrg, btmSize, btmColor, btmOpacity, btmOffset, btm1, btm2, btm3, btm4,
                midPos, midOrg, midSize, midColor, midOpacity, midOffset, mid1, mid2,
                permissions, "user@example.com", "http://127.0.0.1/doc");

            // 16 KB pieces, the short last one exactly sized and the only one marked last.
            string[] chunks = m_engine.Calls.Where(c => c.StartsWith("DecryptBasePDFDocument")).ToArray();
            Assert.True(chunks.Length >= 2);
            Assert.All(chunks.Take(chunks.Length - 1), c => Assert.Equal("DecryptBasePDFDocument 7 16384 False", c));
            Assert.Equal("DecryptBasePDFDocument 7 " + (plain.Length - 16384 * (chunks.Length - 1)) + " True", chunks.Last());

            // The decrypted document comes back protected with the licence's rights.
            var reader = new PdfReader(result);
            Assert.True(reader.IsEncrypted());
            Assert.Equal(4 | 16 | 2048, reader.Permissions & (4 | 8 | 16 | 32 | 256 | 512 | 1024 | 2048));
            reader.Close();
        }

        [Fact]
        public void UserWithoutRights_IsRefusedWithTheEnginesCodes()
        {
            m_connector.AcquireLicenseEx("other@example.com", "127.0.0.1", "IL", 2, 11, 0, 0, out uint peCode, out string message, out string newUL, out _, out _, out int innerHR);
            Assert.Equal((uint)LicenseCode.eAcqNoPermissions, peCode);
            Assert.Equal(FakeEngine.NoRightsHR, innerHR);
            Assert.Equal("No permissions for other@example.com", message);
            Assert.Equal("", newUL);

            m_connector.CreatePDFBoundLicense("127.0.0.1", "UL:other@example.com", out uint handle, out int permissions, out int watermarkRequired, out _,
                out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _, out _, out _, out _, out string issuedTo, out int copyPaste, out innerHR);
            Assert.Equal(new[] { 0, 0, 0, 0, FakeEngine.NoRightsHR }, new[] { (int)handle, permissions, watermarkRequired, copyPaste, innerHR });
            Assert.Equal("", issuedTo);
            // A refusal is the engine's answer, not a broken channel: nothing is retried.
            Assert.Equal(2, m_engine.Calls.Count);
        }

        [Fact]
        public void UsageEvents_ReachTheEngine_OnceMoreAfterADroppedChannel()
        {
            m_connector.OpenTrial("UL", "user@example.com", "127.0.0.1", 42);
            m_engine.FailNext = 1;
            m_connector.Print("UL", "user@example.com", "127.0.0.1");
            m_connector.OpenFinished(42);

            Assert.Equal(new[] { "OpenTrial UL user@example.com 127.0.0.1 42", "Print UL user@example.com 127.0.0.1", "Print UL user@example.com 127.0.0.1", "OpenFinished 42" }, m_engine.Calls);
        }
    }
}
