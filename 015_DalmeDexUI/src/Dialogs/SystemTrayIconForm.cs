using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Properties;
using SQLiteDal;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// The engine's main form: never seen itself (no taskbar button, minimized, transparent), it
    /// owns the tray icon, its menu and its balloons. The engine and the sync parts call it from
    /// their own threads (ISystemTrayIconForm); every call is carried over to the form's thread.
    /// </summary>
    public class SystemTrayIconForm : Form, ISystemTrayIconForm
    {
        private const int BALLOON_MS = 7000;

        private static SystemTrayIconForm s_Instance;
        private static bool s_Valid;

        private readonly bool m_IsFirstTime;
        private readonly bool m_IsUpgrade;
        private readonly bool m_IsSilent;
        private readonly NotifyIcon m_NotifyIcon = new NotifyIcon();
        private readonly ContextMenuStrip m_Menu = new ContextMenuStrip();
        private readonly ToolStripSeparator m_AccountsSeparator = new ToolStripSeparator();
        private readonly ToolStripMenuItem m_SignInItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_PreferencesItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_PauseResumeItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_OpenSyncFolderItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_SyncStatusItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_AdvancedItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_GenerateLogsItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_LogLevelItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_RMSSignOutItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_ContactSupportItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_UpgradeItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem m_ExitItem = new ToolStripMenuItem();
        private readonly List<ToolStripItem> m_AccountItems = new List<ToolStripItem>();
        private readonly System.Windows.Forms.Timer m_SilentSignInTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// What a click on the balloon now shown does (null: nothing).
        /// </summary>
        private Action m_BalloonClickAction;
        private int m_DownloadingFiles;
        private int m_UploadingFiles;
        private bool m_HasErrors;
        private bool m_DisableStatus;
        private string m_UpgradeSetupFile;
        private string m_UpgradeSetupTempPath;
        private string m_UpgradeSetupParams;

        public static SystemTrayIconForm Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// The engine has started its services: the menu's actions are offered from now on.
        /// </summary>
        public static void SetValid()
        {
            s_Valid = true;
            if (s_Instance != null)
            {
                s_Instance.RunOnFormThread(() => s_Instance.UpdateMenuState());
            }
        }

        public static void UnexpectedErrorPopup()
        {
            WDMessageBox.Show(Resources.UnexpectedErrorText, Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
        }

        public SystemTrayIconForm(bool isFirstTime, bool isUpgrade, bool isSilent)
        {
            m_IsFirstTime = isFirstTime;
            m_IsUpgrade = isUpgrade;
            m_IsSilent = isSilent;
            s_Instance = this;

            Text = Resources.SyncProductName;
            Icon = Resources.ConfCombined;
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            Opacity = 0;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Size = new Size(1, 1);

            BuildMenu();

            m_NotifyIcon.Icon = Resources.ConfCombined;
            m_NotifyIcon.Text = Resources.SyncProductName;
            m_NotifyIcon.ContextMenuStrip = m_Menu;
            m_NotifyIcon.BalloonTipClicked += NotifyIcon_BalloonTipClicked;
            m_NotifyIcon.DoubleClick += (s, e) => ShowPreferences(PreferencesDialog.PreferenceTabs.Workspaces);
            m_NotifyIcon.Visible = true;

            m_SilentSignInTimer.Tick += SilentSignInTimer_Tick;

            // The handle is made here, on the thread that will run the form, so calls from other
            // threads are carried over to it even before Application.Run shows the form.
            CreateHandle();
        }

        #region Menu

        private void BuildMenu()
        {
            m_Menu.Renderer = new AccountRenderer();
            SetItem(m_SignInItem, "signInToolStripMenuItem", Resources.MenuSignInText, (s, e) => SignInHelper.StartLogIn(true, false, false, false, Sessions.Instance.CountAllOpenSessions() > 0));
            SetItem(m_PreferencesItem, "preferencesToolStripMenuItem", Resources.MenuPreferencesText, (s, e) => ShowPreferences(PreferencesDialog.PreferenceTabs.Workspaces));
            SetItem(m_PauseResumeItem, "pauseResumeToolStripMenuItem", Resources.MenuPauseSyncText, PauseResume_Click);
            SetItem(m_OpenSyncFolderItem, "openSyncFolderToolStripMenuItem", Resources.MenuOpenSyncFolderText, (s, e) => WithLauncher(l => l.OpenSyncFolder()));
            SetItem(m_SyncStatusItem, "syncStatusToolStripMenuItem", Resources.MenuSyncStatusText, (s, e) => WithLauncher(l => l.StartSyncStateWindow()));
            SetItem(m_GenerateLogsItem, "generateLogsToolStripMenuItem", Resources.MenuGenerateLogsText, GenerateLogs_Click);
            SetItem(m_LogLevelItem, "logLevelToolStripMenuItem", Resources.MenuLogLevelText, (s, e) => AdvancedMenuLogLevel.ShowForm());
            SetItem(m_RMSSignOutItem, "rmsSignOutToolStripMenuItem", Resources.MenuRMSSignOutText, (s, e) => new RMSSignOutDialog().Show());
            SetItem(m_AdvancedItem, "advancedToolStripMenuItem", Resources.MenuAdvancedText, null);
            m_AdvancedItem.DropDownItems.AddRange(new ToolStripItem[] { m_GenerateLogsItem, m_LogLevelItem, m_RMSSignOutItem });
            SetItem(m_ContactSupportItem, "contactSupportToolStripMenuItem", Resources.MenuContactSupportText, contactSupportToolStripMenuItem_Click);
            SetItem(m_UpgradeItem, "upgradeToolStripMenuItem", Resources.MenuUpgradeText, (s, e) => RunUpgrade());
            m_UpgradeItem.Visible = false;
            SetItem(m_ExitItem, "exitToolStripMenuItem", Resources.MenuExitText, Exit_Click);

            m_Menu.Items.AddRange(new ToolStripItem[]
            {
                m_AccountsSeparator,
                m_SignInItem,
                m_PreferencesItem,
                new ToolStripSeparator(),
                m_PauseResumeItem,
                m_OpenSyncFolderItem,
                m_SyncStatusItem,
                new ToolStripSeparator(),
                m_AdvancedItem,
                m_ContactSupportItem,
                m_UpgradeItem,
                new ToolStripSeparator(),
                m_ExitItem
            });
            // The accounts are read from the database when the menu opens, and not before
            // SetValid: until then the engine may still be creating the database.
            m_Menu.Opening += (s, e) => UpdateMenuState();
            m_PreferencesItem.Enabled = false;
            m_PauseResumeItem.Enabled = false;
            m_OpenSyncFolderItem.Enabled = false;
            m_SyncStatusItem.Enabled = false;
        }

        private static void SetItem(ToolStripMenuItem item, string name, string text, EventHandler click)
        {
            item.Name = name;
            item.Text = text;
            if (click != null)
            {
                item.Click += click;
            }
        }

        /// <summary>
        /// The menu as it stands: the accounts on top, sync actions only with a sync launcher,
        /// pause or resume after the launcher's state.
        /// </summary>
        private void UpdateMenuState()
        {
            if (s_Valid)
            {
                RebuildAccounts();
            }
            IDownloadLauncherEx launcher = Sessions.Instance.DownloadLauncher;
            bool syncAvailable = s_Valid && launcher != null && !m_DisableStatus;
            m_PauseResumeItem.Enabled = syncAvailable;
            m_OpenSyncFolderItem.Enabled = syncAvailable;
            m_SyncStatusItem.Enabled = syncAvailable;
            m_PauseResumeItem.Text = launcher != null && launcher.IsPaused() ? Resources.MenuResumeSyncText : Resources.MenuPauseSyncText;
            m_PreferencesItem.Enabled = s_Valid;
        }

        private void RebuildAccounts()
        {
            foreach (ToolStripItem item in m_AccountItems)
            {
                m_Menu.Items.Remove(item);
                item.Dispose();
            }
            m_AccountItems.Clear();

            DataTable accounts;
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    accounts = dal.Registrations.GetRegisteredUsersInfo(DAL.Verification.All, (int)UserType.User);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to read the accounts for the tray menu", ex);
                return;
            }

            int index = 0;
            foreach (DataRow row in accounts.Rows)
            {
                var pair = new ServerEmailPair(row["SERVER"] as string, row["email"] as string);
                var item = new ToolStripMenuItem { Tag = pair, Name = "account_" + pair.Email, AutoSize = false, Height = 34, Width = 260 };
                item.Click += (s, e) => ShowPreferences(PreferencesDialog.PreferenceTabs.MyAccount);
                m_Menu.Items.Insert(index++, item);
                m_AccountItems.Add(item);
            }
            m_AccountsSeparator.Visible = m_AccountItems.Count > 0;
        }

        private void WithLauncher(Action<IDownloadLauncherEx> action)
        {
            IDownloadLauncherEx launcher = Sessions.Instance.DownloadLauncher;
            if (launcher == null)
            {
                return;
            }
            try
            {
                action(launcher);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Tray action failed", ex);
            }
        }

        private void PauseResume_Click(object sender, EventArgs e)
        {
            WithLauncher(l =>
            {
                if (l.IsPaused())
                {
                    l.ResumeSync();
                }
                else
                {
                    l.PauseSync();
                }
            });
            UpdateMenuState();
        }

        private void GenerateLogs_Click(object sender, EventArgs e)
        {
            var dialog = new GenerateLogDialog();
            dialog.OnEnableGenerateLogsMenuItem += (s, args) => RunOnFormThread(() => m_GenerateLogsItem.Enabled = true);
            m_GenerateLogsItem.Enabled = false;
            dialog.Show();
        }

        /// <summary>
        /// Support needs the logs: this opens the generate-logs dialog (also from the errors list).
        /// </summary>
        public void contactSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOnFormThread(() =>
            {
                if (m_GenerateLogsItem.Enabled)
                {
                    GenerateLogs_Click(sender, e);
                }
            });
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            HideIcon();
            Application.Exit();
            // Not all of the engine's worker threads are background threads: once the message loop and
            // Main have ended, the process is ended.
            var killer = new Thread(() =>
            {
                Thread.Sleep(5000);
                Environment.Exit(0);
            });
            killer.IsBackground = true;
            killer.Start();
        }

        /// <summary>
        /// The preferences window runs its own message loop on its own thread (as SignInHelper
        /// opens it); an open one is brought forward on the asked tab.
        /// </summary>
        private void ShowPreferences(PreferencesDialog.PreferenceTabs tab, bool newWSMode = false, bool isFirstTime = false)
        {
            if (PreferencesDialog.Exists)
            {
                PreferencesDialog dialog = PreferencesDialog.Instance;
                MethodInvoker show = () =>
                {
                    dialog.SetRoomsParameters(newWSMode, isFirstTime);
                    dialog.ActiveTab = tab;
                    dialog.WindowState = FormWindowState.Normal;
                    dialog.Activate();
                };
                if (dialog.InvokeRequired)
                {
                    dialog.BeginInvoke(show);
                }
                else
                {
                    show();
                }
                return;
            }

            var thread = new Thread(() =>
            {
                try
                {
                    PreferencesDialog dialog = PreferencesDialog.Instance;
                    dialog.SetRoomsParameters(newWSMode, isFirstTime);
                    dialog.ActiveTab = tab;
                    Application.Run(dialog);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to show the preferences", ex);
                }
            });
            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        #endregion

        #region Balloons

        private void ShowBalloon(string title, string text, ToolTipIcon icon, int timeoutMs, Action clickAction)
        {
            RunOnFormThread(() =>
            {
                m_BalloonClickAction = clickAction;
                if (m_NotifyIcon.Visible)
                {
                    m_NotifyIcon.ShowBalloonTip(timeoutMs, title, text, icon);
                }
            });
        }

        private void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            Action action = m_BalloonClickAction;
            m_BalloonClickAction = null;
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// duration is in seconds (callers pass 7).
        /// </summary>
        public void DisplayBalloon(string message, int duration)
        {
            ShowBalloon(Resources.SyncProductName, message, ToolTipIcon.Info, duration * 1000, null);
        }

        public void DisplayPDFBalloon(string filePath, string issuedTo, int duration)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonPDFText, System.IO.Path.GetFileName(filePath), issuedTo), ToolTipIcon.Info, duration * 1000, null);
        }

        public void DisplayFileCopiedBalloon(string workspaceName)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonFileCopiedText, workspaceName), ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void DisplayFileSyncedBalloon(string workspaceName)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonFileSyncedText, workspaceName), ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void DisplayNewWSCopiedBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonNewWSCopiedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void DisplayNewWSCreatedBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonNewWSCreatedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void DisplayNewWSPartialCopiedBalloon(int dirs, int files)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonNewWSPartialCopiedText, files, dirs), ToolTipIcon.Warning, BALLOON_MS, null);
        }

        public void DisplayCopyLinkBalloon(string filename, string link)
        {
            RunOnFormThread(() =>
            {
                try
                {
                    Clipboard.SetText(link);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to copy the link", ex);
                }
            });
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonLinkCopiedText, filename), ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void PopSoftwareUpgradedBaloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonSoftwareUpgradedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void PopWorkspacesBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonWorkspacesSyncingText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void PopNewWorkspacesBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonNewWorkspacesText, ToolTipIcon.Info, BALLOON_MS,
                () => { if (Sessions.Instance.DownloadManager != null) Sessions.Instance.DownloadManager.OpenNewAvailableWSScreen(); });
        }

        public void PopErrorBalloonIfRequired()
        {
            if (m_HasErrors)
            {
                ShowBalloon(Resources.SyncProductName, Resources.BalloonSyncErrorsText, ToolTipIcon.Error, BALLOON_MS,
                    () => WithLauncher(l => l.StartSyncStateWindow()));
            }
        }

        public void ShowConnectionLostBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonConnectionLostText, ToolTipIcon.Warning, BALLOON_MS, null);
        }

        public void ShowConnectionEstablishedBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonConnectionEstablishedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void ShowOAuthSuccessMessage(string email)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonSignedInText, email), ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void InitialSyncStarted()
        {
            SetToolTip(Resources.ToolTipInitialSyncText);
            ShowBalloon(Resources.SyncProductName, Resources.BalloonInitialSyncStartedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void InitialSyncFinished()
        {
            SetToolTip(Resources.SyncProductName);
            ShowBalloon(Resources.SyncProductName, Resources.BalloonInitialSyncFinishedText, ToolTipIcon.Info, BALLOON_MS, null);
        }

        public void DisplayWSLocalDeleteMessage(string workspaceName)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonWSLocalDeleteText, workspaceName), ToolTipIcon.Info, BALLOON_MS,
                () => ShowPreferences(PreferencesDialog.PreferenceTabs.Workspaces));
        }

        public void LostSyncSession(string email, string server, string deviceId)
        {
            ShowBalloon(Resources.SyncProductName, string.Format(Resources.BalloonSessionLostText, email), ToolTipIcon.Warning, BALLOON_MS,
                () => SignInHelper.StartLogIn(email, server));
        }

        /// <summary>
        /// A silent start signs in only when the user clicks: the balloon asks for it again every
        /// Settings.SilentSignInBalloonTimerInterval ms until a session is open.
        /// </summary>
        public void SilentSignin()
        {
            RunOnFormThread(() =>
            {
                ShowSilentSignInBalloon();
                int interval = Settings.Default.SilentSignInBalloonTimerInterval;
                if (interval > 0)
                {
                    m_SilentSignInTimer.Interval = interval;
                    m_SilentSignInTimer.Start();
                }
            });
        }

        private void ShowSilentSignInBalloon()
        {
            ShowBalloon(Resources.SyncProductName, Resources.BalloonSilentSignInText, ToolTipIcon.Info, BALLOON_MS,
                () =>
                {
                    m_SilentSignInTimer.Stop();
                    SignInHelper.StartLogIn(true, false, true, false, false);
                });
        }

        private void SilentSignInTimer_Tick(object sender, EventArgs e)
        {
            if (Sessions.Instance.CountAllOpenSessions() > 0)
            {
                m_SilentSignInTimer.Stop();
                return;
            }
            ShowSilentSignInBalloon();
        }

        #endregion

        #region State

        public bool DisableSyncedWSs
        {
            get { return m_DisableStatus; }
        }

        public void SetDisableStatus(bool p)
        {
            m_DisableStatus = p;
            RunOnFormThread(UpdateMenuState);
        }

        public void SetToolTip(string message)
        {
            RunOnFormThread(() =>
            {
                // The tray's tooltip holds at most 63 characters.
                m_NotifyIcon.Text = message.Length > 63 ? message.Substring(0, 63) : message;
            });
        }

        /// <summary>
        /// count +1 when a file is queued, -1 when one is done; finished resets the count.
        /// </summary>
        public void SetDownloadingFiles(int count, bool finished)
        {
            m_DownloadingFiles = finished ? 0 : Math.Max(0, m_DownloadingFiles + count);
            UpdateTransferToolTip();
        }

        public void SetUploadingFiles(int count, bool finished)
        {
            m_UploadingFiles = finished ? 0 : Math.Max(0, m_UploadingFiles + count);
            UpdateTransferToolTip();
        }

        public void RemoveUploadingFile(int count)
        {
            m_UploadingFiles = Math.Max(0, m_UploadingFiles - count);
            UpdateTransferToolTip();
        }

        private void UpdateTransferToolTip()
        {
            if (m_DownloadingFiles == 0 && m_UploadingFiles == 0)
            {
                SetToolTip(m_HasErrors ? Resources.ToolTipSyncErrorsText : Resources.SyncProductName);
            }
            else
            {
                SetToolTip(string.Format(Resources.ToolTipTransfersText, m_DownloadingFiles, m_UploadingFiles));
            }
        }

        public void DisableSignIn()
        {
            RunOnFormThread(() => m_SignInItem.Enabled = false);
        }

        public void EnableSignIn()
        {
            RunOnFormThread(() => m_SignInItem.Enabled = true);
        }

        public void HideIcon()
        {
            RunOnFormThread(() => m_NotifyIcon.Visible = false);
        }

        /// <summary>
        /// Follows the sync errors (012 calls this once its error handler is set).
        /// </summary>
        public void RegisterErrorEvents()
        {
            ISyncErrorHandler errors = Sessions.Instance.SyncErrorManager;
            if (errors == null)
            {
                return;
            }
            errors.ErrorRaisedEvent += (s, e) =>
            {
                m_HasErrors = true;
                UpdateTransferToolTip();
            };
            errors.NoErrorsEvent += (s, e) =>
            {
                m_HasErrors = false;
                UpdateTransferToolTip();
            };
        }

        public void UpdateNewAccounts()
        {
            RunOnFormThread(UpdateMenuState);
            PreferencesDialog.UpdateNewAccounts();
        }

        #endregion

        #region Dialogs

        public void ShowDBErrorMessage()
        {
            WDMessageBox.ShowAsync(Resources.DBErrorText, Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
        }

        public void WDShowError(string message, string header = null)
        {
            WDMessageBox.ShowAsync(message, header ?? Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
        }

        public int WDShowYesNoDialogue(string message, string header)
        {
            return (int)InvokeOnFormThread(() => WDMessageBox.Show(this, message, header, WDMBButton.YesNo, WDMBIcon.Question));
        }

        public int WDShowMessage(string message, string header)
        {
            return (int)InvokeOnFormThread(() => WDMessageBox.Show(this, message, header, WDMBButton.OK, WDMBIcon.Information));
        }

        public void ShowExchangeErrorMessageBox(string docName)
        {
            WDMessageBox.ShowAsync(string.Format(Resources.ExchangeSendErrorText, docName), Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
        }

        public void ShowUnsupportedTypeMessage()
        {
            WDMessageBox.ShowAsync(Resources.UnsupportedFileTypeText, Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
        }

        public void ShowWispExplanation()
        {
            WispExplanation.ShowAsync();
        }

        /// <summary>
        /// Opens the send dialog for the sync user; singleUnsupportedFile marks a file that only
        /// an administrator's policy lets through (012 passes FileSupportLevel.Admin).
        /// </summary>
        public void ShowSendFileDialog(string path, bool singleUnsupportedFile)
        {
            RunOnFormThread(() =>
            {
                try
                {
                    string sender = SyncUtils.Instance.GetActiveSyncUserEmail();
                    var dialog = new SendFileDialog(sender, path, singleUnsupportedFile);
                    dialog.Show();
                    dialog.Activate();
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to show the send file dialog", ex);
                }
            });
        }

        public void ShowRoomSelectForm(bool newWSMode, bool isFirstTime, bool isSwitch)
        {
            ShowPreferences(PreferencesDialog.PreferenceTabs.Workspaces, newWSMode, isFirstTime);
        }

        /// <summary>
        /// Waits for the user's choice; null when the dialog is closed without one.
        /// </summary>
        public string DisplaySubdomainSelection(List<string> subdomains)
        {
            return (string)InvokeOnFormThread(() =>
            {
                using (var dialog = new SubdomainSelectionDialog(subdomains))
                {
                    return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedSubdomain : null;
                }
            });
        }

        public void AskUserToUpgradeVersion(string balloonText, string setupFile, string setupTempPath, string setupsParams)
        {
            SetUpgradeParams(balloonText, setupFile, setupTempPath, setupsParams);
            RunOnFormThread(() =>
            {
                if (WDMessageBox.Show(this, balloonText, Resources.SyncProductName, WDMBButton.YesNo, WDMBIcon.Question) == DialogResult.Yes)
                {
                    RunUpgrade();
                }
            });
        }

        public void SetUpgradeParams(string balloonText, string setupFile, string setupTempPath, string setupsParams)
        {
            m_UpgradeSetupFile = setupFile;
            m_UpgradeSetupTempPath = setupTempPath;
            m_UpgradeSetupParams = setupsParams;
            RunOnFormThread(() => m_UpgradeItem.Visible = !string.IsNullOrEmpty(setupFile));
            ShowBalloon(Resources.SyncProductName, balloonText, ToolTipIcon.Info, BALLOON_MS, RunUpgrade);
        }

        /// <summary>
        /// Starts the downloaded setup with its parameters from its temporary folder.
        /// </summary>
        private void RunUpgrade()
        {
            if (string.IsNullOrEmpty(m_UpgradeSetupFile))
            {
                return;
            }
            try
            {
                var info = new ProcessStartInfo(m_UpgradeSetupFile, m_UpgradeSetupParams ?? string.Empty);
                if (!string.IsNullOrEmpty(m_UpgradeSetupTempPath))
                {
                    info.WorkingDirectory = m_UpgradeSetupTempPath;
                }
                Process.Start(info);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to start the upgrade", ex);
            }
        }

        #endregion

        #region Threads

        private void RunOnFormThread(Action action)
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Tray update failed", ex);
            }
        }

        private object InvokeOnFormThread(Func<object> func)
        {
            return InvokeRequired ? Invoke(func) : func();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_NotifyIcon.Visible = false;
                m_NotifyIcon.Dispose();
                m_SilentSignInTimer.Dispose();
                m_Menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
