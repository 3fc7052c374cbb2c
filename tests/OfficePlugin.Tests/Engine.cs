using System;
using System.Collections.Generic;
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
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Microsoft.Win32;
using OpenMcdf;
using SQLiteDal;
using TelbeTro;

namespace OfficePlugin.Tests
{
    /// <summary>
    /// The engine's end of the add-in's pipe: its database and Sessions in a temp folder, and 021's
    /// CommonWCFServer hosted as its pipe host does (ServiceHost of the type), over HTTP on
    /// 127.0.0.1 since named pipes do not exist under Mono; the add-in's WCFClient is pointed there.
    /// With no session for a document's server, the engine keeps each report in
    /// DocumentTrackingReports, where the tests read them.
    /// </summary>
    public sealed class Engine : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "officeplugin-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost m_Host;
        private readonly bool m_NewKey;

        public Engine()
        {
            // The engine's settings key, removed again when the engine made it.
            using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(@"Software\DalmeDex")) m_NewKey = existing == null;
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("NLOG_CUSTOMIZATION_DIR", Path.Combine(Folder, "logs"));
            string db = Path.Combine(Folder, "usersdata.db");
            using (var dal = new DAL(db))
            {
                dal.RunInitScripts("http://127.0.0.1:1", "http://127.0.0.1:1");
            }
            Sessions.Instance.Init(db);

            m_Host = Host(out string address);
            SetClient("m_pipeFactory", new ChannelFactory<ICommonWCFServer>(new BasicHttpBinding(), new EndpointAddress(address)));
        }

        private static ServiceHost Host(out string address)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/OfficeAddinWCFServer";
            listener.Stop();
            var host = new ServiceHost(typeof(CommonWCFServer));
            host.AddServiceEndpoint(typeof(ICommonWCFServer), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        private static void SetClient(string field, object value)
        {
            typeof(AddinModule).Assembly.GetType("DalmeDex.WCFClient").GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        /// <summary>Leaves the add-in an open channel whose engine has gone, as a dropped pipe does.</summary>
        public void DropChannel()
        {
            ServiceHost gone = Host(out string address);
            ICommonWCFServer channel = new ChannelFactory<ICommonWCFServer>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
            ((IClientChannel)channel).Open();
            gone.Close();
            SetClient("m_NotificationsWCFServer", channel);
        }

        /// <summary>The reports the engine holds for a document, as "server actiontype" (VIEW, EDIT, PRINT).</summary>
        public List<string> Reports(string docId)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                return dal.DocumentTrackingReports.GetAllTrackingReports().AsEnumerable().Where(r => (string)r["docid"] == docId)
                          .Select(r => (string)r["SERVER"] + " " + (WELSAVO.Interfaces.LogActionType)(int)(long)r["actiontype"]).ToList();
            }
        }

        /// <summary>
        /// A compound file carrying a signed rights label as the add-in reads it (017's layout): the
        /// label naming the document, its owner and its server; with no docId, a compound file without one.
        /// </summary>
        public string Document(string name, string docId)
        {
            string path = Path.Combine(Folder, name);
            if (docId == null)
            {
                File.WriteAllText(path, "plain document");
                return path;
            }
            File.Delete(path);
            using (RootStorage root = RootStorage.Create(path))
            {
                Storage spaces = root.CreateStorage("\x0006DataSpaces");
                spaces.CreateStream("Version");
                spaces.CreateStream("DataSpaceMap");
                spaces.CreateStorage("DataSpaceInfo");
                Storage label = spaces.CreateStorage("TransformInfo").CreateStorage("DRMTransform");
                byte[] text = Encoding.ASCII.GetBytes(new string(' ', 21) + Label(docId) + "\0\0\0");
                using (CfbStream stream = label.CreateStream("\x0006Primary"))
                {
                    stream.Write(new byte[172], 0, 172);
                    stream.Write(BitConverter.GetBytes(text.Length), 0, 4);
                    stream.Write(text, 0, text.Length);
                }
            }
            return path;
        }

        private static string Label(string docId)
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                string modulus = Convert.ToBase64String(Enumerable.Reverse(rsa.ExportParameters(false).Modulus).ToArray());
                var body = new XmlDocument();
                body.LoadXml("<BODY type=\"Microsoft Rights Label\"><ISSUER><PUBLICKEY><PARAMETER name=\"modulus\"><VALUE>" + modulus +
                             "</VALUE></PARAMETER></PUBLICKEY></ISSUER><ISSUEDPRINCIPALS><PRINCIPAL><OBJECT><ADDRESS>127.0.0.1</ADDRESS></OBJECT></PRINCIPAL></ISSUEDPRINCIPALS>" +
                             "<WORK><OBJECT><ID>{" + docId + "}</ID></OBJECT><METADATA><OWNER><OBJECT><NAME>alice@example.com</NAME></OBJECT></OWNER></METADATA></WORK></BODY>");
                byte[] hash;
                using (SHA1 sha1 = SHA1.Create()) hash = sha1.ComputeHash(Encoding.Unicode.GetBytes(body.DocumentElement.OuterXml));
                return "<XrML>" + body.DocumentElement.OuterXml + "<SIGNATURE><DIGEST><VALUE>" + Convert.ToBase64String(hash) + "</VALUE></DIGEST><VALUE>" +
                       Convert.ToBase64String(rsa.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"))) + "</VALUE></SIGNATURE></XrML>";
            }
        }

        public void Dispose()
        {
            m_Host.Close();
            if (m_NewKey) Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalmeDex", false);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
