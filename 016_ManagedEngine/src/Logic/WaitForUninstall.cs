/*
 * Starts a background thread that blocks on the named auto-reset event UninstallEngineStarted.
 * When the event fires, the thread tears down this engine's integration once: it stops the
 * monitoring and registry-repair tasks, reports the uninstall to the server and hides the tray
 * icon. It then removes shortcuts, the add-in registration, installation cookies and the license
 * folder, calls SetOfficeRMSProtection(true) and signals UninstallEngineEnded. Steps that catch
 * their own errors keep the sequence going; an exception from any other step ends the thread
 * before the end event is set, and it is logged.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using LeanManagedUtils;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Logic
{
    internal class WaitForUninstall
    {
        public static void StartThread()
        {
            Thread uninstallThread = new Thread(() =>
            {
                try
                {
                    UninstallWaitThread();
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Caught exception in uninstall thread", e);
                }
            });
            uninstallThread.IsBackground = true;
            uninstallThread.Start();
        }

        /// <summary>
        /// Serves a single uninstall request: once Uninstall returns the thread ends, so a later
        /// signal on the same event is not handled.
        /// </summary>
        private static void UninstallWaitThread()
        {
            // Wait for the uninstall event to be set
            EventWaitHandle w1 = new EventWaitHandle(false, EventResetMode.AutoReset, "UninstallEngineStarted");
            w1.WaitOne();
            Uninstall();
            // Set only after Uninstall returns normally, so a waiter on this name sees the end of
            // cleanup.
            EventWaitHandle w2 = new EventWaitHandle(false, EventResetMode.AutoReset, "UninstallEngineEnded");
            w2.Set();
        }

        private static void Uninstall()
        {
            // Stop monitoring flash cookie directory
            ServiceModel.Instance.StopMonitoringServicesTask();
            ServiceModel.Instance.StopRegRepairTask();
        
            LogDeviceAction(Sessions.Instance.Version, WELSAVO.Interfaces.DeviceAction.UNINSTALL);
   
            Sessions.Instance.SystemTrayIconForm.HideIcon();


            DeleteShortcuts();
            Sessions.Instance.UnRegisterOfficeAddin();
            Sessions.Instance.SetInstallationCookies(false);

            RemoveLicensesFolderOnUninstall();
            
            GarriRex.RegistryUtils.SetOfficeRMSProtection(true);
        }

        /// <summary>
        /// Folder removal goes through the database first, then the cache manager deletes user
        /// licenses; an exception in the first step skips the second.
        /// </summary>
        private static void RemoveLicensesFolderOnUninstall()
        {
            try
            {
                using (var dal = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Licenses.RemoveLicensesFolderOnUninstall();
                }

                DalmeDex.RMS.LicenseCache.CacheManager.Instance.DeleteUserLicenses();
            }
            catch (Exception exception)
            {
                Logger.Log.ErrorException("Caught exception:", exception);
            }
        }

        private static void DeleteShortcuts()
        {
            try
            {
                DalmeDex.Engine.ContentModule.DownloadManager.Instance.DeleteShortcuts();
            }
            catch (Exception exception)
            {
                Logger.Log.ErrorException("Caught exception:", exception);
            }
        }

        /// <summary>
        /// Reports the action through a new session on the primary server. It returns false without
        /// throwing when no server is set or the call fails.
        /// </summary>
        private static bool LogDeviceAction(string version, WELSAVO.Interfaces.DeviceAction deviceAction)
        {
            var deviceType = WELSAVO.Interfaces.DeviceType.DesktopKeyManager;

            string primaryServer = Sessions.Instance.PrimaryServer;
            if (string.IsNullOrEmpty(primaryServer))
            {
                Logger.Log.Error("Server is null or empty!");
                return false;
            }
            try
            {
                WELSAVO.SrvCalls.Logic.ApiSession session;
                Sessions.Instance.CreateSession(primaryServer, out session);
                session.LogDeviceAction(deviceType, deviceAction, version);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Caught exception:", e);
                return false;
            }
        }
    }
}
