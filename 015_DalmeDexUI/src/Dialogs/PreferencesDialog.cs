/*
 * Runs the settings window as one shared form with four tab headers, each tied to a panel for
 * workspaces (rooms), accounts, plugins or network settings. Instance creates the form lazily, and
 * FormClosing clears the static field so the next access builds a fresh one. On load, a background
 * worker checks the sync session. It then either asks the static DownloadManager to refresh the
 * room panel or shows a subdomain or disconnected message, and its completion subscribes to each
 * panel's change event. OK and Apply call Save on each panel in turn and stop at the first
 * failure, while static entry points reach the controls on the UI thread through InvokeIfRequired.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using SQLiteDal;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Controls;
using GarriRex;

namespace DalmeDex.UI.Dialogs
{
    public partial class PreferencesDialog : Form
    {
        /// <summary>
        /// Keys of m_TabHeaders. WorkspacesSelection shares the value of Workspaces, so both keys
        /// find the same header label.
        /// </summary>
        public enum PreferenceTabs
        {
            Workspaces,
            MyAccount,
            Plugins,
            ProxySettings,
            // The name 012's DownloadManager opens the tab by.
            WorkspacesSelection = Workspaces
        }

        /// <summary>
        /// Set lazily by Instance and reset to null in FormClosing; Exists reports whether it is
        /// set.
        /// </summary>
        private static PreferencesDialog m_Instance = null;
        /// <summary>
        /// Guards the second null check in Instance so two threads cannot both construct a form.
        /// </summary>
        private static object m_LockObject = new object();
        /// <summary>
        /// Filled in the constructor. Its enumeration order is the order ActiveTab searches and the
        /// order Apply and OK save the panels in.
        /// </summary>
        private Dictionary<PreferenceTabs, SettingTabLabel> m_TabHeaders;
        /// <summary>
        /// Keeps the last waiting state even when no form exists, so SetControls can apply it to a
        /// form created later.
        /// </summary>
        private static bool m_DisableRoomTabDisplay = false;
        /// <summary>
        /// Written from outside and read only by the room worker. While it is null the worker shows
        /// the disconnected error instead of refreshing rooms.
        /// </summary>
        public static IDownloadManager DownloadManager { private get; set; }

        /// <summary>
        /// The getter returns the first checked header in dictionary order, or Workspaces when none
        /// is checked. The setter indexes the map directly, so every defined enum value works but a
        /// cast from any other integer throws KeyNotFoundException.
        /// </summary>
        public PreferenceTabs ActiveTab
        {
            get
            {
                foreach( var tab in m_TabHeaders.Keys )
                {
                    if( m_TabHeaders[tab].Checked )
                    {
                        return tab;
                    }
                }

                return PreferenceTabs.Workspaces;
            }
            set
            {
                m_TabHeaders[value].Checked = true;
            }
        }

        /// <summary>
        /// Unlike Instance, reading this never creates the form.
        /// </summary>
        public static bool Exists
        {
            get { return m_Instance != null; }
        }

        /// <summary>
        /// Does nothing when no form exists. With no sync user it first runs the all-users worker,
        /// whose completion refreshes the display; otherwise it refreshes at once. RunWorkerAsync
        /// throws if that worker is already busy, and the inner catches log that case.
        /// </summary>
        public static void UpdateNewAccounts()
        {
            try
            {
                if(Exists)
                {
                    // if no account is signed in - update all users
                    if (!PreferencesDialog.Instance.accountsControl.HasSyncUser)
                    {
                        PreferencesDialog.InvokeIfRequired(() =>
                        {

                            try
                            {
                                PreferencesDialog.Instance.updateAllUsersWorker.RunWorkerAsync();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.ErrorException("Failed to update all users", ex);
                            }
                        });
                    }
                    else
                    {
                        PreferencesDialog.InvokeIfRequired(() =>
                        {
                            try
                            {
                                PreferencesDialog.Instance.UpdateNewACcountsDisplay();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.ErrorException("Failed to update accounts display", ex);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to update new accounts", ex);
            }
        }

        /// <summary>
        /// Reloads the accounts panel, leaves new-workspace mode and reruns the room worker. That
        /// worker's completion then calls SetEvents again.
        /// </summary>
        private void UpdateNewACcountsDisplay()
        {
            PreferencesDialog.Instance.accountsControl.Initialize();
            PreferencesDialog.Instance.roomSelectionControl.NewWSMode = false;
            PreferencesDialog.Instance.updateRoomDisplayWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread. Returning early while SingleAuthScreen.IsSigningIn still raises
        /// the completed handler, so the display refresh happens either way. The DAL is opened per
        /// run and disposed at the end.
        /// </summary>
        private void updateAllUsersWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (SingleAuthScreen.IsSigningIn) return;

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                Sessions.Instance.UpdateAllUsers(true, true, dal, false);
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, which is the UI thread here because
        /// UpdateNewAccounts starts it through InvokeIfRequired.
        /// </summary>
        private void updateAllUsersWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                UpdateNewACcountsDisplay();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to update accounts display", ex);
            }
        }

        /// <summary>
        /// The constructor calls CreateGraphics, which creates the window handle on the calling
        /// thread. The first access therefore fixes the thread that later Invoke calls marshal to.
        /// </summary>
        public static PreferencesDialog Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock(m_LockObject)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new PreferencesDialog();
                        }
                    }
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Dereferences m_Instance without a check, so callers must confirm the form exists first.
        /// </summary>
        private static void DisableRoomTabDisplayInner( bool disable )
        {
            try
            {
                m_Instance.roomSelectionControl.DisplayWaiting( disable );
            }
            catch( Exception ex )
            {
                Logger.Log.ErrorException( "Exception caught while trying to change room tab display", ex );
            }
        }

        /// <summary>
        /// The flag is stored before the form check so that a form built later still picks it up.
        /// The catch covers the form being disposed between the IsDisposed check and the Invoke.
        /// </summary>
        public static void DisableRoomTabDisplay(bool disable)
        {
            m_DisableRoomTabDisplay = disable;
            try
            {                
                if(m_Instance != null && !m_Instance.IsDisposed)
                {
                    InvokeIfRequired(() => DisableRoomTabDisplayInner(disable));                    
                }
            }
            catch(ObjectDisposedException ex)
            {
                Logger.Log.WarnException("Failed to set loading state since screen is disposed", ex);
            }
        }

        /// <summary>
        /// New rooms are appended only in new-workspace mode with a non-null list. They are
        /// appended, not replaced, so two calls passing 3 rooms each leave 6 in NewRooms.
        /// </summary>
        public void SetRoomsParameters( bool newWSMode, bool isFirstTime, List<IVDR> newRooms = null )
        {
            roomSelectionControl.NewWSMode = newWSMode;
            roomSelectionControl.FirstTimeSignIn = isFirstTime;
            if( newWSMode && newRooms != null )
            {
                roomSelectionControl.NewRooms.AddRange( newRooms );
            }
        }

        public void SetRoomsFirstTimeState()
        {
            roomSelectionControl.ShowFirstTimeState();
        }

        /// <summary>
        /// Private, so it is reached only through Instance.
        /// </summary>
        private PreferencesDialog()
        {
            InitializeComponent();

            using (Graphics gr = CreateGraphics())
            {
                // Replaces the 96x96 set in InitializeComponent with the screen's horizontal DPI
                // on both axes, for example 120x120 on a 120 DPI display.
                var scale = gr.DpiX;
                AutoScaleDimensions = new SizeF(scale,scale);
            }

            // Built before SetControls and before Load, so ActiveTab works right after
            // construction.
            m_TabHeaders = new Dictionary<PreferenceTabs, SettingTabLabel>()
            {
                { PreferenceTabs.MyAccount, labelMyAccounts },
                { PreferenceTabs.Plugins, labelPlugins },
                { PreferenceTabs.ProxySettings, labelNetworkSettings },
                { PreferenceTabs.Workspaces, labelWorkspaces }
            };

            // set strings from resource
            Icon = DalmeDex.UI.Properties.Resources.ConfCombined;
            Text = DalmeDex.UI.Properties.Resources.DalmeDexSettingsText;
            cancelButton.Text = DalmeDex.UI.Properties.Resources.ButtonCancelText;
            saveButton.Text = DalmeDex.UI.Properties.Resources.ButtonOkText;
            applyButton.Text = DalmeDex.UI.Properties.Resources.ButtonApplyText;

            SetControls();
        }

        public void SetAccountsParameters( bool isOauth, string email, string server )
        {
            accountsControl.Initialize();
        }

        /// <summary>
        /// Enables Apply if any panel already reports changes. Later changes only ever set Enabled
        /// to true, through OnChangesMadeEvent.
        /// </summary>
        private void SetEvents()
        {
            roomSelectionControl.ChangesMadeEvent += OnChangesMadeEvent;
            pluginsPreferencesControl.ChangesMadeEvent += OnChangesMadeEvent;
            accountsControl.ChangesMadeEvent += OnChangesMadeEvent;
            networkPreferencesControl.ChangesMadeEvent += OnChangesMadeEvent;

            applyButton.Enabled = roomSelectionControl.ChangesMade
                                    || pluginsPreferencesControl.ChangesMade
                                    || accountsControl.ChangesMade
                                    || networkPreferencesControl.ChangesMade;
        }

        /// <summary>
        /// Links each header to its images, tab name and panel. Every panel's CancelEvent closes
        /// the form.
        /// </summary>
        private void SetControls()
        {
            // setting workspaces tab
            labelWorkspaces.BackgroundImage = labelWorkspaces.DefaultImage = DalmeDex.UI.Properties.Resources.workspaces;
            labelWorkspaces.HoverImage = DalmeDex.UI.Properties.Resources.workspaces_over;
            labelWorkspaces.SelectedImage = DalmeDex.UI.Properties.Resources.workspaces_on;
            labelWorkspaces.UserControl = roomSelectionControl;
            labelWorkspaces.TabName = DalmeDex.UI.Properties.Resources.PreferenceTabHeaderWorkspace;

            roomSelectionControl.CancelEvent += OnControlCancel;
            // Applies a waiting state requested through DisableRoomTabDisplay before this form
            // existed.
            roomSelectionControl.DisplayWaiting( PreferencesDialog.m_DisableRoomTabDisplay );

            // setting plugins tab
            labelPlugins.BackgroundImage = labelPlugins.DefaultImage = DalmeDex.UI.Properties.Resources.settings;
            labelPlugins.HoverImage = DalmeDex.UI.Properties.Resources.settings_over;
            labelPlugins.SelectedImage = DalmeDex.UI.Properties.Resources.settings_on;
            labelPlugins.UserControl = pluginsPreferencesControl;
            labelPlugins.TabName   = DalmeDex.UI.Properties.Resources.PreferenceTabHeaderPlugins;
            pluginsPreferencesControl.CancelEvent += OnControlCancel;

            // setting accounts tab
            labelMyAccounts.BackgroundImage = labelMyAccounts.DefaultImage = DalmeDex.UI.Properties.Resources.accounts;
            labelMyAccounts.HoverImage = DalmeDex.UI.Properties.Resources.accounts_over;
            labelMyAccounts.SelectedImage = DalmeDex.UI.Properties.Resources.accounts_on;
            labelMyAccounts.UserControl = accountsControl;
            labelMyAccounts.TabName    = DalmeDex.UI.Properties.Resources.PreferenceTabHeaderMyAccount;
            accountsControl.CancelEvent += OnControlCancel;
            // Loads account data before the tab is first shown.
            accountsControl.Initialize();

            accountsControl.SyncAccountSignedOut += SyncAccountSignedOut;
            accountsControl.SyncAccountChanged += SyncAccountChanged;

            // setting proxy tab
            labelNetworkSettings.BackgroundImage = labelNetworkSettings.DefaultImage = DalmeDex.UI.Properties.Resources.proxy;
            labelNetworkSettings.HoverImage = DalmeDex.UI.Properties.Resources.proxy_over;
            labelNetworkSettings.SelectedImage = DalmeDex.UI.Properties.Resources.proxy_on;
            labelNetworkSettings.UserControl = networkPreferencesControl;
            labelNetworkSettings.TabName   = DalmeDex.UI.Properties.Resources.PreferenceTabHeaderNetwork;
            networkPreferencesControl.CancelEvent += OnControlCancel;
        }

        /// <summary>
        /// The IsBusy check avoids the InvalidOperationException that RunWorkerAsync throws while
        /// the worker is running.
        /// </summary>
        private void SyncAccountChanged()
        {
            roomSelectionControl.NewWSMode = false;
            if (!updateRoomDisplayWorker.IsBusy)
                updateRoomDisplayWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Only enables the button. It is disabled again only after a fully successful Apply.
        /// </summary>
        private void OnChangesMadeEvent(bool changesMade)
        {
            if( changesMade )
                applyButton.Enabled = true;
        }

        private void SyncAccountSignedOut()
        {
            roomSelectionControl.DisplayDisconnectedError( false );
        }

        private void OnControlCancel()
        {
            Close();
        }

        /// <summary>
        /// After this, Exists is false and the next Instance access builds a new form.
        /// </summary>
        private void PreferencesDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            m_Instance = null;
        }

        public void DisplayRoomLoadingError()
        {
            roomSelectionControl.ErrorLoadingRooms();
        }

        public void UpdateRoomDisplayWithNewRooms( List<IVDR> rooms )
        {
            roomSelectionControl.AddNewRooms( rooms );
        }

        public void InitializeRoomDisplay( IDownloadManager downloadManager, List<IVDR> rooms, bool enableSentItems, bool firstTime )
        {
            roomSelectionControl.InitializeFields( downloadManager, rooms, enableSentItems, firstTime );
        }

        /// <summary>
        /// All panels share the area starting at y=87. These calls raise the separator line and put
        /// the button panel at child index 0, the front of the z-order, above them.
        /// </summary>
        private void PreferencesDialog_Load( object sender, EventArgs e )
        {
            updateRoomDisplayWorker.RunWorkerAsync();
            pictureBox1.BringToFront();
            this.Controls.SetChildIndex( buttonPanel, 0 );
        }

        /// <summary>
        /// Runs on a worker thread, so any control call is marshalled through Invoke. The
        /// subdomain-selection check wins over every other case.
        /// </summary>
        private void updateRoomDisplayWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {            
            var session = Sessions.Instance.GetSyncUserSession();

            if (SubdomainSelectionDialog.IsSelectingDomain)
            {
                if (roomSelectionControl.InvokeRequired)
                {
                    roomSelectionControl.Invoke(new MethodInvoker(() =>
                        {                            
                            roomSelectionControl.DisplaySubDomainSelectionMessage();
                    }));
                    return;
                }                
                
                roomSelectionControl.DisplaySubDomainSelectionMessage();
                return;
            }

            // The room refresh is delegated only when a DownloadManager is set, the sync server is
            // connected and a sync session exists. Failing any of these shows the disconnected
            // error.
            if ( DownloadManager != null && Sessions.Instance.IsServerConnected( Sessions.Instance.SyncServer ) && session != null )
            {
                DownloadManager.UpdateRoomSelectionFormDisplay( roomSelectionControl.FirstTimeSignIn );
            }
            else
            {
                if (roomSelectionControl.InvokeRequired)
                {
                    roomSelectionControl.Invoke( new MethodInvoker( () =>
                    {
                        roomSelectionControl.DisplayDisconnectedError( SyncRoots.SyncInitialized() );
                    } ) );
                    return;
                }

                roomSelectionControl.DisplayDisconnectedError( SyncRoots.SyncInitialized() );
            }
        }

        /// <summary>
        /// Saves in dictionary order. When a panel fails, its tab is selected and later panels are
        /// not saved, while earlier ones stay saved. Apply then stays enabled.
        /// </summary>
        private void ApplyButton_Click( object sender, EventArgs e )
        {
            bool success = true;
            foreach( var tabLbl in m_TabHeaders.Values )
            {
                if( !tabLbl.UserControl.Save() )
                {
                    success = false;
                    tabLbl.Checked = true;
                    break;
                }
            }

            if (success)
            {
                applyButton.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same loop as Apply but closes the form only when every panel saved.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            bool success = true;
            foreach (var tabLbl in m_TabHeaders.Values)
            {
                if (!tabLbl.UserControl.Save())
                {
                    success = false;
                    tabLbl.Checked = true;
                    break;
                }
            }

            if (success)
            {
                Close();
            }
        }

        /// <summary>
        /// Runs after each room refresh, including the one started by Load, to wire up change
        /// tracking.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted( object sender, System.ComponentModel.RunWorkerCompletedEventArgs e )
        {
            SetEvents();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads m_Instance, so it throws NullReferenceException if the form was closed. Invoke is
        /// synchronous, so the caller waits until the action finishes on the UI thread.
        /// </summary>
        private static void InvokeIfRequired( Action function )
        {
            if( PreferencesDialog.m_Instance.InvokeRequired )
                PreferencesDialog.m_Instance.Invoke( function );
            else
                function();
        }
    }
}
