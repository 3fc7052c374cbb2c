/*
 * Posts a one-line status report about this client to the server log at most once per 24 hours.
 * The first tick comes after 60 s, later ones every 5 minutes. It prefers the sync user's session
 * and otherwise takes the first open session. It skips the report when there is no session or the
 * server is offline, and in those cases leaves the timestamp unchanged, so the next tick retries.
 */
using System;
using System.Reflection;
using WELSAVO.SrvCalls.Logic;
using NLog;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Registry;

namespace ManagedEngine.Tasks
{
    internal class DailyReportTask : PollingTask
    {
        
        /// <summary>
        /// The executing assembly's version string, read once per process.
        /// </summary>
        public static readonly String DLL_VERSION = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        private DateTime m_LastSuccessfulReportTime = DateTime.MinValue;

        public DailyReportTask()
        {
            m_TimerIntervalMs = 60 * 1000;
        }

        protected override void RunImpl()
        {
            m_TimerIntervalMs = 60 * 5 * 1000;

            // check time passed
            if ((DateTime.Now - m_LastSuccessfulReportTime).TotalHours > 24)
            {
                bool isSync = true;
                ApiSession syncSession = Sessions.Instance.GetSyncUserSession();
                if (syncSession == null)
                {
                    isSync = false;
                    var allSessions = Sessions.Instance.GetAllOpenSessions();
                    if (allSessions.Count == 0)
                    {
                        Logger.Log.Info("Skipping daily report since no open session exists");
                        return;
                    }

                    syncSession = allSessions[0];
                }

                // Connectivity is checked for the stored server of the chosen session's
                // connection.
                if (!Sessions.Instance.IsServerConnected(Sessions.StoredServer(syncSession.Connection)))
                {
                    Logger.Log.Info("Skipping daily report since client is offline");
                    return;
                }

                // send message
                string description =
                    string.Format(
                        "version: {0}, user: {1}, host: {2}, outlook: {3}, adobe: {4}, office: {5}, sync: {6}, OS: {7}, proxy: {8}",
                        DLL_VERSION,
                        syncSession.ActiveEmail,
                        syncSession.Connection.ServerHostName,
                        (UserSettings.OutlookPluginInstalled && !UserSettings.DisableOutlookPlugin),
                        (UserSettings.PDFPluginInstalled && !UserSettings.DisablePDFPlugin),
                        (UserSettings.OfficePluginInstalled && !UserSettings.DisableWordExcelPowerPointPlugin), isSync,
                        Environment.OSVersion, Sessions.Instance.ProxyType);

                syncSession.LogMessage(description, LogLevel.Info);

                // Set only after LogMessage returns, so a throwing send is retried on a later
                // tick.
                m_LastSuccessfulReportTime = DateTime.Now;
            }
        }
    }
}
