/*
 * Every minute, sends each stored document tracking report to the server through
 * Sessions.LogAction. A row is deleted only when that call returns true, so failed reports stay
 * queued for the next run.
 */
using System;
using WELSAVO.Interfaces;
using SQLiteDal;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Tasks
{
    internal class TrackingReportTask : PollingTask
    {
        public TrackingReportTask()
        {
            m_TimerIntervalMs = 60000;
        }

        protected override void RunImpl()
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                var rows = dal.DocumentTrackingReports.GetAllTrackingReports();
                foreach (System.Data.DataRow row in rows.Rows)
                {
                    long id = (long) row["id"];
                    string email = row["useremail"] as string;
                    string emailServer = row["SERVER"] as string;
                    string docId = row["docid"] as string;
                    // actiontype is stored as a 64-bit integer; it is narrowed to int before the
                    // enum cast.
                    LogActionType actionType = (LogActionType) (int)(long) row["actiontype"];
                    DateTime actionDate = (DateTime)row["actiondate"];
                    string cmisWorkspaceId = row["CMIS_WORKSPACE_ID"] as string;
                    string cmisDocumentPath = row["CMIS_DOCUMENT_PATH"] as string;

                    if (Sessions.Instance.LogAction(email, emailServer, docId, actionType, actionDate, cmisDocumentPath, cmisWorkspaceId))
                    {
                        Logger.Log.Info("Successfully reported event for docId:{0} - event:{1} - server:{2} - email:{3}", docId, actionType, emailServer, email);
                        if (!string.IsNullOrEmpty(cmisDocumentPath) && !string.IsNullOrEmpty(cmisWorkspaceId))
                            Logger.Log.Info("cmisDocumentPath:{0} , cmisWorkspaceId:{1}", cmisDocumentPath, cmisWorkspaceId);
                        // An exception on any row ends the run. Rows already reported stay
                        // deleted, and the rest wait for the next minute.
                        dal.DocumentTrackingReports.DeleteReportByRowID(id);
                    }
                }
            }
        }
    }
}
