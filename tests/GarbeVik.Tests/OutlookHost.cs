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
    /// Plays Outlook for one test: Outlook with a main window, the add-in loaded, connected and
    /// started, Outlook account "Work" (index 1) mapped to send protected, and the add-in's Exchange
    /// service calls going to the engine's service object in-process.
    /// </summary>
    public sealed class OutlookHost : IDisposable
    {
        public const string Sender = Tests.Engine.Alice;
        private static readonly object SettingsLock = new object();

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "GarbeVik.Tests." + Guid.NewGuid().ToString("N"));
        public readonly Outlook.ApplicationClass Outlook = new Outlook.ApplicationClass();
        public readonly Outlook.ExplorerClass Explorer;
        public readonly GarriRex.Exchange.ExchangeService Engine = new GarriRex.Exchange.ExchangeService();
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
            CallbackChannel.Connect(Engine, callbacks);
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
