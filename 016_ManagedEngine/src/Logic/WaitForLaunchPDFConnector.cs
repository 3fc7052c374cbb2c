/*
 * Runs a background STA thread that waits forever on two named auto-reset events. On each signal
 * it kills any running copies of the connector executable owned by the current user, then starts a
 * new one from the install folder at normal or low integrity, depending on which event fired. When
 * Sessions.Instance.IsXP is true the events are created with extra access rules, and both events
 * get a label through UACUtils. A lock serializes launches.
 */
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Threading;
using LeanManagedUtils;
using GarriRex;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Logic
{
    /// <summary>
    /// All members are static; each StartThread call starts another waiter thread on the same named
    /// events.
    /// </summary>
    class WaitForLaunchPDFConnector
    {
        public static void StartThread()
        {
            Thread launchPDFConnectorThread = new Thread(() =>
            {
                try
                {
                    LaunchPDFConnectorWaitThread();
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Caught exception in WaitForLaunchPDFConnector thread", e);
                }
            });
            // SetApartmentState must be called before Start, or it throws.
            launchPDFConnectorThread.SetApartmentState(ApartmentState.STA);
            launchPDFConnectorThread.IsBackground = true;
            launchPDFConnectorThread.Start();
        }

        /// <summary>
        /// Serializes the kill-and-launch step, so waiter threads started by repeated StartThread
        /// calls cannot interleave launches.
        /// </summary>
        private static object m_LaunchPDFConnectorLock = new object();

        private const string MelreVanFileName = "MelreVan.exe";

        /// <summary>
        /// Wait after Kill for each process; a process still running after 5000 ms is closed
        /// anyway.
        /// </summary>
        private const int WaitToKillPDFConnectosTimeOutMs = 5000; //ms

        private static void LaunchPDFConnectorWaitThread()
        {
            EventWaitHandle launchPDFConnectorBeginEvent;
            EventWaitHandle launchPDFConnectorBeginAsLowEvent;
            if(!Sessions.Instance.IsXP)
            {
                //By default Local System account and subsequently engine has no read-write-delete permissions for the Connector running under MICROSOFT\WindowsNT\CurrentVersion\EventSystem\{4E14FBA2-2E22-11D1-9964-00C04FBBB345}\SubscriberPermissions
                //Therefore created the eventhandle using the below logic.
                launchPDFConnectorBeginEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "LaunchPDFConnectorStdStarted");
                launchPDFConnectorBeginAsLowEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "LaunchPDFConnectorLowStarted");
            }
            else
            {
                string domainUsername = Environment.UserDomainName + @"\" + Environment.UserName;
                EventWaitHandleSecurity eventHandlePermissions = new EventWaitHandleSecurity();
                // Both rules grant the current domain user access to the events; FullControl in
                // the second already covers the rights in the first.
                eventHandlePermissions.AddAccessRule(new EventWaitHandleAccessRule(domainUsername, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Allow));
                eventHandlePermissions.AddAccessRule(new EventWaitHandleAccessRule(domainUsername, EventWaitHandleRights.FullControl, AccessControlType.Allow));
                bool result;
                launchPDFConnectorBeginEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "LaunchPDFConnectorStdStarted", out result, eventHandlePermissions);
                launchPDFConnectorBeginAsLowEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "LaunchPDFConnectorLowStarted", out result, eventHandlePermissions);
            }

            try
            {
                // On failure, the error is logged at Debug level when IsXP is true and at Error
                // level otherwise, and the wait starts either way.
                UACUtils.SetLowIntegrityLevel(launchPDFConnectorBeginAsLowEvent.SafeWaitHandle, "S:(ML;;NW;;;LW)");  
                UACUtils.SetLowIntegrityLevel(launchPDFConnectorBeginEvent.SafeWaitHandle, "S:(ML;;NW;;;LW)");
            }
            catch (Exception ex)
            {
                if (Sessions.Instance.IsXP)
                    Logger.Log.DebugException("Failed SetLowIntegrityLevel to launchPDFConnectorBeginEvent", ex);
                else
                    Logger.Log.ErrorException("Failed SetLowIntegrityLevel to launchPDFConnectorBeginEvent", ex);
            }

            // Array order matters: index 0 is the standard event and index 1 the low one, and the
            // index WaitAny returns selects the launch mode.
            EventWaitHandle[] waitEvents = new EventWaitHandle[] {
                launchPDFConnectorBeginEvent,
                launchPDFConnectorBeginAsLowEvent
            };

            // The loop never exits, so the thread lives for the whole process. It is a background
            // thread, so it does not keep the process alive. Exceptions per request are logged and
            // the wait goes on.
            while (true)
            {
                try
                {
                    // If both events are set, WaitAny reports the lower index, so a standard
                    // launch is served before a low one.
                    int res = WaitHandle.WaitAny(waitEvents);
                    Logger.Log.Info("PDF Connector launch event received. idx = " + res);

                    lock (m_LaunchPDFConnectorLock)
                    {
                        bool launchLow = res == 1;
                        if (!LaunchPDFConnector(launchLow))
                        {
                            Logger.Log.Error("PDF Connector launch failed. launchLow = " + launchLow);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log.WarnException("Exception occurred in LaunchPDFConnectorWaitThread: ", e);
                }
            }
        }

        /// <summary>
        /// Returns false without launching when the install location or the executable is missing,
        /// but the kill has already happened by then. True means a start was issued without an
        /// exception, not that the connector is running.
        /// </summary>
        private static bool LaunchPDFConnector(bool launchLow)
        {
            KillAllPDFConnectorsCurrentUser();

            // Refresh installLocation
            string installLocation = InstallInfo.InstallLocation();
            if (installLocation == null || !System.IO.Directory.Exists(installLocation))
            {
                return false;
            }

            string pdfConnectorFilepath = System.IO.Path.Combine(installLocation, MelreVanFileName);
            if (!System.IO.File.Exists(pdfConnectorFilepath))
            {
                return false;
            }
            // Quoted so a path with spaces stays one argument; the low launch appends -low after
            // the closing quote.
            pdfConnectorFilepath = "\"" + pdfConnectorFilepath + "\"";

            // Launch with specific integrity
            if (launchLow)
            {
                Logger.Log.Info("Starting Connector using low IL.");
                ProcessUtils.CreateLowIntegrityProcess(pdfConnectorFilepath + " -low");
            }
            else
            {
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    // Mono's Process.Start takes the file name as it is: off Windows, unquoted.
                    FileName = Environment.OSVersion.Platform == PlatformID.Win32NT ? pdfConnectorFilepath : pdfConnectorFilepath.Trim('"')
                };
                process.StartInfo = startInfo;
                Logger.Log.Info("Starting Connector using normal IL.");
                process.Start();
            }
            
            return true;
        }

        /// <summary>
        /// Forcefully close all processes, using the same name as MelreVanFileName, with owner as current user.
        /// </summary>
        private static void KillAllPDFConnectorsCurrentUser()
        {
            // If the owner lookup returns an empty name, every matching process is killed, whoever
            // owns it.
            string username = SysFolders.GetProcessOwner(Process.GetCurrentProcess().Id);
            // GetProcessesByName wants the name without ".exe". Here that is
            // "melrevan".
            foreach (Process process in Program.GetProcessesByName(MelreVanFileName.ToLower().Replace(".exe", "")))
            {
                int processId = process.Id;
                string processName = process.ProcessName;

                if (string.IsNullOrEmpty(username) || username.Equals(SysFolders.GetProcessOwner(processId), StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        process.Kill();
                        process.WaitForExit(WaitToKillPDFConnectosTimeOutMs);
                        process.Close();
                    }
                    catch (Exception e)
                    {
                        Logger.Log.WarnException("Couldn't kill reader process on time. forced close. pId = " + processId + "; pName = " + processName, e);
                    }
                }
            }
        }
    }
}
