using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Licenses;
using DalmeDex.PDF.Connector;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace DalmeDex.Tests
{
    // The viewer plug-in's side is the test calling PDFConnector; the engine's side is 021's
    // CommonWCFServer over the engine set up against stubs/Server (Engine), reached through the
    // connector's own WCFClient with its channel factory pointed there.
    [Collection("engine")]
    public class PDFConnectorTests
    {
        private readonly Engine m_Engine;
        private readonly PDFConnector m_connector = new PDFConnector();

        public PDFConnectorTests(Engine engine)
        {
            m_Engine = engine;
            m_Engine.Connect();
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

        public static TheoryData<string, int, int, int, int> Rights = new TheoryData<string, int, int, int, int>
        {
            // Alice owns the agreement: print and copy, no watermark.
            { Engine.AgreementDoc, 0x914, 0, 1, 4 | 16 },
            // Bob sent her this one to view only: watermarked with her address.
            { Engine.SentToAliceDoc, 0x100, 1, 0, 0 },
        };

        [Theory]
        [MemberData(nameof(Rights))]
        public void LicensedUser_GetsLicenceAndPdfWithItsRights(string doc, int expectedPermissions, int expectedWatermark, int expectedCopy, int pdfAllowed)
        {
            m_connector.AcquireLicenseEx(Engine.Alice, m_Engine.Url, m_Engine.Il(doc), 0, 11, 0, 0, out uint peCode, out string message, out string newUL, out _, out string docUrl, out int innerHR);
            Assert.Equal((uint)LicenseCode.eAcqLicense, peCode);
            Assert.Equal(0, innerHR);

            m_connector.CreatePDFBoundLicense(m_Engine.Host, newUL, out uint handle, out int permissions, out int watermarkRequired, out int horizontal,
                out string topPos, out string topOrg, out string topSize, out string topColor, out string topOpacity, out string topOffset, out string top1, out string top2, out string top3, out string top4,
                out string btmPos, out string btmOrg, out string btmSize, out string btmColor, out string btmOpacity, out string btmOffset, out string btm1, out string btm2, out string btm3, out string btm4,
                out string midPos, out string midOrg, out string midSize, out string midColor, out string midOpacity, out string midOffset, out string mid1, out string mid2,
                out string issuedTo, out int copyPaste, out innerHR);
            Assert.NotEqual(0u, handle);
            Assert.Equal(new[] { expectedPermissions, expectedWatermark, 0, expectedCopy, 0 }, new[] { permissions, watermarkRequired, horizontal, copyPaste, innerHR });
            Assert.Equal(Engine.Alice, issuedTo);
            Assert.Equal(expectedWatermark == 1 ? Engine.Alice : null, top1);
            Assert.Equal(docUrl, m_connector.GetDocUrl(handle));

            // The PDF as the server protects it: AES with the licence's content key (whole blocks).
            byte[] plain = MakePdf();
            plain = plain.Concat(Enumerable.Repeat((byte)'\n', 16 - plain.Length % 16)).ToArray();
            byte[] encrypted = AESUtils.AESEncryptBuffer(Convert.FromBase64String(LicenseStore.Instance.GetLicense(handle).ContentKey), plain);
            byte[] result = m_connector.DecryptBasePDFDocument(handle, encrypted, issuedTo, horizontal == 1,
                topPos, topOrg, topSize, topColor, topOpacity, topOffset, top1, top2, top3, top4,
                btmPos, btmOrg, btmSize, btmColor, btmOpacity, btmOffset, btm1, btm2, btm3, btm4,
                midPos, midOrg, midSize, midColor, midOpacity, midOffset, mid1, mid2,
                permissions, Engine.Alice, docUrl);

            // The decrypted document (sent in 16 KB chunks, whole only with the last) comes back
            // protected with the licence's rights.
            var reader = new PdfReader(result);
            Assert.True(reader.IsEncrypted());
            Assert.Equal(pdfAllowed, reader.Permissions & (4 | 16));
            Assert.Equal(new PdfReader(plain).NumberOfPages, reader.NumberOfPages);
            reader.Close();
        }

        [Fact]
        public void UserWithoutRights_IsRefusedWithTheEnginesCodes()
        {
            // Bob has no session on this engine and no licence kept here.
            m_connector.AcquireLicenseEx(Engine.Bob, m_Engine.Url, m_Engine.Il(Engine.AgreementDoc), 0, 11, 0, 0, out uint peCode, out string message, out string newUL, out _, out _, out int innerHR);
            Assert.Equal((uint)LicenseCode.eAcqNoPermissions, peCode);
            Assert.Equal(License.E_NO_PERMISSIONS, innerHR);
            Assert.Contains(Engine.Bob, message);
            Assert.Equal("", newUL);

            // His own licence is encrypted for his key, which this engine does not hold.
            var bob = new ApiSession(m_Engine.Url);
            Assert.Equal(WELSAVO.Interfaces.LoginResult.Success, bob.StartSessionWithPassword(Engine.Bob, "bobpass"));
            m_connector.CreatePDFBoundLicense(m_Engine.Host, bob.GetDocumentLicense(Engine.AgreementDoc), out uint handle, out int permissions, out int watermarkRequired, out _,
                out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _, out _, out _, out _, out string issuedTo, out int copyPaste, out innerHR);
            Assert.Equal(new[] { 0, 0, 0, 0, License.E_LICENSE_DECRYPT_FAILED }, new[] { (int)handle, permissions, watermarkRequired, copyPaste, innerHR });
            Assert.Equal("", issuedTo);
        }

        [Fact]
        public void UsageEvents_ReachTheServer_OnceMoreAfterADroppedChannel()
        {
            string licence = m_Engine.Il(Engine.Q1Doc);
            int before = m_Engine.Actions(Engine.Q1Doc).Count;

            m_connector.OpenTrial(licence, Engine.Alice, m_Engine.Url, 42);
            m_Engine.DropChannel();
            m_connector.Print(licence, Engine.Alice, m_Engine.Url);
            m_connector.OpenFinished(42);

            Assert.Equal(new[] { "logAction PRINT " + Engine.Alice, "logAction VIEW " + Engine.Alice }, m_Engine.Actions(Engine.Q1Doc).Skip(before));
        }
    }
}
