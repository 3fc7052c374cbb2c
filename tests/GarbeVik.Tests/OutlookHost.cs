using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using AddinExpress.MSO;
using ExchangeAPI.Interfaces;
using GarbeVik;
using Redemption;
using Unity;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace GarbeVik.Tests
{
    /// <summary>
    /// Answers for the engine's side of IExchangeService, which is not in the build yet: keeps the
    /// documents of each mail and reports the upload through the callback after StartUpload has
    /// returned, as completed or, for files named "fail*", as failed.
    /// </summary>
    public class EngineExchangeService : IExchangeService
    {
        private readonly Dictionary<string, string[]> m_Docs = new Dictionary<string, string[]>();

        public IExchangeServiceCallback Callback { get; set; }
        public List<string> VerifiedUsers { get; } = new List<string> { OutlookHost.Sender };
        public List<string> Created { get; } = new List<string>();

        public void InitializeCallback() { }
        public List<string> GetVerifiedUsers() { return VerifiedUsers.ToList(); }

        public void GetSenderAbilities(string email, out bool found, out bool outlookSendEnabled, out bool outlookMSEnabled)
        {
            found = VerifiedUsers.Contains(email);
            outlookSendEnabled = found;
            outlookMSEnabled = false;
        }

        public void CreateDocument(string mailId, string user, int watermark, long expirationMillis, string[] recipients,
            string fileName, string filePath, int securedTransferState, out string fileId)
        {
            fileId = Guid.NewGuid().ToString("N");
            lock (m_Docs)
            {
                m_Docs[fileId] = new[] { mailId, fileName, File.ReadAllText(filePath) };
                Created.Add(fileName + ":" + string.Join(",", recipients));
            }
        }

        public void StartUpload(string mailId)
        {
            List<KeyValuePair<string, string[]>> docs;
            lock (m_Docs)
            {
                docs = m_Docs.Where(d => d.Value[0] == mailId).ToList();
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(50);
                var failed = docs.FirstOrDefault(d => d.Value[1].StartsWith("fail"));
                if (failed.Value != null)
                    Callback.UploadError(mailId, failed.Key);
                else
                    Callback.UploadCompleted(mailId);
            });
        }

        public void GetUploadedFileInfo(string fileId, out long size, out string url, out string viewUrl,
            out string isSupportedFileType, out bool downloadEnabled, out string serverGuid)
        {
            size = 1;
            url = "http://127.0.0.1/download/" + fileId;
            viewUrl = "http://127.0.0.1/view/" + fileId;
            isSupportedFileType = "true";
            downloadEnabled = true;
            serverGuid = fileId;
        }

        public void SetSetting(string name, string value) { }
        public string GetSetting(string name) { return name == "EmailServer" ? "127.0.0.1" : null; }
    }

    /// <summary>
    /// Plays Outlook for one test: Outlook with a main window, the add-in loaded, connected and
    /// started, Outlook account "Work" (index 1) mapped to send protected.
    /// </summary>
    public sealed class OutlookHost : IDisposable
    {
        public const string Sender = "sender@example.test";
        private static readonly object SettingsLock = new object();

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "GarbeVik.Tests." + Guid.NewGuid().ToString("N"));
        public readonly Outlook.ApplicationClass Outlook = new Outlook.ApplicationClass();
        public readonly Outlook.ExplorerClass Explorer;
        public readonly EngineExchangeService Engine = new EngineExchangeService();
        public readonly Settings.SettingsController Settings = new Settings.SettingsController();
        public readonly AddinModule Addin;

        private readonly SynchronizationContext m_TestContext = SynchronizationContext.Current;
        private readonly string[] m_TempFoldersBefore;

        /// <summary>The folders the add-in's temporary files go to.</summary>
        private static readonly string TempRoot = Path.Combine(Path.GetTempPath(), "GarbeVik");

        private static string[] TempFolders()
        {
            return Directory.Exists(TempRoot) ? Directory.GetDirectories(TempRoot) : new string[0];
        }

        public OutlookHost(bool mapAccount = true)
        {
            Monitor.Enter(SettingsLock);
            m_TempFoldersBefore = TempFolders();
            // Outlook's thread, not the test runner's context: Rx event subscriptions capture the
            // current context, and the runner would wait for their posts.
            SynchronizationContext.SetSynchronizationContext(null);
            Directory.CreateDirectory(Folder);
            Settings.HasSeenSplashscreen = true;
            Settings.PromptToProtectAttachments = false;
            Settings.DalmeDexOutlookEmails = mapAccount ? new Dictionary<int, string> { { 1, Sender } } : new Dictionary<int, string>();

            Explorer = Outlook.OpenExplorer(new Outlook.ExplorerClass());
            Addin = new AddinModule();
            Addin.OnConnection(Outlook);
            Addin.RDOSession.Accounts.Add(new RDOAccount { ID = 7, Index = 1, Name = "Work", SMTPAddress = Sender });
            Addin.RDOSession.AddressBook.Entries.Add(new RDOAddressEntry { Name = "Bob Partner", SMTPAddress = "bob@partner.test" });
            var callbacks = new Api.ExchangeServiceFactory.ExchangeCallbacks();
            Engine.Callback = callbacks;
            Addin.InjectionContainer.RegisterInstance<Api.IExchangeServiceFactoy>(new Api.ExchangeServiceFactory(Engine, callbacks));
            Addin.OnStartupComplete();
        }

        public RDOFolder Folder_(rdoDefaultFolders folder) { return Addin.RDOSession.GetDefaultFolder(folder); }

        public Outlook.MailItemClass NewMail(params string[] attachments)
        {
            var mail = new Outlook.MailItemClass
            {
                Subject = "Report",
                HTMLBody = "<html><body><p>Hello</p></body></html>",
                SendUsingAccount = new Outlook.AccountClass { DisplayName = "Work", SmtpAddress = Sender }
            };
            mail.Recipients.Add("Bob Partner");
            foreach (var name in attachments)
            {
                mail.Attachments.Add(WriteFile(name, "content of " + name), global::Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
            }
            return mail;
        }

        public string WriteFile(string name, string content)
        {
            var path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Opens the mail in a compose window and presses Send; true when Outlook sent it itself.</summary>
        public bool Send(Outlook.MailItemClass mail)
        {
            bool sentByOutlook = false;
            RunOnDispatcher(() =>
            {
                Outlook.OpenInspector(new Outlook.InspectorClass(mail));
                sentByOutlook = mail.RaiseSend();
            });
            return sentByOutlook;
        }

        public ADXRibbonButton Button(string id)
        {
            return Addin.RibbonButtons.Single(b => b.Id == id);
        }

        public void RunOnDispatcher(Action action)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            PumpUntil(() => false, 300);
        }

        /// <summary>Runs the add-in's main thread (this thread's dispatcher) until done or timeout.</summary>
        public bool PumpUntil(Func<bool> done, int timeoutMs)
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

        public void Dispose()
        {
            try
            {
                Addin.OnBeginShutdown();
                Addin.OnDisconnection();
                Directory.Delete(Folder, true);
                foreach (var folder in TempFolders().Except(m_TempFoldersBefore))
                    Directory.Delete(folder, true);
                if (Directory.Exists(TempRoot) && !Directory.EnumerateFileSystemEntries(TempRoot).Any())
                    Directory.Delete(TempRoot);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(m_TestContext);
                Monitor.Exit(SettingsLock);
            }
        }
    }
}
