using System;
using System.Runtime.InteropServices;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Microsoft.Win32;
using SQLiteDal;
using GarriRex;
using GarriRex.Properties;

namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// TimeTamperingUtils uses 2 methods for detecting if a user is tampering with time and date:
    /// 1) DetectOnlineTimeTampering - compares the client's local time with the server's time.
    /// 2) DetectDowntimeTimeTampering - compares the client's current time to the last running time stored in the registry.
    /// If time tampering is detected(more or less than a specified max time deltas), the user will be logged off and will need to login again to continue working.
    /// </summary>
    public class TimeTamperingUtils
    {
        /// <summary>
        /// Single shared instance, so the tick baseline and the detected flag are common to all
        /// callers.
        /// </summary>
        private static TimeTamperingUtils m_Instance = new TimeTamperingUtils();

        private const int MAX_TIME_DIFFERENCE_FROM_SERVER_HOURS = 12;

        private const int MAX_TIME_DIFFERENCE_OFFLINE_HOURS = 2;

        [DllImport("kernel32.dll", EntryPoint = "GetTickCount64")]
        private static extern long Kernel32GetTickCount64();

        /// <summary>
        /// Milliseconds of a clock that only moves forward, whatever is done to the date and time:
        /// kernel32's count since boot on Windows; elsewhere (no kernel32) the monotonic clock
        /// behind Stopwatch.
        /// </summary>
        private static long GetTickCount64()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Kernel32GetTickCount64();
            }

            return System.Diagnostics.Stopwatch.GetTimestamp() / (System.Diagnostics.Stopwatch.Frequency / 1000);
        }

        /// <summary>
        /// 7,320,000 ms is 122 minutes, two hours and two minutes.
        /// </summary>
        private const int MAX_TICKS_DIFF_MS = 7320000;

        private const string LAST_RUNNING_TIME_REG_KEY = @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}\ProgID";
        private const string LAST_RUNNING_TIME_REG_KEY2 = @"Software\Classes\CLSID\{52E89A6E-50A5-4DD8-BA58-E5089A6C6CA6}\InprocServer32";

        private bool m_TimeTamperingDetected;

        readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private long m_TicksDifference;

        public static TimeTamperingUtils Instance
        {
            get { return TimeTamperingUtils.m_Instance; }
        }

        public static ulong GetUnixTime()
        {
            return (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }




        /// <summary>
        /// Shifts the local clock by the server's offset seen at the last check. With server 10:05
        /// and local 10:00, diff is 300 s and now+300 s is returned. Without a session, diff is 0
        /// and plain local time is returned.
        /// </summary>
        public static ulong GetUnixServerTime(string email, string server)
        {
            ApiSession apiSession = null;
            var diff = 0.0;

            if (Sessions.Instance.GetSession(email, server, out apiSession) != LoginResult.Ok || apiSession == null)
            {
                Logger.Log.Info("No valid apiSession for user {0} on server {1}",email, server);
            }
            else
            {
                DateTime serverTime;
                DateTime lastverified;

                apiSession.GetServerTime(out serverTime, out lastverified);

                diff = (serverTime - lastverified).TotalSeconds;
            }
            return (ulong)(DateTime.UtcNow.AddSeconds(diff) - new DateTime(1970, 1, 1)).TotalSeconds;
        }


        public bool TimeTamperingDetected
        {
            get { return m_TimeTamperingDetected; }
            set { m_TimeTamperingDetected = value; }
        }

        /// <summary>
        /// Get the client server's local time difference and compares it to a max delta time.
        /// If time tampering is detected, user will be logged of and prompted that time tampering is detected.
        /// </summary>
        public bool DetectOnlineTimeTampering(ApiSession apiSession, string email, string server, out DateTime lastLocalTime, bool authenticating = false)
        {
            lastLocalTime = DateTime.MinValue;
            if (apiSession == null && Sessions.Instance.GetSession(email, server, out apiSession) != LoginResult.Ok)
            {
                Logger.Log.Info("No valid apiSession for user {0} on server {1}", email, server);
                return false;
            }

            DateTime serverTime;
            apiSession.GetServerTime(out serverTime, out lastLocalTime);

            var timeDiff = serverTime - lastLocalTime;
            // Duration makes the gap absolute, so a clock ahead of or behind the server by over 12
            // hours both count.
            timeDiff = timeDiff.Duration();
            var timeDiffHour = timeDiff.TotalHours;

            if (timeDiffHour > MAX_TIME_DIFFERENCE_FROM_SERVER_HOURS)
            {
                Logger.Log.Error("Local time is not synced with server time. Local time = {0}, Server time = {1}", lastLocalTime, serverTime);
                // The error and logoff are shown only on the first detection; later calls just
                // return true.
                if (TimeTamperingDetected)
                {
                    return true;//No need to call logoff again. Sessions already been logged off.
                }

                string msg;
                if (authenticating)
                {
                    msg = Resources.LocalTimeNotSyncedWithServerAuthenticationMessage;
                }
                else
                {
                    msg = Resources.LocalTimeNotSyncedWithServerOpenDocMessage;
                }
                Sessions.Instance.SystemTrayIconForm.WDShowError(msg, Resources.LocalTimeNotSyncedWithServerHeader);
                HandleTimeTamperingDetected();
            }
            else
            {
                Logger.Log.Debug("Local time is synced with server time. Local time = {0}, Server time = {1}", lastLocalTime, serverTime);
                // A good check clears the flag, takes a fresh tick baseline, and force-writes the
                // last running time.
                TimeTamperingDetected = false;
                GetTimerTicksDiff();
                WriteLastRunningTime(true);
            }
            return TimeTamperingDetected;
        }

        public bool DetectOfflineTimeTampering(string email)
        {
            //utc time is not monotonically increasing, but GetTickCount64 is.
            var utcTicksMs = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            var envTicksMs = GetTickCount64();
            var currentTicksDiff = (utcTicksMs - envTicksMs);
            // The baseline is UTC minus uptime; turning the clock back lowers that difference.
            // Only a drop above 122 minutes triggers, so moving forward never does. A reboot
            // resets uptime and raises the difference, so it cannot trigger either. Before
            // GetTimerTicksDiff has run, the baseline is 0 and this never fires.
            if (m_TicksDifference - currentTicksDiff > MAX_TICKS_DIFF_MS)
            {
                Logger.Log.Error("Offline time tampering detected! original ticks diff = {0}, current ticks diff = {1}, utcTicksMs = {2}, envTicksMs = {3}", m_TicksDifference, currentTicksDiff, utcTicksMs, envTicksMs);
                Sessions.Instance.SystemTrayIconForm.WDShowError(Resources.OfflineTimeTamperingMessage, Resources.OfflineTimeTamperingHeader);
                HandleTimeTamperingDetected();
                return true;
            }
            return false;
        }

        public void GetTimerTicksDiff()
        {
            //utc time is not monotonically increasing, but GetTickCount64 is.
            var utcTicksMs = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            var envTicksMs = GetTickCount64();
            m_TicksDifference = (utcTicksMs - envTicksMs);
            Logger.Log.Debug("utcTicksMs = {0}, envTicksMs = {1}, m_TicksDifference = {2}", utcTicksMs, envTicksMs, m_TicksDifference);
        }

        private void HandleTimeTamperingDetected()
        {
            //Disable login dialog and all user interactions that are not the exit option.
            Sessions.Instance.SystemTrayIconForm.DisableSignIn();
            try
            {
                SyncRoots.GetSyncUserEmailByServer("");

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // Sync is shut down before registrations and licenses are cleared through the
                    // same connection.
                    Sessions.Instance.ShutDownSync(dal);
                    dal.Registrations.ClearAllVerifiedRegisteredUsers();
                    dal.Licenses.DeleteUserLicenses();
                    RMS.LicenseCache.CacheManager.Instance.DeleteUserLicenses();
                }
                
                Sessions.Instance.LogoffAllUsers();

                if (Sessions.Instance.FinishRegDialog != null)
                {
                    Sessions.Instance.FinishRegDialog.CloseDialog();
                }

                Sessions.Instance.SystemTrayIconForm.SetToolTip(GarriRex.Properties.Resources.LocalTimeNotSyncedWithServerTooTip);

                // Set only after every step succeeded. If one throws, the flag stays false and the
                // next detection repeats the handling.
                TimeTamperingDetected = true;
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to handle time tampering", e);
            }

            //Allow user to exit from applications and login again if they have fixed their clocks
            Sessions.Instance.SystemTrayIconForm.EnableSignIn();
        }

        public void WriteLastRunningTime(bool force = false)
        {
            DateTime lastWritten = DateTime.Now;
            // Unless forced, the stored time never moves backwards: a stored value later than now
            // is kept.
            if (GetLastRunningTime() > lastWritten && !force)
            {
                return;
            }

            //now write last updated
            using (var currentUserKey = Registry.CurrentUser.CreateSubKey(LAST_RUNNING_TIME_REG_KEY))
            {
                if (currentUserKey != null)
                {
                    // Stored as a UTC file time in decimal text; GetLastRunningTime parses it
                    // back.
                    var ft = lastWritten.ToFileTimeUtc();
                    currentUserKey.SetValue(null, ft.ToString());
                }
            }

            //this key should point to oleaut32.dll (or any other shared dll)
            using (var currentUserKey2 = Registry.CurrentUser.CreateSubKey(LAST_RUNNING_TIME_REG_KEY2))
            {
                if (currentUserKey2 != null)
                {
                    currentUserKey2.SetValue(null, @"C:\Windows\system32\oleaut32.dll");
                }
            }
        }

        public bool DetectDowntimeTimeTampering()
        {
            var utcNowTime = DateTime.UtcNow;
            var lastRunningTime = GetLastRunningTime();
            // Positive when the stored time is ahead of now. A stored time more than 122 minutes
            // in the future means the clock went back while the program was not running.
            var timeDiff = (lastRunningTime - utcNowTime).TotalMilliseconds;

            // MinValue means nothing was ever stored, so a first run is never flagged.
            if ((timeDiff > MAX_TICKS_DIFF_MS) && (lastRunningTime != DateTime.MinValue))
            {
                Sessions.Instance.SystemTrayIconForm.WDShowError(GarriRex.Properties.Resources.DownTimeTimeTamperingText, GarriRex.Properties.Resources.OfflineTimeTamperingHeader);
                HandleTimeTamperingDetected();
            }

            if (utcNowTime > lastRunningTime)
            {
                WriteLastRunningTime();
            }

            // May be true from an earlier detection even when this check found nothing.
            return TimeTamperingDetected;
        }

        private DateTime GetLastRunningTime()
        {
            // A missing key or a value that does not parse as a number yields MinValue.
            DateTime lastRunningTime = DateTime.MinValue;
            using (var currentUserKey = Registry.CurrentUser.OpenSubKey(LAST_RUNNING_TIME_REG_KEY))
            {
                long ft;
                if (currentUserKey != null &&
                    long.TryParse((string)currentUserKey.GetValue(null), out ft))
                {
                    lastRunningTime = DateTime.FromFileTimeUtc(ft);
                }
            }

            return lastRunningTime;
        }
    }
}
