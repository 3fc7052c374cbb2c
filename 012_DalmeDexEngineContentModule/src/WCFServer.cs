/*
 * Hosts the sync engine's named-pipe WCF services for upload, download and the sync server, runs a
 * periodic auto-sync loop, and answers Explorer overlay-icon queries for paths under the sync
 * root. The class is a lazily created singleton that registers itself with Sessions on first
 * access. StartServer opens the three hosts, publishes the download launcher and the managers to
 * Sessions, starts folder monitoring and the timer, and subscribes to the all-sessions-logged-off
 * event; CloseServer undoes these steps. The timer is one-shot: PerformSync restarts it under
 * m_SyncLock after each cycle unless StopAutoSync has cleared it, so sync cycles never overlap.
 * Overlay lookups first find the path's room and then hand off to a file or folder helper, which
 * checks queues, permanent errors and locks in a fixed priority order.
 */
using WELSAVO.SrvCalls.Logic;
using Microsoft.Win32;
using SQLiteDal;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DalmeDex.Engine.ContentModule.Properties;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Logic;
using GarriRex;
using GarriRex.Utils;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// The sync-server endpoint is hosted by type, so WCF creates its own instances for calls on
    /// it; only the instance returned by Instance holds the hosts, timer and counters started here.
    /// </summary>
    public class WCFServer : ISyncServerEx, ISyncEngineServer, IWCFServerExOperations
    {
        /// <summary>
        /// Created on first access to Instance and kept for the life of the process.
        /// </summary>
        private static WCFServer m_Instance;
        private ServiceHost m_UploadHost;
        private ServiceHost m_DownloadHost;
        private ServiceHost m_ServerHost;
        // Set while the sync server runs; the Explorer overlays wait for it.
        private EventWaitHandle m_SyncRunningEvent;
        /// <summary>
        /// Set at the start of StartServer so repeated calls return early, and cleared at the end
        /// of CloseServer.
        /// </summary>
        private bool m_Started;
        /// <summary>
        /// Serialises creating, stopping and restarting m_SyncTimer between callers and the timer's
        /// own callback.
        /// </summary>
        private object m_SyncLock = new object();
        /// <summary>
        /// One-shot timer that drives PerformSync; null means auto-sync is stopped and the callback
        /// will not restart it.
        /// </summary>
        private System.Timers.Timer m_SyncTimer;
        /// <summary>
        /// Root folder of the active sync user. It is read in StartServer and read again by
        /// GetOverlayIconForFile whenever it is empty.
        /// </summary>
        private string m_SyncRootPath;
        /// <summary>
        /// Counts timer cycles so that the download step runs only once every DownloadSkipCycles
        /// cycles.
        /// </summary>
        private int m_CyclesSkipped;
        private bool m_ForceInitialSync;

        #region [ Singleton ]

        public static WCFServer Instance
        {
            get
            {
                // The first caller also stores the instance in Sessions as TheSyncServer, so code
                // that reaches the server through Sessions gets this same object.
                if (m_Instance == null)
                {
                    m_Instance = new WCFServer();
                    Sessions.Instance.TheSyncServer = (ISyncServerEx)m_Instance;
                }
                return m_Instance;
            }
        }

        private WCFServer()
        {
        }

        #endregion

        #region [ ISyncServerEx ]

        public void StartServer(bool firstTime)
        {
            try
            {
                // When tampering is detected, it returns before any host opens and without setting
                // Started.
                if (TimeTamperingUtils.Instance.TimeTamperingDetected)
                {
                    Logger.Log.Error("Exiting function due to Time Tampering");
                    return;
                }

                if (Started)
                {
                    return;
                }

                // Set before any host opens, so it stays true even if a later step throws, and a
                // second call then returns at the check above.
                Started = true;

                // Each host is recreated only when it is missing or not Opened. All three share
                // one named-pipe base address and are told apart by the endpoint name appended to
                // it.
                if (m_UploadHost == null || m_UploadHost.State != CommunicationState.Opened)
                {
                    Logger.Log.Info(string.Format("Starting service: {0}", "DalmeDexUpload"));
                    m_UploadHost = new ServiceHost(typeof(UploadLauncher), new Uri[] { new Uri("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}") });
                    m_UploadHost.AddServiceEndpoint(typeof(IUploadLauncher), new NetNamedPipeBinding(), "DalmeDexUpload");
                    m_UploadHost.Open();
                    Logger.Log.Info("Service started");
                }

                if (m_DownloadHost == null || m_DownloadHost.State != CommunicationState.Opened)
                {
                    Logger.Log.Info(string.Format("Starting service: {0}", "DalmeDexDownload"));
                    m_DownloadHost = new ServiceHost(typeof(DownloadLauncher), new Uri[] { new Uri("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}") });
                    m_DownloadHost.AddServiceEndpoint(typeof(IDownloadLauncher), new NetNamedPipeBinding(), "DalmeDexDownload");
                    m_DownloadHost.Open();
                    Logger.Log.Info("Service started");
                }

                m_SyncRootPath = SyncUtils.Instance.GetActiveSyncUserRootFolder();

                if (m_ServerHost == null || m_ServerHost.State != CommunicationState.Opened)
                {
                    Logger.Log.Info(string.Format("Starting service: {0}", "SyncServer"));
                    m_ServerHost = new ServiceHost(typeof(WCFServer), new Uri[] { new Uri("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}") });
                    m_ServerHost.AddServiceEndpoint(typeof(ISyncEngineServer), new NetNamedPipeBinding(), "SyncServer");
                    m_ServerHost.Open();
                    Logger.Log.Info("Service started");
                }
                // The named manual-reset event is created unsignalled, once per start, and lives
                // until CloseServer disposes it.
                if (m_SyncRunningEvent == null)
                {
                    m_SyncRunningEvent = new EventWaitHandle(false, EventResetMode.ManualReset, "SyncIsRunningMangedEvent-{1A1BB77F-150C-400F-B8A6-1A88FFFEAC35}");
                }

                // The in-process launcher published here is separate from the instances the
                // download pipe host creates by type. CloseServer clears it, after which the
                // IsPaused call in GetOverlayIconForFile throws and the catch there returns None.
                Sessions.Instance.DownloadLauncher = (IDownloadLauncherEx)new DownloadLauncher();

                // The manager's workspace list is cleared before the managers are published to
                // Sessions for this run.
                DownloadManager.Instance.ClearAvailableWSs();

                Sessions.Instance.DownloadManager = (IDownloadManager)DownloadManager.Instance;
                Sessions.Instance.UploadManager = (IUploadManager)UploadManager.Instance;

                Sessions.Instance.SyncErrorManager = (ISyncErrorHandler)SyncErrorHandler.Instance;
                ((SystemTrayIconForm)Sessions.Instance.SystemTrayIconForm).RegisterErrorEvents();

                // Monitoring starts before the timer, and firstTime is passed straight through to
                // it.
                SyncMonitor.Instance.StartMonitoring(firstTime);
                // StartAutoSync does nothing if a timer already exists.
                StartAutoSync();

                // When every session logs off, the event overload runs UnregisterSyncUser without
                // a popup. CloseServer removes this handler.
                Sessions.Instance.AllSessionsLoggedOff += new EventHandler(UnregisterSyncUser);
            }
            catch (Exception ex)
            {
                // The error is logged and then passed on to the caller.
                Logger.Log.ErrorException("Failed to complete StartServer", ex);
                throw ex;
            }
        }

        public bool Started
        {
            get
            {
                return m_Started;
            }
            set
            {
                m_Started = value;
            }
        }

        /// <summary>
        /// Returns None for paused downloads, for paths with no room or with an unsynced room, and
        /// when any exception is thrown; otherwise the file or folder helper decides.
        /// </summary>
        public OverlayIcon GetOverlayIconForFile(string path)
        {
            OverlayIcon icon = OverlayIcon.None;

            try
            {
                //suspend overlay icon checking
                if (Sessions.Instance.DownloadLauncher.IsPaused())
                {
                    return OverlayIcon.None;
                }

                if (string.IsNullOrEmpty(m_SyncRootPath))
                {
                    m_SyncRootPath = SyncUtils.Instance.GetActiveSyncUserRootFolder();
                }

                string roomName;
                string fixedPath;

                // A room folder gets a trailing separator before the room name is extracted; any
                // other path is passed unchanged.
                if (FileSysUtils.IsRoom(path, m_SyncRootPath) && FileSysUtils.IsDirectory(path))
                {
                    fixedPath = path + Path.DirectorySeparatorChar;
                }
                else
                {
                    fixedPath = path;
                }

                roomName = FileSysUtils.ExtractRoomName(fixedPath, m_SyncRootPath);

                if (string.IsNullOrEmpty(roomName))
                {
                    return OverlayIcon.None;
                }

                if (!SyncMonitor.Instance.IsRoomSynced(roomName))
                {
                    return OverlayIcon.None;
                }

                // File.Exists is false for directories and also for paths that do not exist, so
                // both go to the folder helper.
                if (File.Exists(path))
                {
                    icon = ShouldDisplayOverlayIconFile(path);
                }
                else
                {
                    icon = ShouldDisplayOverlayIconFolder(path);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception caught", ex);
            }

            return icon;
        }

        /// <summary>
        /// The launcher is cleared and monitoring and the timer are stopped before the hosts close.
        /// A host is closed only if it is Opened; the fields keep the closed hosts, and StartServer
        /// replaces them because their state is no longer Opened.
        /// </summary>
        public void CloseServer()
        {
            Logger.Log.Info(string.Format("Stopping services: {0}, {1}, {2}", "DalmeDexUpload", "DalmeDexDownload", "SyncServer"));
            Sessions.Instance.DownloadLauncher = null;
            SyncMonitor.Instance.StopMonitoring();
            Instance.StopAutoSync();

            if (m_UploadHost != null && m_UploadHost.State == CommunicationState.Opened)
            {
                m_UploadHost.Close();
                (m_UploadHost as IDisposable).Dispose();
            }

            if (m_DownloadHost != null && m_DownloadHost.State == CommunicationState.Opened)
            {
                m_DownloadHost.Close();
                (m_DownloadHost as IDisposable).Dispose();
            }

            if (m_ServerHost != null && m_ServerHost.State == CommunicationState.Opened)
            {
                m_ServerHost.Close();
                (m_ServerHost as IDisposable).Dispose();
            }
            // Nulled after disposal so the next StartServer creates the event again.
            if (m_SyncRunningEvent != null)
            {
                m_SyncRunningEvent.Dispose();
                m_SyncRunningEvent = null;
            }

            // Removal works with a new delegate because delegates compare equal by target and
            // method.
            Sessions.Instance.AllSessionsLoggedOff -= new EventHandler(UnregisterSyncUser);
            m_Started = false;
            Logger.Log.Info("Services stopped");
        }
        
        /// <summary>
        /// Adapter for the AllSessionsLoggedOff event that unregisters without showing a popup.
        /// </summary>
        public void UnregisterSyncUser(object sender, EventArgs data)
        {
            UnregisterSyncUser(false);
        }
        
        /// <summary>
        /// Returns true once the database steps finish. If archiving the folder fails, this is only
        /// logged and unregistration goes on. If the popup or sign-in throws after that, the catch
        /// logs it and true is still returned.
        /// </summary>
        public bool UnregisterSyncUser(bool showPopup = true)
        {
            bool success = false;

            Logger.Log.Debug("Entering UnregisterSyncUser");

            try
            {
                // Save sync user email for later un-registration if sign-out occurs

                string syncUserMail = SyncUtils.Instance.GetActiveSyncUserEmail();

                if (!SyncUtils.Instance.ArchiveSyncFolder())
                {
                    Logger.Log.Warn("Failed to move Sync folder on sign-out, folder is locked");
                }

                // The registration is deleted only when an email was found, but ShutDownSync
                // always runs on the same open DAL.
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // Unregister migrated Sync user 
                    if (!string.IsNullOrEmpty(syncUserMail))
                    {
                        dal.Registrations.DeleteRegisteredMail(syncUserMail, Sessions.Instance.SyncServer);
                    }

                    Sessions.Instance.ShutDownSync(dal);

                    success = true;
                }

                if (showPopup)
                {
                    // Answering Yes starts sign-in again for the same sync server.
                    if (WDMessageBox.Show(Resources.SyncAuthenticationExpiredText,
                        Resources.SyncProductName, WDMBButton.YesNo, WDMBIcon.Error) == DialogResult.Yes)
                    {
                        SignInHelper.StartLogIn(null, Sessions.Instance.SyncServer);
                    }
                }

                Logger.Log.Debug("Exitting UnregisterSyncUser. Returning {0}", success);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed UnregisterSyncUser", ex);
            }

            return success;
        }

        /// <summary>
        /// Looks up the root by the current sync server, apart from m_SyncRootPath, and returns
        /// null if the lookup throws.
        /// </summary>
        public string GetSyncRootFolder()
        {
            string root = null;

            try
            {
                root = SyncRoots.GetSyncRootFolderByServer(Sessions.Instance.SyncServer);
            }
            catch(Exception ex)
            {
                Logger.Log.LogException(NLog.LogLevel.Error, "Exception was caught", ex);
            }

            return root;
        }

        /// <summary>
        /// AutoReset is false, so Elapsed fires once per Start and PerformSync restarts the timer
        /// itself. The interval is in seconds: for example, 60 gives 60000 ms. A setting of 0 would
        /// throw on the Interval assignment.
        /// </summary>
        public void StartAutoSync()
        {
            lock (m_SyncLock)
            {
                if (m_SyncTimer == null)
                {
                    m_SyncTimer = new System.Timers.Timer();
                    m_SyncTimer.AutoReset = false;
                    m_SyncTimer.Interval = Settings.Default.AutoSyncIntervalInSeconds * 1000;
                    m_SyncTimer.Elapsed += PerformSync;
                    m_SyncTimer.Start();
                }
            }
        }

        /// <summary>
        /// Setting the field to null is what stops the loop. A callback that is already running
        /// finds null when it tries to restart the timer, and stops there.
        /// </summary>
        public void StopAutoSync()
        {
            lock (m_SyncLock)
            {
                if (m_SyncTimer != null)
                {
                    m_SyncTimer.Stop();
                    m_SyncTimer.Elapsed -= PerformSync;
                    m_SyncTimer = null;
                }
            }
        }

        /// <summary>
        /// The folder overlay helper reads this through Instance to test whether a path is a room.
        /// </summary>
        public string SyncRootPath
        {
            get
            {
                return m_SyncRootPath;
            }
        }

        public bool ForceInitialSync
        {
            get
            {
                return m_ForceInitialSync;
            }
            set
            {
                m_ForceInitialSync = value;
            }
        }

        /// <summary>
        /// Cleared by ReSync before the sync itself runs.
        /// </summary>
        public bool ForceFullResync { get; set; }

        /// <summary>
        /// With the counter at 0, the next PerformSync runs the download step, since 0 modulo any
        /// count is 0.
        /// </summary>
        public void ResetDownloadSkipCycles()
        {
            m_CyclesSkipped = 0;
        }

        #endregion

        #region [ ISyncEngineServer ]

        public void Init()
        {
        }

        /// <summary>
        /// Passes straight through to SyncMonitor.
        /// </summary>
        public bool EnableRaisingEvents
        {
            get
            {
                return SyncMonitor.Instance.EnableRaisingEvents;
            }
            set
            {
                SyncMonitor.Instance.EnableRaisingEvents = value;
            }
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// Runs on a timer thread at lowered priority. Steps: an optional resync, then uploads,
        /// then downloads on every Nth cycle, then restart the timer.
        /// </summary>
        private void PerformSync(object sender, ElapsedEventArgs e)
        {
            try
            {
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

                //Perform ReSync if we need an initial sync or forced resync.
                if (ForceInitialSync || ForceFullResync)
                {
                    ReSync();
                }
                else
                {
                    DateTime lastResyncTime;
                    uint daysPassedSinceResync;
                    uint idleSecondsBeforeResync;

                    using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        // If parsing fails, the value stays MinValue; the current time is then
                        // stored, so the first cycle never starts a date-based resync.
                        DateTime.TryParse(dal.Settings.GetStringSysParam("LastResyncTime"), out lastResyncTime);
                        if (lastResyncTime == DateTime.MinValue)
                        {
                            lastResyncTime = DateTime.Now;
                            dal.Settings.SetSysParam("LastResyncTime", lastResyncTime.ToString("yyyy-MM-ddTHH:mm:ss", DAL.DATE_PROVIDER));
                        }
                    }

                    // Days count whole calendar dates, so a resync at 23:59 yesterday counts as 1.
                    // For example, IdleSecondsBeforeResync 3600 with 2 days gives 3600/4 = 900,
                    // and with 10 days gives 3; the Max then raises it to
                    // MinIdleSecondsBeforeResync.
                    daysPassedSinceResync = (uint)(DateTime.Now.Date - lastResyncTime.Date).TotalDays;
                    idleSecondsBeforeResync = (uint)Math.Max((uint)(Settings.Default.IdleSecondsBeforeResync / Math.Pow(2, daysPassedSinceResync)), Settings.Default.MinIdleSecondsBeforeResync);

                    //Check if a resync is required
                    if (Settings.Default.ResyncEnabled)
                    {
                        // A resync needs all of these: a date other than today, empty upload and
                        // download queues, and enough user idle time. Because ReSync stores the
                        // current time, this path resyncs at most once per calendar day.
                        if (lastResyncTime.Date != DateTime.Now.Date &&
                            UploadManager.Instance.AreQueuesEmpty() &&
                            DownloadManager.Instance.AreQueuesEmpty() &&
                            FileSysUtils.GetIdleSeconds() > idleSecondsBeforeResync)
                        {
                            ReSync();
                        }
                    }
                }

                // A StopAutoSync during the resync nulls the timer, so uploads and downloads are
                // skipped for this cycle.
                if (m_SyncTimer != null)
                {
                    UploadManager.Instance.InitServerOperations(sender, e);
                }

                // With DownloadSkipCycles = 3, counters 0, 1, 2, 3 give download, skip, skip,
                // download, because 3 % 3 is 0 again.
                m_CyclesSkipped %= Settings.Default.DownloadSkipCycles;
                if (m_SyncTimer != null && m_CyclesSkipped == 0)
                {
                    DownloadManager.Instance.InitAutoDownload(sender, e);
                }
                m_CyclesSkipped++;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to perform sync operations", ex);
            }

            // This runs after the catch, so the timer restarts even when a cycle fails, but only
            // if it was not stopped.
            lock (m_SyncLock)
            {
                if (m_SyncTimer != null)
                {
                    m_SyncTimer.Start();
                }
            }
        }

        /// <summary>
        /// The database is cleared on a full resync and on a daily resync, and skipped on an
        /// initial-only sync. Both flags are cleared before InitialSync runs, so a flag set during
        /// the sync causes another resync on the next cycle.
        /// </summary>
        private void ReSync()
        {
            Logger.Log.Info("Starting ReSync");
            ApiSession session;

            // Clear DB when no initial sync or on full resync.
            // Do not clear DB on initial sync.
            if (!ForceInitialSync || ForceFullResync)
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Settings.SetSysParam("LastResyncTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", DAL.DATE_PROVIDER));
                    dal.Rooms.ResetUpdateTimes(Sessions.Instance.SyncServer);
                }
                SyncErrorHandler.Instance.ClearPermanentDownloadErrors();
            }

            // Add Root folder to errors for case there is an error with syncing an object
            SyncErrorHandler.Instance.AddRangeToTempErrorList(m_SyncRootPath);

            // The personal workspace is made if needed before the sync starts.
            session = Sessions.Instance.GetSyncUserSession();
            SyncUtils.Instance.CreatePersonalWSIfRequired(session);

            ForceInitialSync = false;
            ForceFullResync = false;

            // Runs synchronously on the timer thread, so the next cycle waits until it returns.
            InitialSync initialSync = new InitialSync(false);
            initialSync.Sync();
        }

        /// <summary>
        /// Checks come in priority order, so a queued file shows Working even if it also has a
        /// permanent error, and a locked file shows nothing before annotations are checked.
        /// </summary>
        private OverlayIcon ShouldDisplayOverlayIconFile(string path)
        {
            if (SyncMonitor.Instance.IgnoreFile(path, OperationType.IconOverlays, printLogs: false))
            {
                return OverlayIcon.None;
            }

            //If file in a queue show "Synchronizing"
            if (DownloadManager.Instance.IsFileInAnyQueue(path) ||
                UploadManager.Instance.IsFileInAnyQueue(path))
            {
                if (Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer))
                {
                    return OverlayIcon.Working;
                }
                else
                {
                    return OverlayIcon.Error;
                }
            }

            //if file in permanent download/upload error  or path is ignored show "Error"
            if (SyncErrorHandler.Instance.IsInPermanentDownloadError(path) ||
                SyncErrorHandler.Instance.IsInPermanentUploadError(path) ||
                UploadManager.Instance.IsPathIgnored(path))
            {
                return OverlayIcon.Error;
            }

            //if file is locked or in download queue, don't display the lock icon
            if (UploadManager.Instance.IsFileLocked(path))
            {
                return OverlayIcon.None;
            }

            //otherwise, show NoActionRequired or IconOverlays
            bool syncIDExists, annotationsAvailable, localPDFExists;
            // If there are no annotations, only syncIDExists is used: it gives NoActionRequired
            // when true and None otherwise.
            if (((IDownloadLauncher)Sessions.Instance.DownloadLauncher).HasAnnotations(path, out syncIDExists, out annotationsAvailable, out localPDFExists))
            {
                return OverlayIcon.Annotations_Lock;
            }
            if (syncIDExists)
            {
                return OverlayIcon.NoActionRequired;
            }
            return OverlayIcon.None;
        }

        private OverlayIcon ShouldDisplayOverlayIconFolder(string path)
        {
            if (SyncMonitor.Instance.IgnoreFolder(path, OperationType.IconOverlays, printLogs: false))
            {
                return OverlayIcon.None;
            }

            //if files of path in upload queue show "Working"
            bool filesOfPathInUploadQueue = UploadManager.Instance.IsSubPathInAnyQueue(path);
            // When connected, a queued folder or sub-path shows Working. When disconnected, Error
            // is shown only if the folder itself is queued and none of its sub-paths are;
            // otherwise the later checks decide.
            if (filesOfPathInUploadQueue || UploadManager.Instance.IsFolderInAnyQueue(path))
            {
                if (Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer))
                {
                    return OverlayIcon.Working;
                }
                else if (!filesOfPathInUploadQueue)
                {
                    return OverlayIcon.Error;
                }
            }

            //if files of path in download queue show "Working"
            if (DownloadManager.Instance.IsSubPathInAnyQueue(path) || DownloadManager.Instance.IsFolderInAnyQueue(path))
            {
                return OverlayIcon.Working;
            }

            //if folder in permanent download/upload error or if folder being ignored: show "Error"
            if (SyncErrorHandler.Instance.IsInPermanentDownloadError(path) ||
                SyncErrorHandler.Instance.IsInPermanentUploadError(path) ||
                UploadManager.Instance.IsPathIgnored(path))
            {
                // This point can be reached with the folder still in the upload queue only when
                // disconnected with sub-paths queued. The error icon is then held back and the
                // later checks decide.
                if (!UploadManager.Instance.IsFolderInAnyQueue(path) &&
                    !DownloadManager.Instance.IsFolderInAnyQueue(path))
                {
                    return OverlayIcon.Error;
                }
            }

            //remove lock from root folder.
            if (!FileSysUtils.IsRoom(path, Instance.SyncRootPath))
            {
                //if folder doesnt have any files currently locked: show "NoActionRequired"
                if (UploadManager.Instance.IsSubPathLocked(path))
                {
                    return OverlayIcon.None;
                }
            }

            // Reached when nothing is queued, in error or locked.
            return OverlayIcon.NoActionRequired;
        }

        #endregion
    }
}
