using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml;
using AddinExpress.MSO;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Extensibility;
using Microsoft.Win32;
using OpenMcdf;
using SQLiteDal;
using TelbeTro;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficePlugin.Example
{
    /// <summary>
    /// Does the Office host's part: loads OfficePlugin.AddinModule in Word, Excel and PowerPoint
    /// (the stand-ins in stubs/), opens, saves, prints and closes a rights-protected document made
    /// here in each, and shuts the add-in down. The add-in's reports go to the engine over a named
    /// pipe, which Mono lacks: the engine's CommonWCFServer (021) is hosted in this process over HTTP
    /// on 127.0.0.1 and the add-in's channel factory is pointed there. The engine, with no session
    /// for the document's server, keeps each report for its tracking task; they are printed.
    /// </summary>
    internal static class Program
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "officeplugin-example-" + Guid.NewGuid().ToString("N"));

        private static int Main()
        {
            bool newKey;
            using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(@"Software\DalmeDex")) newKey = existing == null;
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            ServiceHost engine = null;
            try
            {
                engine = StartEngine();
                Run("Word", new Word.ApplicationClass { Version = "16.0" });
                Run("Excel", new Excel.ApplicationClass { Version = "16.0" });
                Run("PowerPoint", new PowerPoint.ApplicationClass { Version = "16.0" });
                return 0;
            }
            finally
            {
                if (engine != null) engine.Close();
                if (newKey) Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalmeDex", false);
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }

        private static ServiceHost StartEngine()
        {
            string db = Path.Combine(Folder, "usersdata.db");
            using (var dal = new DAL(db))
            {
                dal.RunInitScripts("http://127.0.0.1:1", "http://127.0.0.1:1");
            }
            Sessions.Instance.Init(db);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/OfficeAddinWCFServer";
            listener.Stop();
            var host = new ServiceHost(typeof(CommonWCFServer));
            host.AddServiceEndpoint(typeof(ICommonWCFServer), new BasicHttpBinding(), address);
            host.Open();

            typeof(AddinModule).Assembly.GetType("DalmeDex.WCFClient").GetField("m_pipeFactory", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new ChannelFactory<ICommonWCFServer>(new BasicHttpBinding(), new EndpointAddress(address)));
            Console.WriteLine("Engine's CommonWCFServer at " + address);
            return host;
        }

        private static void Run(string name, object app)
        {
            string docId = Guid.NewGuid().ToString();
            string path = MakeProtectedDocument(name + "-report.bin", docId);
            Console.WriteLine("{0}: loading the add-in, document {1} ({2})", name, Path.GetFileName(path), docId);

            var addin = new AddinModule();
            Array custom = new object[0];
            ((IDTExtensibility2)addin).OnConnection(app, ext_ConnectMode.ext_cm_Startup, addin, ref custom);
            object events = addin.GetContainer().Components.Cast<object>().Single();

            if (app is Word.ApplicationClass word)
            {
                var doc = new Word.DocumentClass(word) { FullName = path };
                word.ActiveDocument = doc;
                var wordEvents = (ADXWordAppEvents)events;
                wordEvents.RaiseDocumentOpen(doc);
                wordEvents.RaiseDocumentBeforeSave(doc, false);
                wordEvents.RaiseDocumentBeforePrint(doc);
                wordEvents.RaiseDocumentBeforeClose(doc);
            }
            else if (app is Excel.ApplicationClass excel)
            {
                // Opened in protected view: no active workbook until the host gets to the add-in's posted message.
                var book = new Excel.WorkbookClass { FullName = path };
                var excelEvents = (ADXExcelAppEvents)events;
                excelEvents.RaiseWorkbookOpen(book);
                excel.ActiveWorkbook = book;
                addin.DeliverPostedMessages();
                excelEvents.RaiseWorkbookBeforeSave(book, false);
                excelEvents.RaiseWorkbookBeforePrint(book);
                excelEvents.RaiseWorkbookBeforeClose(book);
            }
            else
            {
                var pres = new PowerPoint.PresentationClass { FullName = path };
                ((PowerPoint.ApplicationClass)app).ActivePresentation = pres;
                var pptEvents = (ADXPowerPointAppEvents)events;
                pptEvents.RaisePresentationOpen(pres);
                pptEvents.RaisePresentationBeforeSave(pres);
                pptEvents.RaisePresentationPrint(pres);
                pptEvents.RaisePresentationBeforeClose(pres);
            }

            ((IDTExtensibility2)addin).OnBeginShutdown(ref custom);
            addin.Dispose();

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                foreach (DataRow r in dal.DocumentTrackingReports.GetAllTrackingReports().AsEnumerable().Where(r => (string)r["docid"] == docId))
                {
                    Console.WriteLine("  engine kept report: {0} of {1} on {2}", (WELSAVO.Interfaces.LogActionType)(int)(long)r["actiontype"], r["docid"], r["SERVER"]);
                }
            }
        }

        /// <summary>
        /// A compound file carrying a rights label as the add-in reads it (017's layout: the label
        /// stream in the fourth storage under DataSpaces), signed with a key of its own.
        /// </summary>
        private static string MakeProtectedDocument(string name, string docId)
        {
            string path = Path.Combine(Folder, name);
            using (var rsa = new RSACryptoServiceProvider(1024))
            using (RootStorage root = RootStorage.Create(path))
            {
                var body = new XmlDocument();
                body.LoadXml("<BODY type=\"Microsoft Rights Label\"><ISSUER><PUBLICKEY><PARAMETER name=\"modulus\"><VALUE>" +
                             Convert.ToBase64String(Enumerable.Reverse(rsa.ExportParameters(false).Modulus).ToArray()) +
                             "</VALUE></PARAMETER></PUBLICKEY></ISSUER><ISSUEDPRINCIPALS><PRINCIPAL><OBJECT><ADDRESS>127.0.0.1</ADDRESS></OBJECT></PRINCIPAL></ISSUEDPRINCIPALS>" +
                             "<WORK><OBJECT><ID>{" + docId + "}</ID></OBJECT><METADATA><OWNER><OBJECT><NAME>alice@example.com</NAME></OBJECT></OWNER></METADATA></WORK></BODY>");
                byte[] hash;
                using (SHA1 sha1 = SHA1.Create()) hash = sha1.ComputeHash(Encoding.Unicode.GetBytes(body.DocumentElement.OuterXml));
                string label = "<XrML>" + body.DocumentElement.OuterXml + "<SIGNATURE><DIGEST><VALUE>" + Convert.ToBase64String(hash) + "</VALUE></DIGEST><VALUE>" +
                               Convert.ToBase64String(rsa.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"))) + "</VALUE></SIGNATURE></XrML>";

                Storage spaces = root.CreateStorage("\x0006DataSpaces");
                spaces.CreateStream("Version");
                spaces.CreateStream("DataSpaceMap");
                spaces.CreateStorage("DataSpaceInfo");
                byte[] text = Encoding.ASCII.GetBytes(new string(' ', 21) + label + "\0\0\0");
                using (CfbStream stream = spaces.CreateStorage("TransformInfo").CreateStorage("DRMTransform").CreateStream("\x0006Primary"))
                {
                    stream.Write(new byte[172], 0, 172);
                    stream.Write(BitConverter.GetBytes(text.Length), 0, 4);
                    stream.Write(text, 0, text.Length);
                }
            }
            return path;
        }
    }
}
