// Example run of the Outlook add-in (022_GarbeVik) under Mono: this program plays Outlook through
// the stand-ins in stubs/ and does Outlook's part only: load the add-in module, connect and start
// it, open a compose window with a mail and an attachment, send it, press the ribbon buttons, open
// the options page, shut down.
// The engine's Exchange service (IExchangeService) has no engine-side implementation in the build
// yet, so ExampleExchangeService below answers for the engine in-process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using AddinExpress.MSO;
using ExchangeAPI.Interfaces;
using Redemption;
using Unity;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace GarbeVik.Example
{
    /// <summary>
    /// In-process stand-in for the engine's side of IExchangeService: keeps the documents of each
    /// mail, "uploads" them by copying into a folder and reports completion through the callback
    /// after StartUpload has returned.
    /// </summary>
    public class ExampleExchangeService : IExchangeService
    {
        private class Doc { public string MailId, FileName, FilePath, StoredPath; public string[] Recipients; }

        private readonly Dictionary<string, Doc> m_Docs = new Dictionary<string, Doc>();
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private readonly List<string> m_VerifiedUsers;
        private readonly string m_StoreFolder;
        private readonly string m_ServerUrl;

        public ExampleExchangeService(string serverHost, string storeFolder, params string[] verifiedUsers)
        {
            m_VerifiedUsers = verifiedUsers.ToList();
            m_StoreFolder = storeFolder;
            m_ServerUrl = "http://" + serverHost;
            m_Settings["EmailServer"] = serverHost;
            Directory.CreateDirectory(storeFolder);
        }

        public IExchangeServiceCallback Callback { get; set; }
        public List<string> Calls { get; } = new List<string>();

        public void InitializeCallback() { Calls.Add("InitializeCallback"); }

        public List<string> GetVerifiedUsers() { Calls.Add("GetVerifiedUsers"); return m_VerifiedUsers.ToList(); }

        public void GetSenderAbilities(string email, out bool found, out bool outlookSendEnabled, out bool outlookMSEnabled)
        {
            Calls.Add("GetSenderAbilities " + email);
            found = m_VerifiedUsers.Contains(email);
            outlookSendEnabled = found;
            outlookMSEnabled = false;
        }

        public void CreateDocument(string mailId, string user, int watermark, long expirationMillis, string[] recipients,
            string fileName, string filePath, int securedTransferState, out string fileId)
        {
            Calls.Add("CreateDocument " + fileName + " for " + string.Join(",", recipients));
            if (!File.Exists(filePath))
            {
                throw new FaultException("No such file: " + filePath);
            }
            fileId = Guid.NewGuid().ToString("N");
            lock (m_Docs)
            {
                m_Docs[fileId] = new Doc { MailId = mailId, FileName = fileName, FilePath = filePath, Recipients = recipients };
            }
        }

        public void StartUpload(string mailId)
        {
            Calls.Add("StartUpload");
            List<Doc> docs;
            lock (m_Docs)
            {
                docs = m_Docs.Values.Where(d => d.MailId == mailId && d.StoredPath == null).ToList();
            }
            // The engine uploads in the background and calls back when done.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(100);
                foreach (var doc in docs)
                {
                    doc.StoredPath = Path.Combine(m_StoreFolder, Guid.NewGuid().ToString("N") + "_" + doc.FileName);
                    File.Copy(doc.FilePath, doc.StoredPath);
                }
                Callback.UploadCompleted(mailId);
            });
        }

        public void GetUploadedFileInfo(string fileId, out long size, out string url, out string viewUrl,
            out string isSupportedFileType, out bool downloadEnabled, out string serverGuid)
        {
            Calls.Add("GetUploadedFileInfo");
            Doc doc;
            lock (m_Docs)
            {
                doc = m_Docs[fileId];
            }
            size = new FileInfo(doc.StoredPath).Length;
            url = m_ServerUrl + "/download/" + fileId;
            viewUrl = m_ServerUrl + "/view/" + fileId;
            isSupportedFileType = "true";
            downloadEnabled = true;
            serverGuid = fileId;
        }

        public void SetSetting(string name, string value) { m_Settings[name] = value; }

        public string GetSetting(string name) { string v; return m_Settings.TryGetValue(name, out v) ? v : null; }
    }

    /// <summary>Stands for the user's pick in the add-in's file dialog.</summary>
    public class ChosenFiles : Forms.LargeFileChooser.ILargeFileChooser
    {
        public ChosenFiles(params string[] fileNames)
        {
            FileNames = fileNames;
        }

        public string[] FileNames { get; private set; }

        public System.Windows.Forms.DialogResult ShowDialog()
        {
            return System.Windows.Forms.DialogResult.OK;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var work = Path.Combine(Path.GetTempPath(), "GarbeVik.Example." + Process.GetCurrentProcess().Id);
            // The add-in's own temporary files (attachment copies, .wdx link files) go here.
            var addinTemp = Path.Combine(Path.GetTempPath(), "GarbeVik");
            var addinTempExisted = Directory.Exists(addinTemp);
            Directory.CreateDirectory(work);
            try
            {
                return Run(work);
            }
            finally
            {
                Directory.Delete(work, true);
                if (!addinTempExisted && Directory.Exists(addinTemp))
                {
                    Directory.Delete(addinTemp, true);
                }
            }
        }

        private static int Run(string work)
        {
            // Settings first: the splash screen is WPF (not available under Mono), no prompt before
            // protecting, and Outlook account 1 sends protected.
            var settings = new Settings.SettingsController();
            settings.HasSeenSplashscreen = true;
            settings.PromptToProtectAttachments = false;
            settings.DalmeDexOutlookEmails = new Dictionary<int, string> { { 1, "sender@example.test" } };

            // Outlook with its main window open.
            var outlook = new Outlook.ApplicationClass();
            var explorer = outlook.OpenExplorer(new Outlook.ExplorerClass());

            // Outlook loads the add-in.
            var addin = new AddinModule();
            addin.OnConnection(outlook);
            addin.RDOSession.Accounts.Add(new RDOAccount { ID = 7, Index = 1, Name = "Work", SMTPAddress = "sender@example.test" });
            addin.RDOSession.AddressBook.Entries.Add(new RDOAddressEntry { Name = "Bob Partner", SMTPAddress = "bob@partner.test" });

            var engine = new ExampleExchangeService("127.0.0.1", Path.Combine(work, "engine"), "sender@example.test");
            var callbacks = new Api.ExchangeServiceFactory.ExchangeCallbacks();
            engine.Callback = callbacks;
            addin.InjectionContainer.RegisterInstance<Api.IExchangeServiceFactoy>(new Api.ExchangeServiceFactory(engine, callbacks));

            addin.OnStartupComplete();
            Console.WriteLine("Add-in started: " + addin.AddinName);

            // A compose window with a mail and a .docx attachment.
            var docx = Path.Combine(work, "Report.docx");
            File.WriteAllText(docx, "quarterly report");
            var mail = new Outlook.MailItemClass
            {
                Subject = "Report",
                HTMLBody = "<html><body><p>Please find the report attached.</p></body></html>",
                SendUsingAccount = new Outlook.AccountClass { DisplayName = "Work", SmtpAddress = "sender@example.test" }
            };
            mail.Recipients.Add("Bob Partner");
            mail.Attachments.Add(docx, Outlook.OlAttachmentType.olByValue);
            var wordApp = new Word.ApplicationClass();
            var inspector = new Outlook.InspectorClass(mail) { WordEditor = new Word.DocumentClass(wordApp) };

            bool sentByOutlook = true;
            RunOnDispatcher(() =>
            {
                outlook.OpenInspector(inspector);
                sentByOutlook = mail.RaiseSend();
            });
            var outbox = addin.RDOSession.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
            PumpUntil(() => outbox.Items.Count > 0, 10000);
            Console.WriteLine("Send pressed; Outlook's own send cancelled: " + !sentByOutlook);
            Console.WriteLine("Engine calls: " + string.Join("; ", engine.Calls));
            var sent = outbox.Items.FirstOrDefault();
            if (sent == null)
            {
                Console.WriteLine("The protected mail was not sent");
                return 1;
            }
            Console.WriteLine("Sent: attachments left " + sent.Attachments.Count + ", links in body: " + sent.HTMLBody.Contains("http://127.0.0.1/view/"));

            // A mail without attachments goes out as it is.
            var plain = new Outlook.MailItemClass { Subject = "Hello", SendUsingAccount = mail.SendUsingAccount };
            plain.Recipients.Add("bob@partner.test");
            var plainInspector = new Outlook.InspectorClass(plain);
            bool plainSent = false;
            RunOnDispatcher(() =>
            {
                outlook.OpenInspector(plainInspector);
                plainSent = plain.RaiseSend();
            });
            Console.WriteLine("Mail without attachments sent by Outlook itself: " + plainSent);

            // The ribbon XML and the hyperlink context menu.
            var xml = addin.RaiseRibbonBeforeLoad("");
            Console.WriteLine("Ribbon XML has the hyperlink menu: " + xml.Contains("ContextMenuHyperlink"));
            var selection = new Word.SelectionClass();
            selection.HyperlinkAddresses.Add("http://127.0.0.1/view/1");
            RunOnDispatcher(() => wordApp.RaiseWindowBeforeRightClick(selection));
            Console.WriteLine("Context menu entry visible on a hyperlink: " + addin.ContextMenuVisible(new RibbonControl()));

            // Attach large files: the file dialog is replaced by the chooser below (a modal
            // OpenFileDialog can't be driven from here).
            var smallPdf = WriteFile(work, "small.pdf", 100);
            var bigPdf = WriteFile(work, "big.pdf", 4096);
            var archive = WriteFile(work, "archive.zip", 100);
            addin.InjectionContainer.RegisterInstance<Forms.LargeFileChooser.ILargeFileChooser>(new ChosenFiles(smallPdf, bigPdf, archive));
            var large = new Outlook.MailItemClass { Subject = "Large files", SendUsingAccount = mail.SendUsingAccount };
            large.AttachmentItems.MaxAttachmentSize = 1024;
            var largeInspector = new Outlook.InspectorClass(large);
            RunOnDispatcher(() =>
            {
                outlook.OpenInspector(largeInspector);
                Button(addin, "adxRibbonButton_15154111970c42d2b85c03f790610970").PerformClick(new RibbonControl { Context = largeInspector });
            });
            Console.WriteLine("Attached: " + string.Join(", ", large.AttachmentItems.Items.Select(a => a.FileName)));

            // The security dialog (closed again after a look).
            var seen = new List<string>();
            CloseDialogsLater(seen);
            Button(addin, "adxRibbonButton_250170df83bb4e1989c8b315e1915bef").PerformClick(new RibbonControl { Context = inspector });
            // The settings dialog, and the options page with Apply pressed.
            CloseDialogsLater(seen);
            Button(addin, "adxRibbonButton_fcf8095d9eb44fda95b8a9c7aca268ae").PerformClick(new RibbonControl { Context = explorer });
            Console.WriteLine("Dialogs shown: " + string.Join(", ", seen));
            using (var host = new System.Windows.Forms.Form())
            {
                var page = new Forms.SettingPanel.WDAddInPropertyPage(addin.InjectionContainer);
                host.Controls.Add(page);
                host.Show();
                page.RaiseApply();
                Console.WriteLine("Options page applied; account 1 sends protected: " + settings.DalmeDexOutlookEmails.ContainsKey(1));
            }

            Console.WriteLine("Done");
            addin.OnBeginShutdown();
            addin.OnDisconnection();
            return 0;
        }

        private static string WriteFile(string folder, string name, int size)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static ADXRibbonButton Button(AddinModule addin, string id)
        {
            return addin.RibbonButtons.Single(b => b.Id == id);
        }

        /// <summary>Closes the next modal dialog that opens, noting its type.</summary>
        private static void CloseDialogsLater(List<string> seen)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(form.GetType().Name);
                    form.Close();
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        private static void RunOnDispatcher(Action action)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            PumpUntil(() => false, 300);
        }

        /// <summary>Runs the dispatcher of this thread (the add-in's main thread) until done or timeout.</summary>
        private static bool PumpUntil(Func<bool> done, int timeoutMs)
        {
            var frame = new DispatcherFrame();
            var dispatcher = Dispatcher.CurrentDispatcher;
            var watch = Stopwatch.StartNew();
            var exited = false;
            var watcher = new Thread(() =>
            {
                while (!done() && watch.ElapsedMilliseconds < timeoutMs)
                    Thread.Sleep(20);
                frame.Continue = false;
                // Wakes the dispatcher until it has left the frame.
                while (!Volatile.Read(ref exited))
                {
                    dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { }));
                    Thread.Sleep(20);
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            // Mono's dispatcher leaves its own synchronization context on the thread, which the
            // Windows Forms message loop can't post to: put the thread's context back afterwards.
            var context = SynchronizationContext.Current;
            try
            {
                Dispatcher.PushFrame(frame);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Volatile.Write(ref exited, true);
                watcher.Join();
            }
            return done();
        }
    }
}
