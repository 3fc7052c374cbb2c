namespace GarbeVik {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using Microsoft.Office.Interop.Outlook;
	using Unity;
	using Unity.Lifetime;
	using Unity.Resolution;
	using System.Reactive;
	using System.Reactive.Concurrency;
	using System.Reactive.Linq;
	using System.Reactive.PlatformServices;
	using Microsoft.Office.Interop.Word;
	using AddinExpress.MSO;
	
	[System.Runtime.InteropServices.ProgIdAttribute("GarbeVik.AddinModule")]
	[System.Runtime.InteropServices.GuidAttribute("2786593E-ED53-4BAB-A674-2E74AAFE08B9")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class AddinModule : AddinExpress.MSO.ADXAddinModule {
		public static AddinModule CurrentInstance {
			get {
				return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			}
		}
		private System.ComponentModel.IContainer components;
		private UnityContainer uContainer;
		private IList<IDisposable> disposables;
		
		public AddinModule() {
			System.Windows.Forms.Application.EnableVisualStyles();
			InitializeComponent();
			// 
			// This AddIn module is used for both COM Add-in and 
			// for Smart Tag/Actions/Document Task Panes.
			// 
			// If you use this AddIn for the COM Add-in registered for all users,
			// change the line below to RegisterForAllUsers = true.
			// 
			NLog.Config.ConfigurationItemFactory.Default.Targets.RegisterDefinition("SecuredLogFile", typeof(NLog.Targets.SecuredLogFileTarget));

			RegisterForAllUsers = false;
			var module = CurrentInstance;
			if (module == null) {
				Logger.Log.Error("AddinModule.CurrentInstance is null");
				return;
			}
			module.AddinInitialize += new ADXEvents_EventHandler(this.AddInInitialized);
			module.AddinStartupComplete += new ADXEvents_EventHandler(this.AddInStartupCompleted);
			module.OnRibbonBeforeLoad += new ADXRibbonBeforeLoad_EventHandler(this.RibbonBeforeLoad);
			module.AddinBeginShutdown += new ADXEvents_EventHandler(this.AddInBeginShutdown);
			module.AddinFinalize += new ADXEvents_EventHandler(this.AddInFinalize);
			uContainer = new UnityContainer();
			disposables = new List<IDisposable>();
		}

		public IUnityContainer InjectionContainer {
			get { return uContainer; }
		}
		
		public Microsoft.Office.Interop.Outlook._Application OutlookApp {
			get {
				return this.HostApplication as Microsoft.Office.Interop.Outlook._Application;
			}
		}

		public Redemption.RDOSession RDOSession { get; set; }
		
		protected void AddInInitialized(System.Object sender, EventArgs e) {
			var module = CurrentInstance;
			if (module == null) {
				Logger.Log.Error("AddinModule.CurrentInstance is null");
				return;
			}
			module.AddinInitialize -= new AddinExpress.MSO.ADXEvents_EventHandler(this.AddInInitialized);
			var mainDispatcher = System.Windows.Threading.Dispatcher.FromThread(System.Threading.Thread.CurrentThread) ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;

			RDOSession = Redemption.RedemptionApi.CreateRDOSession(OutlookApp.Session);

			this.uContainer.RegisterInstance(module.OutlookApp, new ExternallyControlledLifetimeManager());
			this.uContainer.RegisterInstance(RDOSession, new ContainerControlledLifetimeManager());
			this.uContainer.RegisterInstance<IScheduler>("NewThreadScheduler", NewThreadScheduler.Default, new ExternallyControlledLifetimeManager());
			// Mono's WindowsBase lacks the Dispatcher call that DispatcherScheduler makes.
			var mainThreadScheduler = Environment.OSVersion.Platform == PlatformID.Win32NT
				? (IScheduler)new DispatcherScheduler(mainDispatcher, System.Windows.Threading.DispatcherPriority.Normal)
				: new Utils.DispatcherPostScheduler(mainDispatcher);
			this.uContainer.RegisterInstance<IScheduler>("MainThreadScheduler", mainThreadScheduler, new ContainerControlledLifetimeManager());
			var subject = new System.Reactive.Subjects.Subject<Microsoft.Office.Interop.Outlook.Inspector>();
			this.uContainer.RegisterInstance<System.Reactive.Subjects.Subject<Microsoft.Office.Interop.Outlook.Inspector>>("AttachLargeFiles", subject);

			this.uContainer.RegisterType<Api.IExchangeServiceFactoy, Api.ExchangeServiceFactory>(new ContainerControlledLifetimeManager());
			this.uContainer.RegisterType<Settings.ISettingsController, Settings.SettingsController>(new ContainerControlledLifetimeManager());
			this.uContainer.RegisterType<Forms.IOutlookAccountsManager, Forms.OutlookAccountsManager>(new ContainerControlledLifetimeManager());
			this.uContainer.RegisterType<Policies.IMailFilter, Policies.MailFilter>(new ContainerControlledLifetimeManager());
			this.uContainer.RegisterType<Utils.IExchangeAddressBook, Utils.ExchangeAddressBook>(new ContainerControlledLifetimeManager());
			this.uContainer.RegisterType<Utils.ITemporaryFileFactory, Utils.TemporaryFileFactory>(new ContainerControlledLifetimeManager());
		}

		protected void AddInStartupCompleted(System.Object sender, EventArgs e) {
			var module = CurrentInstance;
			if (module == null) {
				Logger.Log.Error("AddinModule.CurrentInstance is null");
				return;
			}
			module.AddinStartupComplete -= new AddinExpress.MSO.ADXEvents_EventHandler(this.AddInStartupCompleted);

			this.uContainer.RegisterType<Actions.ISendSecuredEmail, Actions.SendSecuredEmail>();
			this.uContainer.RegisterType<Events.IExplorerEvent, Events.ExplorerEvent>();
			this.uContainer.RegisterType<Events.IExplorerComposeEvent, Events.ExplorerComposeEvent>();
			this.uContainer.RegisterType<Events.IInspectorEvent, Events.InspectorEvent>();
			this.uContainer.RegisterType<Events.IInspectorComposeEvent, Events.InspectorComposeEvent>();
			this.uContainer.RegisterType<Actions.IExtractDocument, Actions.ExtractDocument>();
			this.uContainer.RegisterType<Events.IWordSelectionEvent, Events.WordSelectionEvent>();
			this.uContainer.RegisterType<Events.IMailReceivedEvent, Events.MailReceivedEvent>();
			this.uContainer.RegisterType<Events.IMailSendEvent, Events.MailSendEvent>();
			this.uContainer.RegisterType<Events.ISendProtectedPromptEvent, Events.SendProtectedPromptEvent>();
			this.uContainer.RegisterType<Actions.IMoveToOutbox, Actions.MoveToOutbox>();
			this.uContainer.RegisterType<Actions.ICloseCompose, Actions.CloseCompose>();
			this.uContainer.RegisterType<Actions.IStripAttachments, Actions.StripAttachments>();
			this.uContainer.RegisterType<Actions.ISendMail, Actions.SendMail>();
			this.uContainer.RegisterType<Actions.IScanMailForLinks, Actions.ScanMailForLinks>();
			this.uContainer.RegisterType<Actions.IInjectMailAttachmentLinks, Actions.InjectMailAttachmentLinks>();
			this.uContainer.RegisterType<Actions.IUploadMailAttachments, Actions.UploadMailAttachments>();
			this.uContainer.RegisterType<Actions.IExtractRecipients, Actions.ExtractRecipients>();

			this.uContainer.RegisterType<Forms.IOutlookAccountsManager, Forms.OutlookAccountsManager>();
			this.uContainer.RegisterType<Policies.IFileTypeManager, Policies.FileTypeManager>();
			this.uContainer.RegisterType<Forms.LargeFileChooser.ILargeFileChooser, Forms.LargeFileChooser.LargeFileChooser>();
			// The splash screen's windows are WPF, which exists only on Windows (not under Mono).
			if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
				RegisterSplashscreenWindows();
			}
			this.uContainer.RegisterType<Forms.Splashscreen.ISplashscreenWindow, Forms.Splashscreen.SplashscreenWindow>();
			this.uContainer.RegisterType<Forms.SendProtectedPrompt.ISendProtectedPrompt, Forms.SendProtectedPrompt.SendProtectedPrompt>();
			this.uContainer.RegisterType<Forms.SendProtectedPrompt.ISendProtectedPromptOverlay, Forms.SendProtectedPrompt.SendProtectedPromptOverlay>();
			this.uContainer.RegisterType<Forms.SettingPanel.ISettingPanelForm, Forms.SettingPanel.SettingPanelForm>();
			this.uContainer.RegisterType<Forms.SettingPanel.ISettingPanelControls, Forms.SettingPanel.SettingPanelControls>();
			this.uContainer.RegisterType<Stubs.IPdfGenerator, Stubs.PdfGenerator>();
			this.uContainer.RegisterType<Api.IDalmeDexApi, Api.DalmeDexApi>();
			this.uContainer.RegisterType<Actions.IShowEmailSecurityDialog, Actions.ShowEmailSecurityDialog>();

			this.disposables.Add(Observable.Merge(
				SendLocalAttachmentsAsWDLinks(),
				AttachLargeFiles(),
				StoreRightClickCoordinates(),
				RegisterSplashscreen()
				)
				.Subscribe());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RegisterSplashscreenWindows() {
			this.uContainer.RegisterType<Forms.Splashscreen.ISplashscreenOverlay, Forms.Splashscreen.SplashscreenOverlay>();
			this.uContainer.RegisterType<Forms.Splashscreen.ISplashscreenView, Forms.Splashscreen.SplashscreenView>();
		}

		protected void RibbonBeforeLoad(System.Object sender, ADXRibbonBeforeLoadEventArgs e) {
			e.Xml = UpdateCustomUI(e.Xml);
		}

		protected void AddInBeginShutdown(System.Object sender, EventArgs e) {
			var module = CurrentInstance;
			if (module == null) {
				Logger.Log.Error("AddinModule.CurrentInstance is null");
				return;
			}
			module.OnRibbonBeforeLoad -= new AddinExpress.MSO.ADXRibbonBeforeLoad_EventHandler(this.RibbonBeforeLoad);
			module.AddinBeginShutdown -= new AddinExpress.MSO.ADXEvents_EventHandler(this.AddInBeginShutdown);

			foreach (var obs in disposables) {
				obs.Dispose();
			}
			disposables.Clear();
		}

		protected void AddInFinalize(object sender, EventArgs e) {
			uContainer.Dispose();
		}

		private void SendProtectedButton_OnClick(object sender, IRibbonControl control, bool pressed) {
			var showEmailSecurityDialog = uContainer.Resolve<Actions.IShowEmailSecurityDialog>();
			showEmailSecurityDialog.Show();
		}

		private void SendLargeButton_OnClick(object sender, IRibbonControl control, bool pressed)
		{
			Logger.Log.Info("Attach Large Files clicked");
			var inspector = control.Context as Inspector;
			if (inspector != null) {
				var subject = uContainer.Resolve<System.Reactive.Subjects.Subject<Microsoft.Office.Interop.Outlook.Inspector>>("AttachLargeFiles");
				subject.OnNext(inspector);
			}
		}

		private void SettingsButton_OnClick(object sender, IRibbonControl control, bool pressed) {
			var settingsForm = uContainer.Resolve<Forms.SettingPanel.ISettingPanelForm>();
			settingsForm.ShowDialog();
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public override System.ComponentModel.IContainer GetContainer() {
			if ((components == null)) {
				components = new System.ComponentModel.Container();
			}
			return components;
		}
		
		[System.Runtime.InteropServices.ComRegisterFunctionAttribute()]
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public static void AddinRegister(System.Type t){
			AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
		}

		[System.Runtime.InteropServices.ComUnregisterFunctionAttribute()]
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public static void AddinUnregister(System.Type t){
			AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
		}
		
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public override void UninstallControls() {
			base.UninstallControls();
		}
		
		protected override void Dispose(bool disposing) {
			if ((disposing && (components != null))) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
			this.mainRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.settingsRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.settingsButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.mailActionsRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.mailActionsButtonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.sendProtectedButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.sendLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.inlineMailActionsRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.inlineMailActionsButtonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.inlineSendProtectedButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.inlineSendLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.ribbonIcons = new System.Windows.Forms.ImageList(this.components);
			// 
			// mainRibbonTab
			// 
			this.mainRibbonTab.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.mainRibbonTab.Controls.Add(this.settingsRibbonGroup);
			this.mainRibbonTab.Id = "adxRibbonTab_4793eb751bf54b84a58051a89eed3875";
			this.mainRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			// 
			// settingsRibbonGroup
			// 
			this.settingsRibbonGroup.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.settingsRibbonGroup.Controls.Add(this.settingsButton);
			this.settingsRibbonGroup.Id = "adxRibbonGroup_d093013733884404be94eace6803cf43";
			this.settingsRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.settingsRibbonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			// 
			// settingsButton
			// 
			this.settingsButton.Caption = GarbeVik.Properties.Resources.Settings;
			this.settingsButton.Id = "adxRibbonButton_fcf8095d9eb44fda95b8a9c7aca268ae";
			this.settingsButton.Image = 2;
			this.settingsButton.ImageList = this.ribbonIcons;
			this.settingsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.settingsButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			this.settingsButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
			this.settingsButton.OnClick += this.SettingsButton_OnClick;
			// 
			// mailActionsRibbonTab
			// 
			this.mailActionsRibbonTab.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.mailActionsRibbonTab.Controls.Add(this.mailActionsButtonGroup);
			this.mailActionsRibbonTab.Id = "adxRibbonTab_4793eb751bf54b84a58051a89eed3875";
			this.mailActionsRibbonTab.IdMso = "TabNewMailMessage";
			this.mailActionsRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1 << 1)));
			// 
			// mailActionsButtonGroup
			// 
			this.mailActionsButtonGroup.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.mailActionsButtonGroup.Controls.Add(this.sendProtectedButton);
			this.mailActionsButtonGroup.Controls.Add(this.sendLargeButton);
			this.mailActionsButtonGroup.Id = "adxRibbonGroup_d093013733884404be94eace6803cf44";
			this.mailActionsButtonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.mailActionsButtonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1 << 1)));
			// 
			// sendProtectedButton
			// 
			this.sendProtectedButton.Caption = GarbeVik.Properties.Resources.ProtectAttachments;
			this.sendProtectedButton.Id = "adxRibbonButton_250170df83bb4e1989c8b315e1915bef";
			this.sendProtectedButton.Image = 0;
			this.sendProtectedButton.ImageList = this.ribbonIcons;
			this.sendProtectedButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.sendProtectedButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1 << 1)));
			this.sendProtectedButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
			this.sendProtectedButton.OnClick += this.SendProtectedButton_OnClick;
			// 
			// sendLargeButton
			// 
			this.sendLargeButton.Caption = GarbeVik.Properties.Resources.AttachLargeFiles;
			this.sendLargeButton.Id = "adxRibbonButton_15154111970c42d2b85c03f790610970";
			this.sendLargeButton.Image = 1;
			this.sendLargeButton.ImageList = this.ribbonIcons;
			this.sendLargeButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.sendLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1 << 1)));
			this.sendLargeButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
			this.sendLargeButton.OnClick += this.SendLargeButton_OnClick;
			// 
			// inlineMailActionsRibbonTab
			// 
			this.inlineMailActionsRibbonTab.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.inlineMailActionsRibbonTab.Context = "Outlook.TabComposeTools";
			this.inlineMailActionsRibbonTab.Controls.Add(this.inlineMailActionsButtonGroup);
			this.inlineMailActionsRibbonTab.Id = "adxRibbonTab_4793eb751bf54c84a58051a89eed3878";
			this.inlineMailActionsRibbonTab.IdMso = "TabMessage";
			this.inlineMailActionsRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			// 
			// inlineMailActionsButtonGroup
			// 
			this.inlineMailActionsButtonGroup.Caption = GarbeVik.Properties.Resources.CompanyName;
			this.inlineMailActionsButtonGroup.Controls.Add(this.inlineSendProtectedButton);
			this.inlineMailActionsButtonGroup.Controls.Add(this.inlineSendLargeButton);
			this.inlineMailActionsButtonGroup.Id = "adxRibbonGroup_d093013733884404be94eace6803c244";
			this.inlineMailActionsButtonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.inlineMailActionsButtonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			// 
			// inlineSendProtectedButton
			// 
			this.inlineSendProtectedButton.Caption = GarbeVik.Properties.Resources.ProtectAttachments;
			this.inlineSendProtectedButton.Id = "adxRibbonButton_250170df83bb4e1989c8b315e19154ef";
			this.inlineSendProtectedButton.Image = 0;
			this.inlineSendProtectedButton.ImageList = this.ribbonIcons;
			this.inlineSendProtectedButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.inlineSendProtectedButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			this.inlineSendProtectedButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
			this.inlineSendProtectedButton.OnClick += this.SendProtectedButton_OnClick;
			// 
			// inlineSendLargeButton
			// 
			this.inlineSendLargeButton.Caption = GarbeVik.Properties.Resources.AttachLargeFiles;
			this.inlineSendLargeButton.Id = "adxRibbonButton_15154111970c42d2b85c03f790612970";
			this.inlineSendLargeButton.Image = 1;
			this.inlineSendLargeButton.ImageList = this.ribbonIcons;
			this.inlineSendLargeButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.inlineSendLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)((1L << 24)));
			this.inlineSendLargeButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
			this.inlineSendLargeButton.OnClick += this.SendLargeButton_OnClick;
			// 
			// ribbonIcons
			// 
			this.ribbonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ribbonIcons.ImageStream")));
			this.ribbonIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ribbonIcons.Images.SetKeyName(0, "protected_attachments_icon.ico");
			this.ribbonIcons.Images.SetKeyName(1, "send_large_files_icon.ico");
			this.ribbonIcons.Images.SetKeyName(2, "settings.ico");
			// 
			// AddinModule
			// 
			this.AddinName = GarbeVik.Properties.AddInInfo.addinName + " " + GarbeVik.Properties.AddInInfo.addinVersion;
			this.PageTitle = "DalmeDex Addin Settings";
			this.PageType = "GarbeVik.Forms.SettingPanel.WDAddInPropertyPage";
			this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
		}

		public System.IObservable<System.Reactive.Unit> AttachLargeFiles() {
			return from wrapper in (
					from mailItem in (
						from inspector in uContainer.Resolve<System.Reactive.Subjects.Subject<Microsoft.Office.Interop.Outlook.Inspector>>("AttachLargeFiles")
						select inspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem)
						where mailItem != null
						select new {formLargeFileChooser=uContainer.Resolve<Forms.LargeFileChooser.ILargeFileChooser>(), mailItem = mailItem}
						)
						where wrapper.formLargeFileChooser.ShowDialog() == System.Windows.Forms.DialogResult.OK
				select AttachFilesToMail(wrapper.formLargeFileChooser, wrapper.mailItem);
		}

		private System.Reactive.Unit AttachFilesToMail(Forms.LargeFileChooser.ILargeFileChooser formLargeFileChooser, Microsoft.Office.Interop.Outlook.MailItem mailItem)
		{
			Logger.Log.Info("Files chosen");
			var attachments = mailItem.Attachments;
			var filetype = uContainer.Resolve<Policies.IFileTypeManager>();
			foreach (string file in formLargeFileChooser.FileNames) {
				var norMalAttachment = false;
				Logger.Log.Debug("Attaching {0}", file);
				try {
					if (filetype.ShouldProtect(file)) {	 // check if file is to be protected
						attachments.Add(file, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue); // attempt normal attachment
						Logger.Log.Info("Large attachment {0} was small enough to attach normally", file);
						norMalAttachment = true;
					}
				} catch (System.Runtime.InteropServices.COMException e) {
					Logger.Log.Debug("Attachment could not be attached normally: {0}", e.Message);
				}
				if (!norMalAttachment) {
					var tempFactory = uContainer.Resolve<Utils.ITemporaryFileFactory>();
					var wdLink = tempFactory.Create(System.IO.Path.GetFileName(file) + filetype.LargeFileExtension, file + Environment.NewLine); // Attach a temporary link file
					Logger.Log.Debug("Created link file {0}", wdLink);
					attachments.Add(wdLink, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
					Logger.Log.Info("Attached link file {0} pointing at {1}", wdLink, file);
				}
			}
			return System.Reactive.Unit.Default;
		}

		public System.IObservable<System.Reactive.Unit> StoreRightClickCoordinates() {
			var explorerEvent = uContainer.Resolve<Events.IExplorerEvent>();
			var fromExplorer = from explorer in explorerEvent.Listen() 
							   from res in uContainer.Resolve<Actions.IExtractDocument>().Extract(explorer)
							   select res;
			var inspectorEvent = uContainer.Resolve<Events.IInspectorEvent>();
			var fromInspector = from inspector in inspectorEvent.Listen()
								from res in uContainer.Resolve<Actions.IExtractDocument>().Extract(inspector)
								select res;

			var observableDocuments = Observable.Merge(fromExplorer, fromInspector).Where(document => document != null);
			var app = from application in observableDocuments.Select(document => document.Application).Take(1)
				from selection in uContainer.Resolve<Events.IWordSelectionEvent>().ListenOn(application)
				select selection;

			return from selection in app.AsObservable()
				select MapCoordinates(selection);
		}

		private Unit MapCoordinates(Microsoft.Office.Interop.Word.Selection selection)
		{
			lastRightClick = selection;
			return Unit.Default;
		}

		private Microsoft.Office.Interop.Word.Selection lastRightClick;
		
		private ADXRibbonTab mainRibbonTab;
		private ADXRibbonGroup settingsRibbonGroup;
		private ADXRibbonButton settingsButton;
		private ADXRibbonTab mailActionsRibbonTab;
		private ADXRibbonGroup mailActionsButtonGroup;
		private ADXRibbonButton sendLargeButton;
		private ADXRibbonButton sendProtectedButton;

		private ADXRibbonTab inlineMailActionsRibbonTab;
		private ADXRibbonGroup inlineMailActionsButtonGroup;
		private ADXRibbonButton inlineSendLargeButton;
		private ADXRibbonButton inlineSendProtectedButton;
        private System.Windows.Forms.ImageList ribbonIcons;

		public void HandleContextMenu(IRibbonControl control) {
		}

		public bool ContextMenuVisible(IRibbonControl control) {
			return lastRightClick != null && lastRightClick.Hyperlinks.Count != 0;
		}

		private String UpdateCustomUI(String xml) {
			System.Xml.Linq.XNamespace customUINamespace = (System.Xml.Linq.XNamespace) "http://schemas.microsoft.com/office/2009/07/customui";

			System.Xml.Linq.XElement doc;
			if (xml == null || xml.Trim().Length == 0) {
				doc = System.Xml.Linq.XElement.Parse("<customUI xmlns=\"" + customUINamespace + "\" onLoad=\"ribbonLoaded_Callback\"></customUI>");
			} else {
				xml = xml.Replace("http://schemas.microsoft.com/office/2006/01/customui",
					customUINamespace.NamespaceName);
				doc = System.Xml.Linq.XElement.Parse(xml.TrimEnd(new[] {'\x0000'}));
			}

			System.Xml.Linq.XElement contextMenus = doc.Element(customUINamespace + "contextMenus");
			if (contextMenus == null) {
				contextMenus = new System.Xml.Linq.XElement(customUINamespace + "contextMenus");
				doc.Add(contextMenus);
			}
			string[] menuTypes = {"ContextMenuHyperlink", "ContextMenuReadOnlyMailHyperlink"};

			foreach (var key in menuTypes) {
				var buttonXml =
					new System.Xml.Linq.XElement(
						customUINamespace + "button",
						new System.Xml.Linq.XAttribute("id", "b" + key),
						new System.Xml.Linq.XAttribute("label", "LordeRen Entry"),
						new System.Xml.Linq.XAttribute("onAction", "HandleContextMenu"),
						new System.Xml.Linq.XAttribute("getVisible", "ContextMenuVisible")
				);
				var contextMenuXml = contextMenus.Elements(customUINamespace + "contextMenu")
					.Where(el => (string) el.Attribute("idMso") == key);
				if (contextMenuXml.Count() > 0) {
					contextMenuXml.First().Add(buttonXml);
				} else {
					var menuXml = new System.Xml.Linq.XElement(
						customUINamespace + "contextMenu",
						new System.Xml.Linq.XAttribute("idMso", key));
					menuXml.Add(buttonXml);
					contextMenus.Add(menuXml);
				}
			}

			return doc.ToString();
		}
		/// <summary>
		/// Shows a splashscreen on the first run of the addin.
		/// </summary>
		public System.IObservable<System.Reactive.Unit> RegisterSplashscreen() {
			var settingsController = uContainer.Resolve<Settings.ISettingsController>();
			if (settingsController.HasSeenSplashscreen) {
				return System.Reactive.Linq.Observable.Empty<System.Reactive.Unit>();
			}
			var explorerEvents = (from explorer in uContainer.Resolve<Events.IExplorerEvent>().Listen()
								select System.Reactive.Unit.Default);
			var inspectorEvents = (from inspector in uContainer.Resolve<Events.IInspectorEvent>().Listen()
								select System.Reactive.Unit.Default);
			return (from u in Observable.Merge(explorerEvents, inspectorEvents).Take(1)
					from activeWindow in
							Observable.Interval(System.TimeSpan.FromMilliseconds(500), uContainer.Resolve<IScheduler>("NewThreadScheduler")).StartWith(0)
							.Select((t) => uContainer.Resolve<Microsoft.Office.Interop.Outlook._Application>().ActiveWindow() as AddinExpress.MSO.IOLEWindow)
							.Where(window => window != null).Take(1)
					select activeWindow)
				.ObserveOn(uContainer.Resolve<IScheduler>("MainThreadScheduler"))
				.Select((activeWindow) => showSplashscreen(activeWindow))
				.ObserveOn(Scheduler.Immediate);
		}

		Unit showSplashscreen(AddinExpress.MSO.IOLEWindow activeWindow) {
			var splashscreenWindow = uContainer.Resolve<Forms.Splashscreen.ISplashscreenWindow>(
					new DependencyOverride<Models.IOutlookWindow>(new Models.OutlookWindow(activeWindow)));
			splashscreenWindow.ShowSplashscreen();

			return Unit.Default;
		}
		/// <summary>
		/// Send local attachments on outgoing mails as wdLinks
		/// </summary>
		public System.IObservable<System.Reactive.Unit> SendLocalAttachmentsAsWDLinks() {
			var outlookExplorer = uContainer.Resolve<Events.IExplorerEvent>();
			var explorerCompose = uContainer.Resolve<Events.IExplorerComposeEvent>();
			var fromExplorer = from explorer in outlookExplorer.Listen()
								from mailEvent in explorerCompose.ListenOn(explorer)
								select mailEvent;

			var eventEvent = uContainer.Resolve<Events.IInspectorEvent>();
			var composeEvent = uContainer.Resolve<Events.IInspectorComposeEvent>();
			var fromInspector = from inspector in eventEvent.Listen()
								select composeEvent.ListenOn(inspector);
			var mainThreadScheduler = uContainer.Resolve<IScheduler>("MainThreadScheduler");

			// Connect the observable so it doesn't re-run for each Subscriber.
			var observableMailEvents = Observable.Merge(fromExplorer, fromInspector)
				.SelectMany(mailEventStream => {
					var mailSendEvent = uContainer.Resolve<Events.IMailSendEvent>();
					var promptEvent = uContainer.Resolve<Events.ISendProtectedPromptEvent>();
					return from mailEvent in mailSendEvent.ListenOn(mailEventStream)
						from uiMail in promptEvent.Prompt(mailEvent)
						select uiMail;
				})
				.Publish()
				.RefCount();
			// if the message is not to be protected we want to directly send it bypassing secure-send
			var unprotectedCloseCompose = uContainer.Resolve<Actions.ICloseCompose>();
			var unprotectedMoveToOutbox = uContainer.Resolve<Actions.IMoveToOutbox>();
			var sendMail = uContainer.Resolve<Actions.ISendMail>();
			var unprotectedMail = observableMailEvents
				.Where(mailEvent => !mailEvent.ShouldProtect)
				.Do(mailEvent => MailItemProperties.SetWDProtect(mailEvent.MailItem, false))
				.ObserveOn(Scheduler.Immediate)
				.Select(mailEvent => unprotectedCloseCompose.Close(mailEvent))
				.Select(rdoMail => unprotectedMoveToOutbox.Move(rdoMail))
				.Delay(TimeSpan.FromMilliseconds(100), mainThreadScheduler) // delay to ensure Outlook has the correct state for the current mail
				.Select(rdoMail => sendMail.Send(rdoMail));
			// messages to be protected are sent via the normal secure send flow
			var securedCloseCompose = uContainer.Resolve<Actions.ICloseCompose>();
			var securedMoveToOutbox = uContainer.Resolve<Actions.IMoveToOutbox>();
			var sendSecuredEmail = uContainer.Resolve<Actions.ISendSecuredEmail>();
			var securedMail = observableMailEvents
				.Where(mailEvent => mailEvent.ShouldProtect)
				.Do(mailEvent => MailItemProperties.SetWDProtect(mailEvent.MailItem, true))
				.Where(mailEvent => uContainer.Resolve<Api.IDalmeDexApi>().IsAuthenticated())
				.ObserveOn(Scheduler.Immediate)
				.Select(mailEvent => securedCloseCompose.Close(mailEvent))
				.Select(rdo => securedMoveToOutbox.Move(rdo))
				.SelectMany(rdo2 => sendSecuredEmail.Process(rdo2));

			return Observable.Merge(unprotectedMail, securedMail);
		}


		public System.IObservable<System.Reactive.Unit> DownloadIncomingMailWDLinks() {
			var newMailEvent = uContainer.Resolve<Events.IMailReceivedEvent>();
			return from mailItemStream in newMailEvent.Listen()
				from wdLinksDownloaded in uContainer.Resolve<Actions.IScanMailForLinks>().Scan(mailItemStream)
				select wdLinksDownloaded;
		}
	}
}
