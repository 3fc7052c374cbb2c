// Example run of the Outlook add-in (022_GarbeVik) under Mono: this program plays Outlook through
// the stand-ins in stubs/ and does Outlook's part only: load the add-in module, connect and start
// it, open a compose window with a mail and an attachment, send it, press the ribbon buttons, open
// the options page, shut down.
// The add-in's Exchange service calls go to the engine's own service object
// (GarriRex.Exchange.ExchangeService) in-process, since named pipes don't exist under Mono; the
// engine is set up as its start does (local database, the user signed in to stubs/Server, its
// Exchange upload task running), so the attachment really goes to the server.
// Start stubs/Server first; arguments: server URL, e-mail, password (the e-mail sends protected).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using AddinExpress.MSO;
using DalmeDex.Engine.ServerInterop;
using ExchangeAPI.Interfaces;
using GarriRex.Exchange;
using Newtonsoft.Json.Linq;
using SQLiteDal;
using System.Data.SQLite;
using WELSAVO.SrvCalls.Logic;
using Redemption;
using Unity;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace GarbeVik.Example
{
    /// <summary>
    /// The add-in's duplex channel as the engine's service sees it through OperationContext: one
    /// object that is the context channel and the callback contract; the callbacks go to the
    /// add-in's own callback object.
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

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: GarbeVik.Example.exe <server URL> <e-mail> <password>");
                return 2;
            }
            var work = Path.Combine(Path.GetTempPath(), "GarbeVik.Example." + Process.GetCurrentProcess().Id);
            // The add-in's own temporary files (attachment copies, .wdx link files) go here.
            var addinTemp = Path.Combine(Path.GetTempPath(), "GarbeVik");
            var addinTempExisted = Directory.Exists(addinTemp);
            Directory.CreateDirectory(work);
            try
            {
                return Run(work, args[0], args[1], args[2]);
            }
            finally
            {
                StopEngine();
                Directory.Delete(work, true);
                if (!addinTempExisted && Directory.Exists(addinTemp))
                {
                    Directory.Delete(addinTemp, true);
                }
            }
        }

        /// <summary>The engine as its start sets it up: its database, the user signed in, its Exchange upload task.</summary>
        private static void StartEngine(string work, string server, string email, string password)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(work, "config"));
            string db = Path.Combine(work, "usersdata.db");
            using (var dal = new DAL(db))
            {
                dal.RunInitScripts(server, server);
                dal.Settings.SetSysParam("EmailServer", server);
                dal.Settings.SetSysParam("PrimaryServer", server);
            }
            Sessions.Instance.Init(db);
            using (var dal = new DAL(db))
            {
                ApiSession session;
                Console.WriteLine("Engine sign-in of " + email + ": " + Sessions.Instance.StartSessionWithPassword(email, server, password, dal, out session));
                Sessions.Instance.SaveAuthenticatedUser(email, server, null, null);
                Sessions.Instance.UpdateUserPlans(email, server, dal);
            }
            // The engine's own Exchange upload task (016), every 5 seconds as in the engine.
            s_UploadTask = new ManagedEngine.Tasks.ExchangeUploadTask();
            s_UploadTask.Start();
        }

        private static void StopEngine()
        {
            s_UploadTask?.Stop();
            Sessions.Instance.LogoffAllUsers();
            SQLiteConnection.ClearAllPools();
        }

        private static ManagedEngine.Tasks.ExchangeUploadTask s_UploadTask;

        private static int Run(string work, string server, string email, string password)
        {
            StartEngine(work, server, email, password);

            // Settings first: the splash screen is WPF (not available under Mono), no prompt before
            // protecting, and Outlook account 1 sends protected.
            var settings = new Settings.SettingsController();
            settings.HasSeenSplashscreen = true;
            settings.PromptToProtectAttachments = false;
            settings.DalmeDexOutlookEmails = new Dictionary<int, string> { { 1, email } };

            // Outlook with its main window open.
            var outlook = new Outlook.ApplicationClass();
            var explorer = outlook.OpenExplorer(new Outlook.ExplorerClass());

            // Outlook loads the add-in.
            var addin = new AddinModule();
            addin.OnConnection(outlook);
            addin.RDOSession.Accounts.Add(new RDOAccount { ID = 7, Index = 1, Name = "Work", SMTPAddress = email });
            addin.RDOSession.AddressBook.Entries.Add(new RDOAddressEntry { Name = "Bob Partner", SMTPAddress = "bob@partner.test" });

            // The engine's side of the add-in's Exchange service, handed to the add-in's service
            // factory directly (its constructor for a given service), and the add-in's callbacks
            // connected to it as its channel would.
            var engine = new ExchangeService();
            var callbacks = new Api.ExchangeServiceFactory.ExchangeCallbacks();
            CallbackChannel.Connect(engine, callbacks);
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
                SendUsingAccount = new Outlook.AccountClass { DisplayName = "Work", SmtpAddress = email }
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
            PumpUntil(() => outbox.Items.Count > 0, 30000);
            Console.WriteLine("Send pressed; Outlook's own send cancelled: " + !sentByOutlook);
            var sent = outbox.Items.FirstOrDefault();
            if (sent == null)
            {
                Console.WriteLine("The protected mail was not sent");
                return 1;
            }
            // What the server holds now (the stand-in server's state).
            JObject stored;
            using (var client = new WebClient())
            {
                stored = (JObject)JObject.Parse(client.DownloadString(server + "/_stub/state"))["documents"]
                    .Last(d => (string)d["Name"] == "Report.docx");
            }
            Console.WriteLine("Uploaded by the engine: " + stored["Name"] + " " + stored["Guid"] + " for " + string.Join(", ", stored["Recipients"]));
            Console.WriteLine("Sent: attachments left " + sent.Attachments.Count + ", link in body: " + sent.HTMLBody.Contains("/viewer/" + stored["Guid"]));
            Console.WriteLine("Icon link: " + System.Text.RegularExpressions.Regex.Match(sent.HTMLBody, "<img src=\"([^\"]*)\"").Groups[1].Value);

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

            // Attach large files: the add-in's file dialog, answered as a user would.
            var smallPdf = WriteFile(work, "small.pdf", 100);
            var bigPdf = WriteFile(work, "big.pdf", 4096);
            var archive = WriteFile(work, "archive.zip", 100);
            ChooseFilesLater(smallPdf, bigPdf, archive);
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

        /// <summary>Answers the next file dialog that opens: the files typed into its file-name box (quoted, as it takes several), then Open.</summary>
        private static void ChooseFilesLater(params string[] files)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Dispose();
                Controls(dialog).OfType<System.Windows.Forms.ComboBox>().Single(c => c.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown).Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                ((System.Windows.Forms.Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        private static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent)
        {
            return parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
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
