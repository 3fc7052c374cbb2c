/*
 * Every 5 seconds, hands pending manual uploads from the local database to UploadManager and
 * emails one notification per batch once all of that batch's uploads have completed. The first run
 * clears uploading states left in the database. Each run needs a sync user session; without one,
 * nothing is dispatched or notified in that run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using SQLiteDal;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ServerInterop;

namespace ManagedEngine.Tasks
{
    internal class ManageManualUploadsTask : PollingTask
    {
        /// <summary>
        /// Per instance, so ResetUploadingState runs only on the first RunImpl call of each task
        /// object.
        /// </summary>
        private bool firstTime = true;

        public ManageManualUploadsTask()
        {
            m_TimerIntervalMs = 5000;
        }

        protected override void RunImpl()
        {
            if (firstTime)
            {
                // At the BL's first run, make sure that there are no leftovers "Uploading" pending uploads.
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.ManualUploads.ResetUploadingState();
                }

                firstTime = false;
            }

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                ApiSession syncSession = Sessions.Instance.GetSyncUserSession();
                if (syncSession == null)
                {
                    return;
                }

                HandleUploads(dal, syncSession);

                SendBatchNotification(dal, syncSession);
            }
        }

        private static void SendBatchNotification(DAL dal, ApiSession syncSession)
        {
            var pendingNotificationUploads = dal.ManualUploads.GetUploadsPendingNotification().AsEnumerable().GroupBy(x => x["BATCH_GUID"]).Select(group => new { BatchGuid = group.Key, Count = group.Count() });
            var completedPendingNotificationUploads = dal.ManualUploads.GetCompletedUploadsPendingNotification().AsEnumerable().GroupBy(x => x["BATCH_GUID"]).Select(group => new { BatchGuid = group.Key, Count = group.Count() });

            // Intersect compares the anonymous objects by value, both BatchGuid and Count. A batch
            // is therefore ready only when its count of uploads pending notification equals its
            // count of completed ones. Example: 3 pending and 2 completed give {g,3} and {g,2},
            // which do not match; after the third upload completes, both are {g,3} and the mail is
            // sent.
            var readyToSendNotificationBatches = pendingNotificationUploads.Intersect(completedPendingNotificationUploads);

            foreach (var batch in readyToSendNotificationBatches)
            {
                string batchGuid = batch.BatchGuid.ToString();

                List<string> uploadedDocumentIds = dal.ManualUploads.GetUploadsByBatch(batchGuid).AsEnumerable().Select(x => x.Field<string>("DOC_ID")).ToList();

                // The batch is deleted only after SendMail returns. If SendMail throws, the run
                // ends and the batch is tried again on the next run.
                syncSession.SendMail(uploadedDocumentIds, null, null, true);

                dal.ManualUploads.DeleteCompletedBatch(batchGuid);
            }

            // Marking pending notifications of completed uploads without notification as handled, that way we'll be able to tell that they're completed when they're cleaned.
            dal.ManualUploads.ClearCompletedUploadsWithoutNotification();
        }

        private static void HandleUploads(DAL dal, ApiSession syncSession)
        {
            DataTable pendingUploads = dal.ManualUploads.GetPendingUploads();

            foreach (DataRow pendingManualUpload in pendingUploads.AsEnumerable())
            {
                // ROOM_ID is read as a 64-bit integer and narrowed to int to match room ids. If no
                // user room matches, a null room is passed on to UploadManager.
                int roomId = (int)(long)pendingManualUpload["ROOM_ID"];
                IVDR virtualDataRoom = syncSession.SignInManager.UserRooms.FirstOrDefault(x => x.Id == roomId);

                var folderId = pendingManualUpload["FOLDER_ID"] as long?;
                bool sendNotification = (int)(long)pendingManualUpload["SEND_NOTIFICATION"] == 1;
                string fullPath = pendingManualUpload["FULL_PATH"] as string;
                string batchGuid = pendingManualUpload["BATCH_GUID"] as string;

                // Each row is marked uploading with its path and batch before it is handed to
                // UploadManager.
                dal.ManualUploads.SetUploadingState(fullPath, batchGuid);

                UploadManager.Instance.AddManualUpload(fullPath, virtualDataRoom, folderId, sendNotification, batchGuid);
            }
        }
    }
}
