/*
 * Brings the engine up once per process through a singleton. RunServices opens the local database
 * and repairs or resets it, starts the log server and the WCF and download components, applies
 * proxy settings and talks to the server. It then signs the user in when needed, starts the
 * polling tasks and launches two background waiter threads. Install properties held by Sessions
 * may rewrite the app configuration file before the database is opened. Most steps catch and log
 * their own exceptions, so one failing step does not stop the rest, and an outer catch logs
 * anything else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using LeanManagedUtils;
using ManagedEngine.Logging;
using ManagedEngine.Tasks;
using Microsoft.Win32;
using SQLiteDal;
using GarriRex;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Registry;

namespace ManagedEngine.Logic
{
    /// <summary>
    /// Singleton holding the engine's startup sequence and the polling tasks it launches; the
    /// private constructor leaves Instance as the only way to reach it.
    /// </summary>
    public class ServiceModel
    {
        /// <summary>
        /// Created eagerly by the static initializer, so the LogServer is built when the type is
        /// first touched, not when RunServices runs.
        /// </summary>
        private static ServiceModel m_Instance = new ServiceModel();
        /// <summary>
        /// Built in the constructor but started only by RunLogServer, after the database has been
        /// prepared.
        /// </summary>
        private LogServer m_logServer;
        /// <summary>
        /// Tasks are only constructed here and none runs until RunTasks walks the list.
        /// StopMonitoringServicesTask and StopRegRepairTask find their entries in this list by
        /// type, so dropping one of those types turns the matching stop helper into a no-op.
        /// </summary>
        private List<PollingTask> m_Tasks = new List<PollingTask>
        {
            new RegRepairTask(),
            new DisableAdobeProtectedModeTask(),
            new LicenseManagementTask(),
            new SyncFoldersIconsUpdateTask(),
            new DisableBlackListPluginsTask(),
            new CheckUnVerifiedUsersTask(),
            new ExchangeUploadTask(),
            new CheckUsersKeysTask(),
            new CheckVersionUpdateTask(),
            new SyncCleanupTask(),
            new DailyReportTask(),
            new MonitoringServicesTask(),
            new TrackingReportTask(),
            new ManageManualUploadsTask()
        };

        /// <summary>
        /// Name of an auto-reset event that RunServices signals at the very end of a successful
        /// start; named events are visible to other processes by this name.
        /// </summary>
        private const string SD_STR_ENGINE_STARTED = "EngineStarted";
        
        /// <summary>
        /// Registry value that may hold an override server URL; GetLocalServerURLFromRegistry reads
        /// it and then blanks it.
        /// </summary>
        private const string HKEY_LANNETO_SERVER_VALUE = "ServerURL_Hidden";

        private const string OfficePluginRegistryKey = @"Software\DalmeDex\OfficePlugin";

        /// <summary>
        /// File name handed to Sessions.Instance.Init before any DAL in this class is opened on
        /// Sessions.Instance.DatabasePath.
        /// </summary>
        private const string DB_FILENAME = "usersdata.db";

        private ServiceModel()
        {
            m_logServer = new LogServer();
        }

        public static ServiceModel Instance
        {
            get { return m_Instance; }
        }
        /// <summary>
        /// isFirstTime can be switched on inside this method, by the init scripts or by a MAC
        /// mismatch, but never off; the final value is stored on Sessions and passed to sign-in.
        /// Order matters: config rewrites come before the database, the database before the WCF
        /// servers and log-in, and the tasks and the started event only after sign-in was tried. An
        /// exception outside the inner try blocks skips all later steps and is only logged.
        /// </summary>
        public void RunServices(bool isFirstTime, bool isUpgrade, bool isSilent)
        {
            TimeTamperingUtils.Instance.GetTimerTicksDiff();

            Logger.Log.Info("Engine Initialization started");

            try
            {
                // Must run before the DAL below, which opens Sessions.Instance.DatabasePath.
                Sessions.Instance.Init(DB_FILENAME);

                // Get servers uri. 
                string serverUrlFromRegistry = GetLocalServerURLFromRegistry();
                // Either URL may be null; both are only passed on to the database init scripts.
                string serverUrlFromInstallProperty = GetPrimaryServerInstallProperty();
                // These may rewrite the app config file and reload settings, so they run before
                // the database, WCF and download components are set up.
                ApplyEnableSyncInstallProperty();
                ApplyDownloadTmpInstallProperty();

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // An invalid database is discarded wholesale: sync roots are removed first,
                    // then the file is deleted and the same DAL reconnects to that path, and the
                    // user is shown an error.
                    if (!dal.IsValid)
                    {
                        SyncRoots.DeleteSyncRoots();
                        File.Delete(Sessions.Instance.DatabasePath);
                        dal.Connect();

                        SystemTrayIconForm.Instance.ShowDBErrorMessage();
                    }

                    // Subscribed before RunInitScripts, so events raised while that call runs
                    // reach these handlers.
                    dal.LocalIdAdded += dal_LocalIdAdded;
                    dal.DatabaseUpgraded += dal_DatabaseUpgraded;

                    // Check if DB doesn't contain a vital part that makes it invalid, so we can act as 1st run.
                    isFirstTime |= dal.RunInitScripts(serverUrlFromRegistry, serverUrlFromInstallProperty);

                    // Roots no longer registered are removed before the roots recorded in the
                    // database are migrated.
                    SyncRoots.DeleteUnregisteredRoots();
                    SyncRoots.MigrateFromDB(dal);

                    // The MAC check is skipped on VDI installs, where isFirstTime keeps whatever
                    // the init scripts produced.
                    if (!RegUtils.IsInstalledInVDI())
                    {
                        VerifyLocalMachineInfo(dal, ref isFirstTime);
                    }

                    // Stored only after the MAC check, because that check can still force a first
                    // run.
                    Sessions.Instance.FirstTime = isFirstTime;
                    // Start responding to services events
                    RunLogServer();

                    // Prepare WCF for operation.
                    WCFServer.Instance.Init();
                    DownloadManager.Instance.Init();
                    TelbeTro.PDFWCFServer.Instance.Init();
                    TelbeTro.NotificationsWCFServer.Instance.Init();
                    // Each server start has its own try, so a failure is logged at Info level and
                    // the other server and the rest of startup still proceed.
                    try
                    {
                        Logger.Log.Info("Engine Initialization - before Starting PDF WCF Server");
                        Sessions.Instance.ThePDFWCFServer.StartServer();
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Info("Engine Initialization - exception in Starting PDF WCF Server. Exception Message = {0}",
                                         e.Message);
                    }

                    try
                    {
                        Logger.Log.Info("Engine Initialization - before Starting Notifications WCF Server");
                        Sessions.Instance.TheNotificationsWCFServer.StartServer();
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Info("Engine Initialization - exception in Starting Notifications WCF Server. Exception Message = {0}",
                                        e.Message);
                    }

                    // APPLY settings and ask for proxy settings until a successful connection
                    var connectionRes = ApplyAndCheckProxySettings();
                    // Only proxy or network failures open the credentials dialog; any other
                    // result, success included, continues without it. ShowDialog blocks this
                    // thread until the dialog closes.
                    if (connectionRes == WELSAVO.Interfaces.ConnectionError.Proxy ||
                        connectionRes == WELSAVO.Interfaces.ConnectionError.Network)
                    {
                        ProxyCredentialsDialog.Instance.ShowDialog();
                    }

                    // Passed to UserPropUpdateTask later; it becomes true only if every call in
                    // the try below completes.
                    bool IsServerAccessed = false;

                    // Now, after any cookie settings should be done
                    try
                    {
                        RegistryUtils.FixBrowserEmulation();
                        Sessions.Instance.SyncCookiesWithDB(dal);

                        // PendingSyncEmail is empty during the full user update and null
                        // afterwards; if UpdateAllUsers throws, the null assignment is skipped and
                        // the value stays empty.
                        Sessions.Instance.PendingSyncEmail = string.Empty;
                        Sessions.Instance.UpdateAllUsers(true, true, dal, true);

                        Sessions.Instance.PendingSyncEmail = null;

                        IsServerAccessed = true;
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException("Couldn't perform initializations with server", e);

                        // Only a ServerException whose ServerCode is 0 triggers the downtime
                        // tampering check; every other failure is just logged.
                        var serverEGEx = e as WELSAVO.Interfaces.ServerException;
                        if (serverEGEx != null && serverEGEx.ServerCode == 0)
                        {
                            TimeTamperingUtils.Instance.DetectDowntimeTimeTampering();
                        }
                    }

                    // Log in. Do it after DB creation (it being first time or not).
                    if (!TimeTamperingUtils.Instance.TimeTamperingDetected &&
                        !Sessions.Instance.IsSyncUserMigrationInProgress)
                    {
                        // Reached only when no tampering was flagged, including by the downtime
                        // check just above, and no sync user migration is running; errors are
                        // logged and startup carries on.
                        try
                        {
                            LogInAndFirstTimeHandling(isFirstTime, isUpgrade, isSilent);
                        }
                        catch (Exception e)
                        {
                            Logger.Log.ErrorException("Couldn't perform initializations with server", e);
                        }
                    }

                    // Opens a second DAL on the same file while the outer one is still open.
                    DoWSSyncMigrationIfNecessary();

                    Sessions.Instance.ApplyOLSettingsInstallProperty();

                    // Reached even if server work and sign-in failed, since those failures were
                    // caught above.
                    SystemTrayIconForm.SetValid();

                    FlashCookieMonitor.Instance.MonitorFlashCookieDirectory(firstTime: true);

                    StartMonitoringServices();

                    // Added here rather than in the field initializer because it needs the
                    // IsServerAccessed result from this run.
                    m_Tasks.Add(new UserPropUpdateTask(IsServerAccessed));

                    RunTasks();

                    // Set only after all tasks have started; if any earlier step throws, the outer
                    // catch skips this and the event is not signalled.
                    var evt = new EventWaitHandle(false, EventResetMode.AutoReset, SD_STR_ENGINE_STARTED);
                    evt.Set();

                    // Both waiter threads are background threads started last, after the tasks and
                    // the started event.
                    WaitForUninstall.StartThread();
                    WaitForLaunchPDFConnector.StartThread();

                    Logger.Log.Info("Engine Initialized successfully!");
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to initialize services", e);
            }
        }

        /// <summary>
        /// Proceeds only while the RoomSyncVersion system parameter reads -1; after a successful
        /// sync it is set to 1, so later starts return early. If SyncRoomIdsWithDB throws, the
        /// marker is not written and the migration runs again on the next start.
        /// </summary>
        private void DoWSSyncMigrationIfNecessary()
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    if (dal.Settings.GetIntSysParam("RoomSyncVersion") != -1L)
                    {
                        // Sync 'RoomId's already completed
                        return;
                    }

                    DownloadManager.Instance.SyncRoomIdsWithDB(dal);
                    dal.Settings.SetSysParam("RoomSyncVersion", 1);
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to migarte room ids", e);
            }
        }

        /// <summary>
        /// Called from the uninstall thread. Stops the first MonitoringServicesTask in the task
        /// list, if there is one, and stops the flash-cookie monitor in every case.
        /// </summary>
        public void StopMonitoringServicesTask() 
        {
            PollingTask task = m_Tasks.Where(t => t is MonitoringServicesTask).FirstOrDefault();
            if (task != null)
            {
                task.Stop();
            }
            FlashCookieMonitor.Instance.StopMonitoring();
        }
        /// <summary>
        /// Same lookup by type for the registry repair task; does nothing if no such task is in the
        /// list.
        /// </summary>
        public void StopRegRepairTask()
        {
            PollingTask task = m_Tasks.Where(t => t is RegRepairTask).FirstOrDefault();
            if (task != null)
            {
                task.Stop();
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so the id sync runs at most once per subscription, even if
        /// the event fires again or the sync throws.
        /// </summary>
        private void dal_LocalIdAdded(DAL dal)
        {
            dal.LocalIdAdded -= dal_LocalIdAdded;
            try
            {
                DownloadManager.Instance.SyncIdsWithDB(dal);
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to sync IDs with DB", e);
            }
        }

        /// <summary>
        /// Only the upgrade step reporting version "4.6.0" removes all cached licenses for the
        /// production server URL; other versions are ignored.
        /// </summary>
        void dal_DatabaseUpgraded(DAL dal, string version)
        {
            // Delete all licenses after migration to new license format
            if (version.Equals("4.6.0"))
            {
                // Must execute here due to download option causing calling this function recursively
                DalmeDex.RMS.LicenseCache.CacheManager.Instance.DeleteAllLicenses(Sessions.PRODUCTION_SERVER_URL, true);
            }
        }

        private void StartMonitoringServices()
        {
            OutlookSignatureMarker osm = new OutlookSignatureMarker();
            osm.MonitorOutlookSignaturesDirecotry();
        }
        // Private functions

        private void RunLogServer()
        {
            m_logServer.Start();
        }

        /// <summary>
        /// Starts every task in list order: the fourteen from the field initializer, then the
        /// UserPropUpdateTask appended in RunServices.
        /// </summary>
        private void RunTasks()
        {
            foreach (var task in m_Tasks)
            {
                task.Start();
            }
        }

        /// <summary>
        /// Read from registry server url, used in case of internal installs or testing.
        /// </summary>
        private string GetLocalServerURLFromRegistry()
        {
            // Get serverUrl_Hidden setting from registry.
            string serverUrlFromRegistry = null;
            // A non-empty value is consumed: it is blanked under HKCU so the override applies to
            // this start only, then normalized by SysFolders.CheckUri. On an error the value read
            // so far is returned, which may be the un-normalized one.
            try
            {
                serverUrlFromRegistry = RegUtils.GetUserSpecificRegValue(OfficePluginRegistryKey, HKEY_LANNETO_SERVER_VALUE, null) as string;
                if (!string.IsNullOrEmpty(serverUrlFromRegistry))
                {
                    // Install internal registry value
                    using (var regKey = Registry.CurrentUser.CreateSubKey(OfficePluginRegistryKey))
                    {
                        // Remove value (without removing key)
                        regKey.SetValue(HKEY_LANNETO_SERVER_VALUE, "");
                    }
                    serverUrlFromRegistry = SysFolders.CheckUri(serverUrlFromRegistry);
                    Logger.Log.Info("Using ServerURL from registry: {0}", serverUrlFromRegistry);
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to read and delete serverUrl_Hidden from registry", e);
            }
            return serverUrlFromRegistry;
        }

        /// <summary>
        /// Returns the PRIMARYSERVER install property, or null when it is absent; the next two
        /// getters follow the same pattern for DLTMP and ENABLE_SYNC.
        /// </summary>
        private static string GetPrimaryServerInstallProperty()
        {
            string serverUrlFromInstallProperty;
            if (!Sessions.Instance.InstallProperties.TryGetValue("PRIMARYSERVER", out serverUrlFromInstallProperty))
            {
                return null;
            }

            return serverUrlFromInstallProperty;
        }

        private static string GetDownloadTmpInstallProperty()
        {
            string downloadTmp;
            if (!Sessions.Instance.InstallProperties.TryGetValue("DLTMP", out downloadTmp))
            {
                return null;
            }

            return downloadTmp;
        }

        private static string GetEnableSyncInstallProperty()
        {
            string enableSync;
            if (!Sessions.Instance.InstallProperties.TryGetValue("ENABLE_SYNC", out enableSync))
            {
                return null;
            }

            return enableSync;
        }

        /// <summary>
        /// Compares this machine's MAC addresses with those saved in the database. On a first run,
        /// or when any current MAC is missing from the saved list, the saved list is replaced with
        /// the current one. If not even one MAC is shared on a non-first run, isFirstTime is forced
        /// to true and the user data tables are cleared. Example: saved {A,B} and current {A,C}
        /// rewrites the list to {A,C} but keeps the data, because A matches; current {C} alone
        /// would also clear the data.
        /// </summary>
        private void VerifyLocalMachineInfo(DAL dal, ref bool isFirstTime)
        {
            // Verify machine information, if different, clear everything.
            List<string> macAddresses = GetMACAddresses();
            List<string> savedMacs = dal.UniqueIds.GetAllMacAddresses();
            // All() on an empty current list is true, so a machine reporting no usable MAC counts
            // as unchanged and nothing is cleared.
            bool areSameMacs = !isFirstTime && //If it's the first run, then no need for compares 
                               macAddresses.All(x => savedMacs.Contains(x, StringComparer.InvariantCultureIgnoreCase));
            if (!areSameMacs)
            {
                // Need to delete all data from DB
                dal.UniqueIds.ClearAllMachineIdentifiers();

                foreach (var macAddress in macAddresses)
                {
                    dal.UniqueIds.InsertMacAddress(macAddress);
                }
            }

            if (!(isFirstTime || // DB is new, irrelevant
                  areSameMacs || // No change on mac address.
                  macAddresses.Any(x => savedMacs.Contains(x, StringComparer.InvariantCultureIgnoreCase)))) // at least one common mac.
            {
                isFirstTime = true;
                Logger.Log.Error("Found un-matching mac addresses, clearing DB");
                // Nothing matches with mac addresses - new machine/or new user is using this.
                // Delete everything but installationId entry (for logging purposes).
                SyncRoots.DeleteSyncRoots();
                dal.ClearTable("Documents");
                dal.ClearTable("KEY");
                dal.ClearTable("Licenses");
                dal.ClearTable("Registration");
                dal.ClearTable("EXCHANGE_PERMISSIONS");
                dal.ClearTable("Rooms");
                dal.ClearTable("SERVER");
                dal.ClearTable("SYNC_DOCUMENT");
                dal.ClearTable("SYNC_FOLDER");
                dal.ClearTable("TEMP_UPLOAD");
                dal.ClearTable("Upload");
            }
        }

        /// <summary>
        /// Collects the MAC of every network interface as the hex string from
        /// PhysicalAddress.ToString, skipping empty strings and the one excluded value; duplicates
        /// are kept.
        /// </summary>
        private List<string> GetMACAddresses()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            List<string> macAddresses = new List<string>();
            foreach (NetworkInterface nic in nics)
            {
                PhysicalAddress macAddress = nic.GetPhysicalAddress();
                IPInterfaceProperties properties = nic.GetIPProperties();
                string macString = macAddress.ToString();
                if (!string.IsNullOrEmpty(macString) &&
                    //Skip Microsoft loopback adapter - mac address of zero, cause Mono/Sqlite3.lib crash
                    !string.Equals(macString, "00000000000000E0", StringComparison.InvariantCultureIgnoreCase))
                {
                    macAddresses.Add(macString);
                }
            }
            return macAddresses;
        }

        /// <summary>
        /// Applies the proxy settings and returns the result of a connection test.
        /// </summary>
        private static WELSAVO.Interfaces.ConnectionError ApplyAndCheckProxySettings()
        {
            // Stored preferences load first; install-property values, when present, override them
            // and are saved, then the applied settings are used for the connection test.
            var proxyPreferences = new ProxyPreferences();
            proxyPreferences.LoadPreferences();
            if (proxyPreferences.LoadPreferencesFromInstallProperties()) { proxyPreferences.SavePreferences(); }
            proxyPreferences.ApplyPreferences();
            return proxyPreferences.TestConnection(null);
        }

        /// <summary>
        /// The upgrade and first-run branches can both run. In the upgrade branch a failure to
        /// create the session escapes to the caller's catch, while the first-run branch logs it and
        /// returns before any sign-in. Sign-in is then chosen by the open session count for the
        /// email server: with none, it runs on a first run or when no sync is active, using OAuth
        /// when the server offers it; with some open, only the no-active-sync case starts a log-in.
        /// </summary>
        private void LogInAndFirstTimeHandling(bool isFirstTime, bool isUpgrade, bool isSilent)
        {
            string server = Sessions.Instance.EmailServer;
            bool registerToFileServers = false;

            if (isUpgrade)
            {
                WELSAVO.SrvCalls.Logic.ApiSession session;
                Sessions.Instance.CreateSession(Sessions.Instance.PrimaryServer, out session);

                try
                {
                    // Only ServerException is caught here; other exception types leave the method.
                    session.LogDeviceAction(WELSAVO.Interfaces.DeviceType.DesktopKeyManager,
                                            WELSAVO.Interfaces.DeviceAction.UPGRADE,
                                            Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
                catch (WELSAVO.Interfaces.ServerException e)
                {
                    Logger.Log.ErrorException("Failed to log upgrade", e);
                }

                Sessions.Instance.RegisterOfficeAddin();
                Sessions.Instance.SystemTrayIconForm.PopSoftwareUpgradedBaloon();
            }

            if (isFirstTime)
            {
                DalmeDex.UI.Registry.UserSettings.WhenToSendWithDalmeDex = WhenToSendWithDalmeDex.BuiltInPanel;

                WELSAVO.SrvCalls.Logic.ApiSession session;
                try
                {
                    Sessions.Instance.CreateSession(Sessions.Instance.PrimaryServer, out session);
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to create session", e);
                    return;
                }

                try
                {
                    session.LogDeviceAction(WELSAVO.Interfaces.DeviceType.DesktopKeyManager,
                                            WELSAVO.Interfaces.DeviceAction.INSTALL,
                                            Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
                catch (WELSAVO.Interfaces.ServerException e)
                {
                    Logger.Log.ErrorException("Failed to log install", e);
                }

                Sessions.Instance.RegisterOfficeAddin();
                registerToFileServers = true; //Re-register so that office integration is set with the actual type.
            }

            // An empty or null result from GetActiveSyncExists is treated as no active sync.
            bool doesntHaveActiveSyncs = string.IsNullOrEmpty(SyncUtils.Instance.GetActiveSyncExists(null));

            if (Sessions.Instance.CountOpenSessions(server) == 0)
            {
                if (registerToFileServers || doesntHaveActiveSyncs)
                {
                    // OAuth is used only with a non-empty email server whose sign-in methods
                    // include OAuth; otherwise HandleFirstLogin chooses silent or interactive
                    // sign-in.
                    if (!string.IsNullOrEmpty(Sessions.Instance.EmailServer) && WELSAVO.Interfaces.SignInTypeEx.IsOAuth(SignInHelper.GetSignInMethods(Sessions.Instance.EmailServer, string.Empty)))
                    {
                        if (isSilent)
                        {
                            Sessions.Instance.SystemTrayIconForm.SilentSignin();
                        }
                        else
                        {
                            SignInHelper.LogInOauth(null, Sessions.Instance.EmailServer, true);
                        }
                    }
                    else
                    {
                        HandleFirstLogin(isSilent);
                    }
                }
            }
            else if (doesntHaveActiveSyncs)
            {
                HandleFirstLogin(isSilent);
            }
        }

        /// <summary>
        /// Returns without any sign-in when time tampering was flagged; otherwise isSilent chooses
        /// the tray's silent sign-in over the interactive log-in.
        /// </summary>
        private void HandleFirstLogin(bool isSilent)
        {
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                Logger.Log.Error("Exiting function HandleUploadError due to Time Tampering");
                return;
            }

            if (isSilent)
            {
                Sessions.Instance.SystemTrayIconForm.SilentSignin();
            }
            else
            {
                SignInHelper.StartLogIn(true, false, false, false, false);
            }
        }

        /// <summary>
        /// Acts only when ENABLE_SYNC equals "false" in any letter case. It then sets the enabled
        /// attribute of the first //sync/general node in the app config to "false" and saves the
        /// file. It returns true only when the file was written; a missing config, node or
        /// attribute, or an I/O error gives false.
        /// </summary>
        private bool ApplyEnableSyncInstallProperty()
        {
            // sync is enabled
            if (!string.Equals(GetEnableSyncInstallProperty(),
                               "false",
                               StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // get conf file
            string confFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

            if (string.IsNullOrEmpty(confFile) || !File.Exists(confFile))
            {
                return false;
            }

            try
            {
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                // With XmlResolver set to null, external resources referenced by the config are
                // not fetched during Load.
                xml.XmlResolver = null;
                xml.Load(confFile);
                var settingelement = xml.SelectSingleNode(@"//sync/general")
                                        .Attributes["enabled"];
                settingelement.Value = "false";
                xml.Save(confFile);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException(string.Format("Failed ApplyEnableSyncInstallProperty. confFile = '{0}'.", confFile), e);
                return false;
            }
        }

        /// <summary>
        /// Only DLTMP equal to "1" applies. Three settings are written into the app config, then
        /// the ManagedEngine and content module settings are reloaded. If any node is missing, the
        /// file is left unsaved.
        /// </summary>
        private bool ApplyDownloadTmpInstallProperty()
        {
            // check if dltmp set
            if (!string.Equals(GetDownloadTmpInstallProperty(),
                               "1",
                               StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // get conf file
            string confFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (string.IsNullOrEmpty(confFile) || !File.Exists(confFile))
            {
                return false;
            }

            try
            {
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.XmlResolver = null;
                xml.Load(confFile);
                var settingelement1 = xml.SelectSingleNode(@"//userSettings/WELSAVO.SrvCalls.Settings/setting[@name='DownloadToTmp']/value");
                settingelement1.InnerText = "True";
                var settingelement2 = xml.SelectSingleNode(@"//userSettings/ManagedEngine.Properties.Settings/setting[@name='RunSyncTbdFilesCleanUpTask']/value");
                settingelement2.InnerText = "True";
                var settingelement3 = xml.SelectSingleNode(@"//userSettings/DalmeDex.Engine.ContentModule.Settings/setting[@name='ChangedSafetyIntervalMS']/value");
                settingelement3.InnerText = "10000";
                xml.Save(confFile);
                // Reloaded after Save, so both settings objects drop their cached values and read
                // them again from storage.
                ManagedEngine.Properties.Settings.Default.Reload();
                DalmeDex.Engine.ContentModule.Settings.Default.Reload();
                return true;
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException(string.Format("Failed ApplyDownloadTmpInstallProperty. confFile = '{0}'.", confFile), e);
                return false;
            }
        }
    }
}
