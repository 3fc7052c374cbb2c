/*
 * Watches a directory whose path comes from the server user plan. Any change, deletion or rename
 * in that directory restores the cookie of each server stored in the local database, through
 * Sessions. One shared instance is created lazily under a lock. The watcher is built only when
 * none exists, and StopMonitoring disposes it and sets it to null, so a later
 * MonitorFlashCookieDirectory call (the periodic MonitoringServicesTask makes one) builds it
 * again. Cookie restoration is serialized by a second lock, because watcher events and the direct
 * restore call can run on different threads.
 */
using System;
using System.ComponentModel;
using System.IO;
using SQLiteDal;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Logic
{
    internal class FlashCookieMonitor
    {
        /// <summary>
        /// Guards the lazy creation in Instance, so callers racing on the first access still share
        /// one monitor.
        /// </summary>
        private static readonly object m_InstanceLock = new object();
        /// <summary>
        /// Serializes RestoreCookies across watcher event threads and the direct call made when the
        /// watcher is recreated.
        /// </summary>
        private static readonly object watcherChangedLock = new object();
        private static FlashCookieMonitor m_Instance;

        /// <summary>
        /// Non-null while monitoring is active; StopMonitoring sets it back to null so the next
        /// MonitorFlashCookieDirectory call can build a fresh watcher.
        /// </summary>
        private FileSystemWatcher m_Watcher;

        public static FlashCookieMonitor Instance
        {
            get
            {
                lock (m_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new FlashCookieMonitor();
                    }

                    return m_Instance;
                }
            }
        }

        private FlashCookieMonitor()
        {
        }

        /// <summary>
        /// Returns at once while a watcher exists. firstTime decides whether a missing flash path
        /// is logged as a warning and whether cookies are restored as soon as the watcher is armed
        /// (they are restored only when it is false).
        /// </summary>
        public void MonitorFlashCookieDirectory(bool firstTime = false)
        {
            if (m_Watcher != null)
            {
                return;
            }

            string flashPath = GetFlashPath();
            // GetFlashPath returns null when no email server is set or the server call fails;
            // m_Watcher then stays null, so the next call tries again.
            if (string.IsNullOrEmpty(flashPath))
            {
                string errMsg = "Can't monitor flash dir since flash path wasn't found";

                if (firstTime)
                {
                    Logger.Log.Warn(errMsg);
                }

                return;
            }

            // If creating or arming the watcher throws, StopMonitoring discards the partly built
            // watcher, so a later call starts over.
            try
            {
                m_Watcher = new FileSystemWatcher(flashPath);
                m_Watcher.Changed += WatcherChanged;
                m_Watcher.Deleted += WatcherChanged;
                m_Watcher.Renamed += WatcherChanged;
                m_Watcher.Error += WatcherError;
                // Raising is enabled only after all handlers are attached. Created events are not
                // subscribed.
                m_Watcher.EnableRaisingEvents = true;

                 if (!firstTime)
                {
                    WatcherChangedInner();//in case it is already running this might not trigger
                }
            }
            catch
            {
                StopMonitoring();
            }
        }

        public void StopMonitoring()
        {
            if (m_Watcher == null)
            {
                return;
            }

            Logger.Log.Info("Stopping monitoring flash cookie");            
            m_Watcher.EnableRaisingEvents = false;
            m_Watcher.Changed -= WatcherChanged;
            m_Watcher.Deleted -= WatcherChanged;
            m_Watcher.Renamed -= WatcherChanged;
            m_Watcher.Error -= WatcherError;
            m_Watcher.Dispose();
            m_Watcher = null;
        }

        /// <summary>
        /// Every watcher error is logged. Only a Win32Exception with this exact error code stops
        /// monitoring, which leaves m_Watcher null for the next periodic call to recreate.
        /// </summary>
        private void WatcherError(object sender, ErrorEventArgs e)
        {
            Logger.Log.ErrorException("Error occurred when monitoring flash cookie dir", e.GetException());
            var exception = e.GetException() as Win32Exception;

            if (exception != null)
            {                
                if (exception.ErrorCode == -2147467259)
                {
                    Logger.Log.Info("Kill old Watcher for {0}", m_Watcher.Path);
                    StopMonitoring();
                }
            }
        }

        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
            Logger.Log.Debug(String.Format("Flash cookie monitor [{0}] - [{1}]", e.ChangeType, e.FullPath));
          
            WatcherChangedInner();
        }

        private void WatcherChangedInner() 
        {           
            lock (watcherChangedLock)
            {
                RestoreCookies();
            }
        }

        /// <summary>
        /// Builds an ApiSession for the current email server and reads the flash path from its user
        /// plan; it returns null rather than throwing.
        /// </summary>
        private string GetFlashPath()
        {
            string emailServer = Sessions.Instance.EmailServer;
            if (string.IsNullOrEmpty(emailServer))
            {
                Logger.Log.Error("Could not find email server");
                return null;
            }

            try
            {
                return new WELSAVO.SrvCalls.Logic.ApiSession(emailServer, null).UserPlan.FlashPath;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get flash path", ex);

                return null;
            }
        }

        /// <summary>
        /// An exception is logged and ends the whole pass, so rows after a failing one wait for the
        /// next change event.
        /// </summary>
        private void RestoreCookies()
        {
            try
            {
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    var servers = dal.Servers.GetAllServers();
                    foreach (System.Data.DataRow serverRow in servers.Rows)
                    {
                        var serverURL = (string) serverRow["url"];
                        var client_id = (string) serverRow["client_id"];

                        if (serverURL != null)
                             Sessions.Instance.RestoreCookie(client_id, serverURL);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed restoring cookies", ex);
            }
        }
    }
}
