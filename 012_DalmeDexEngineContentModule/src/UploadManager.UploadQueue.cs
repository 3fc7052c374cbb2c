/*
 * Runs the upload side of folder sync. AddCandidateToUploadQueue queues files, and the uploader's
 * progress, completion and failure events then update the shared upload queue, the uploaders map,
 * a counter guarded by m_Lock, the tray icon and the optional upload screen. A completed upload
 * writes the server's document info to the local database and to the file's private data. A failed
 * upload is requeued, reset to pending or ignored, depending on its status, and temp files and
 * database rows are cleaned up when it is given up. Folder renames and moves freeze the queued
 * uploads beneath them under a key and later thaw them with rewritten paths or remove them, while
 * helpers resolve rooms and parent folder ids and rate-limit message boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Concurrent;

using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;


using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Sync;
using GarriRex;
using GarriRex.Utils;
using SQLiteDal;
using UploadStatus = WELSAVO.Interfaces.UploadStatus;

namespace DalmeDex.Engine.ContentModule
{
    using Docs = IEnumerable<Dictionary<string, object>>;

    #region Classes
    public partial class UploadManager : IUploadManager
    {
        /// <summary>
        /// Logs every failed upload. When time tampering has been detected, it also logs that the
        /// function is exiting for that reason.
        /// </summary>
        internal void HandleUploadError(Exception ex)
        {
            Logger.Log.ErrorException("Failed upload operation", ex);

            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                Logger.Log.Error("Exiting function HandleUploadError due to Time Tampering");
                return;
            }
        }

        #region Upload Processing
        /// <summary>
        /// Stamps the candidate with its sync id before queueing, so the failure handler's requeues
        /// reuse the same id. A screen record is built only when a screen is open and the file
        /// exists, because CreateRecordFromFile returns null otherwise. The tray is told about one
        /// more uploading file whether or not a screen is shown.
        /// </summary>
        internal void AddCandidateToUploadQueue(SyncId sid, UploadOrUpdateCandidate candidate)
        {
            candidate.ID = sid;

            m_UploadsAndUpdatesQueue.AddCandidate(candidate);

            if (UploadScreen != null)
            {
                var statusRecord = CreateRecordFromFile(candidate.LocalPath);

                if (statusRecord != null)
                {
                    UploadScreen.DocumentUploadQueued(statusRecord);
                }
            }

            Sessions.Instance.SystemTrayIconForm.SetUploadingFiles(1, false);

            FileSysUtils.RefreshPath(candidate.LocalPath, WCFServer.Instance.SyncRootPath);
        }

        /// <summary>
        /// Adds each progress report to m_TotalProgress before the screen check, so the total grows
        /// even with no screen open. A report of 0 is treated as the start of an upload, but the
        /// queue entry is marked as during upload only while a screen is open and the file still
        /// exists.
        /// </summary>
        private void uploader_OnUploadProgressChanged(object sender, IFileRequestData fileRequestData, int progress, UploadStatus status)
        {
            m_TotalProgress += progress;

            if (UploadScreen == null)
            {
                return;
            }

            if (progress == 0)
            {
                var statusRecord = CreateRecordFromFile(fileRequestData.LocalPath);

                if (statusRecord != null)
                {
                    statusRecord.OperationStatus = SyncOperationStatus.InProgress;
                    m_UploadsAndUpdatesQueue.CandidateUploadMarkAsDuringUpload(fileRequestData.LocalPath);

                    UploadScreen.DocumentUploadStarted(statusRecord);
                }
            }
        }

        /// <summary>
        /// Failure path for an uploader. It first detaches this manager's handlers from the sender,
        /// then releases the started candidate from the queue, the uploaders map and the counter,
        /// and only after that branches on the status.
        /// </summary>
        private void uploader_OnUploadConflictedFailed(object sender, IFileRequestData fileRequestData, Exception error, UploadStatus status)
        {
            UnRegisterToUploaderEvents(sender);
            Logger.Log.Error($"{error} received while trying to upload: {fileRequestData.LocalPath}");

            // Looked up while it is still the started entry; the CandidateUploadFinished call that
            // follows closes that state.
            var candidate = m_UploadsAndUpdatesQueue.GetStartedCandidate(fileRequestData.LocalPath);

            m_UploadsAndUpdatesQueue.CandidateUploadFinished(fileRequestData.LocalPath);
            RemoveUploader(candidate.LocalPath);
            ReduceCounter();

            if (UploadScreen != null)
            {
                UploadScreen.DocumentUploadFinished(fileRequestData.LocalPath);
            }

            // Set by every outcome that gives the upload up for good. It drives the temp-file and
            // ManualUploads cleanup further down.
            bool ignoreFile = false;
            // Manual uploads carry a room and a batch guid and are tracked in the ManualUploads
            // table rather than through the sync monitor.
            var manualCandidate = candidate as ManualUploadCandidate;
            string roomName = null;

            if (manualCandidate != null)
            {
                roomName = manualCandidate.Room.Name;
            }

            // Requeued under the same id. RemoveUploadingFile(1) offsets the tray increment that
            // AddCandidateToUploadQueue has just made.
            if (UploadStatus.PolicyUpdateRequired == status) // This is a PU scenario
            {
                AddCandidateToUploadQueue(candidate.ID, candidate); // Re-add the candidate once we get the proper notification
                Sessions.Instance.SystemTrayIconForm.RemoveUploadingFile(1);
            }
            else if (UploadStatus.OperationCancelled == status)
            {
                // A cancelled sync upload is handed back to the sync monitor as a file change in
                // its room and then ignored. A cancelled manual upload is reset to pending in the
                // database, and its ManualUploads row survives because ignoreFile stays false.
                if (manualCandidate == null)
                {
                    SyncMonitor.Instance.FileChanged(fileRequestData.LocalPath, FileSysUtils.ExtractRoomName(fileRequestData.LocalPath, WCFServer.Instance.SyncRootPath));
                    ignoreFile = true;
                }
                else
                {
                    Logger.Log.Warn($"[Manual Upload] Unable to upload path:{manualCandidate.LocalPath} batch:{manualCandidate.BatchGuid} because it is locked, resetting upload state to pending.");
                    using (DAL db = new DAL(Sessions.Instance.DatabasePath))
                    {
                        db.ManualUploads.ResetUploadingState(manualCandidate.LocalPath, manualCandidate.BatchGuid);
                    }
                }
            }
            else
            {
                // Retryable failures add to the path's error counter and are requeued while the
                // returned count stays below MaxFailedOpsAttempts. For example, with a limit of 3,
                // returned counts of 1 and 2 requeue the file and a returned 3 gives it up.
                if (TryAgain(status, candidate))
                {
                    var err = new ServerOperationError(candidate.LocalPath, OperationType.Upload, error, roomName);

                    if (SyncErrorHandler.Instance.AddToServerOperationErrorCounter(err) < Settings.Default.MaxFailedOpsAttempts)
                    {
                        AddCandidateToUploadQueue(candidate.ID, candidate); // Re-add the candidate - exponential back off
                        Sessions.Instance.SystemTrayIconForm.RemoveUploadingFile(1);
                    }
                    else
                    {
                        ignoreFile = true;
                        Logger.Log.Info(err.ToString());

                        // Only sync uploads get their path refreshed once retries run out; manual
                        // ones are cleaned up through the ignoreFile block below.
                        if (manualCandidate == null)
                        {
                            FileSysUtils.RefreshPath(candidate.LocalPath, WCFServer.Instance.SyncRootPath);
                        }
                    }
                }
                else
                {
                    // Non-retryable failures always ignore the path. An error is recorded only if
                    // the file still exists locally; a vanished file is just logged.
                    ignoreFile = true;

                    if (File.Exists(candidate.LocalPath) && (status != UploadStatus.PolicyUpdateRequired))
                    {
                        var err = new ServerOperationError(fileRequestData.LocalPath, OperationType.Upload, error, roomName);

                        PathIgnored(candidate.LocalPath, err);

                        // An unread error raises the error event once and is then marked as read
                        // on this error object.
                        if (err.Unread)
                        {
                            SyncErrorHandler.Instance.FireErrorRaised();
                            err.Unread = false;
                        }
                    }
                    else
                    {
                        Logger.Log.Debug("Skipped creating an error for {0} since it doesn't exist anymore.", candidate.LocalPath);
                    }
                }
            }

            if (ignoreFile)
            {
                // The temp-upload row keyed by the original path is deleted. The temp file is
                // deleted only when its path differs from the local path (compared
                // case-insensitively), so the user's own file is not removed here, and a failed
                // delete is only logged.
                if (!string.IsNullOrEmpty(candidate.TmpPath))
                {
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.TempUploads.DeleteByOriginalPath(candidate.LocalPath);
                    }

                    try
                    {
                        if (!candidate.TmpPath.Equals(candidate.LocalPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            File.Delete(candidate.TmpPath);
                        }
                    }
                    catch (SystemException ex)
                    {
                        Logger.Log.WarnException($"Failed to delete tmp file: " + candidate.TmpPath, ex);
                    }
                }

                if (manualCandidate != null)
                {
                    using (var db = new DAL(Sessions.Instance.DatabasePath))
                    {
                        db.ManualUploads.DeleteUpload(manualCandidate.LocalPath, manualCandidate.BatchGuid);
                    }
                }
            }

            // An empty queue puts the tray back into its idle state.
            if (m_UploadsAndUpdatesQueue.Count == 0)
            {
                Sessions.Instance.SystemTrayIconForm.SetUploadingFiles(0, true);
            }
        }

        /// <summary>
        /// Returns true only for manual uploads, or for files in a room the sync monitor reports as
        /// synced. Even then, the status must be none of the listed authorisation, permission,
        /// limit, unknown-file and web-client statuses, and not ToMyDocsLimit. For example,
        /// Forbidden, or any status for a file in an unsynced room, gives false and sends the
        /// caller to the ignore branch.
        /// </summary>
        private static bool TryAgain(UploadStatus status, UploadOrUpdateCandidate candidate)
        {
            var manualSync = candidate is ManualUploadCandidate;
            var isRoomSynced = SyncMonitor.Instance.IsRoomSynced(FileSysUtils.ExtractRoomName(candidate.LocalPath, WCFServer.Instance.SyncRootPath));

            if (manualSync || isRoomSynced)
            {
                if ((status != UploadStatus.UnAuthorized) &&
                    (status != UploadStatus.UnknownFile) &&
                    (status != UploadStatus.AccessDenied) &&
                    (status != UploadStatus.ToServerLimit) &&
                    (status != UploadStatus.WebClientException) &&
                    (status != UploadStatus.NoPermissions) &&
                    (status != UploadStatus.Forbidden))
                {
                    if (status != UploadStatus.ToMyDocsLimit)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Success path. It detaches the handlers and clears the temp upload, then records the
        /// result, either in ManualUploads with the server uid or in the sync documents table.
        /// Finally it releases the candidate from the queue, the uploaders map and the counter,
        /// clears any earlier server error for the path and takes the path off the ignore list.
        /// </summary>
        private void uploader_OnUploadCompleted(object sender, IFileRequestData fileRequestData, string uid, string uri, string previewUri,
            UploadResult result)
        {
            var objUploader = sender as FileUploader;
            UnRegisterToUploaderEvents(sender);

            var candidate = m_UploadsAndUpdatesQueue.GetStartedCandidate(fileRequestData.LocalPath);
            var manualCandidate = candidate as ManualUploadCandidate;

            // The uploader's hash is passed through. When it is empty and a separate temp file
            // exists, the returned hash is computed from that temp file before the file is
            // deleted.
            var hash = RemoveTempUpload(candidate, objUploader.Hash);

            if (manualCandidate != null)
            {
                using (var db = new DAL(Sessions.Instance.DatabasePath))
                {
                    db.ManualUploads.SetCompletedState(manualCandidate.LocalPath, manualCandidate.BatchGuid, uid);
                }
            }
            else
            {
                SaveUploadedDocToDB(sender, uid, candidate, hash);
            }

            m_UploadsAndUpdatesQueue.CandidateUploadFinished(fileRequestData.LocalPath);
            RemoveUploader(candidate.LocalPath);
            ReduceCounter();

            // Passes -1 here, against the 1 passed to SetUploadingFiles when the file was queued.
            Sessions.Instance.SystemTrayIconForm.SetUploadingFiles(-1, false);

            if (m_UploadsAndUpdatesQueue.Count == 0)
            {
                Sessions.Instance.SystemTrayIconForm.SetUploadingFiles(0, true);
            }

            m_CurrentFileIndex++;

            // An error carrying only the path and the operation type is used to clear any earlier
            // upload error stored for this path.
            var serverErr = new ServerOperationError(candidate.LocalPath, OperationType.Upload, null, null);
            SyncErrorHandler.Instance.ClearServerOperationError(serverErr);
            RemoveFromIgnorePath(candidate.LocalPath);
            DownloadManager.Instance.LastFileUploadedOrDownloaded = candidate.LocalPath;

            if (UploadScreen != null)
            {
                UploadScreen.DocumentUploadFinished(fileRequestData.LocalPath);
            }
        }

        /// <summary>
        /// Fetches the uploaded document's server info through a fresh sync session, then stores it
        /// in SyncDocs and in the file's private data. Any exception, including a missing session,
        /// goes to HandleUploadError. The method still returns the path chosen so far, which is
        /// empty if it failed before the path was picked.
        /// </summary>
        private string SaveUploadedDocToDB(object sender, string docId, UploadOrUpdateCandidate candidate, string hash)
        {
            var currentPath = string.Empty;
            IDocumentInfo doc = null;

            try
            {
                var session = Sessions.Instance.GetSyncUserSession(); // Must get it fresh - otherwise we might not get the right session

                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                doc = session.GetDocumentInfo(docId, candidate.Room.Id);

                var downloadType = DownloadType.Original;
                // Uses modifiedDate when it is set and otherwise parses lastUpdated; either way
                // the value is converted to UTC.
                var serverDate = ((doc.modifiedDate != default(DateTime)) ? doc.modifiedDate.ToUniversalTime() :
                                 DateTime.Parse(doc.lastUpdated).ToUniversalTime());

                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // doc.name gives the server's file name in the same folder. That path is used
                    // only when a file by that name exists locally; otherwise the original path is
                    // kept.
                    var newFilePath = Path.Combine(Path.GetDirectoryName(candidate.LocalPath), doc.name); // Handle automatic rename of the file by server

                    currentPath = (File.Exists(newFilePath) ? newFilePath : candidate.LocalPath);

                    // If the room is no longer in the database, nothing is stored and the file's
                    // private data is left as it was.
                    if (!dal.Rooms.RoomExists(Sessions.Instance.SyncServer, candidate.Room.Id))
                    {
                        return currentPath; // Folder was deleted - even though it doesn't seem to be the case since we got the doc id.
                    }

                    // When neither the uploader nor the temp copy supplied a hash, the file at the
                    // chosen path is hashed.
                    if (string.IsNullOrEmpty(hash))
                    {
                        hash = FileSysUtils.CalculateHashStr(currentPath);
                    }

                    // Stores the document under the chosen path, with the server guid and version,
                    // the server date, the hash, the local file-system id, the viewer url and the
                    // encoded permissions.
                    dal.SyncDocs.InsertOrUpdateDocument(currentPath, candidate.Room.Id, doc.guid, 1, serverDate, doc.documentCurrentVersion.currentVersionUuid, (int)downloadType,
                        hash, candidate.ID.FileSystemId.ToString(), doc.viewerUrl, PermissionUtils.EncodePermissions(doc.permissionsJson));

                    // A document that already has annotations is flagged so that its annotations
                    // are downloaded again.
                    if (dal.SyncDocs.HasAnnotations(doc.guid))
                    {
                        dal.SyncDocs.ForceAnnotationsDownload(doc.guid, true);
                    }

                    // When the server renamed the file, the row for the original local path also
                    // has its sync state updated.
                    if (currentPath != candidate.LocalPath)
                    {
                        dal.SyncDocs.SetSyncStateByPath(candidate.LocalPath, 1);
                    }
                }

                // The private data carries the new server guid and version ids, while the
                // annotation date and flag are copied from the candidate's existing sync id.
                FileSysUtils.SetFilePrivateData(currentPath, SyncMonitor.Instance.IgnoreOnceFiles, serverDate,
                    new SyncId(doc.guid, doc.documentCurrentVersion.currentVersionUuid, doc.room, session.Connection.ServerHostName,
                    candidate.ID.FileSystemId, ItemType.File, currentPath, downloadType)
                    { LastAnnotationsDate = candidate.ID.LastAnnotationsDate, HasAnnotations = candidate.ID.HasAnnotations });
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }

            return currentPath;
        }

        /// <summary>
        /// Deletes the temp-upload row and temp file of a candidate that has a temp path, and
        /// returns the hash to use. That is the given hash, or, when it is empty and the temp file
        /// is separate from the local file, a hash of the temp file taken just before deletion.
        /// With no temp path, the input hash comes back unchanged. A hashing or delete failure is
        /// logged, and the hash so far is returned.
        /// </summary>
        private static string RemoveTempUpload(UploadOrUpdateCandidate candidate, string hash)
        {
            if (!string.IsNullOrEmpty(candidate.TmpPath))
            {
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.TempUploads.DeleteByOriginalPath(candidate.LocalPath);
                }

                try
                {
                    if (!candidate.TmpPath.Equals(candidate.LocalPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (string.IsNullOrEmpty(hash))
                        {
                            hash = FileSysUtils.CalculateHashStr(candidate.TmpPath);
                        }

                        File.Delete(candidate.TmpPath);
                    }
                }
                catch (SystemException ex)
                {
                    Logger.Log.WarnException($"Failed to delete tmp file: " + candidate.TmpPath, ex);
                }
            }

            return hash;
        }

        /// <summary>
        /// Detaches all five handlers, including both conflict handlers whichever one was attached,
        /// since removing a delegate that is not attached does nothing. Senders that are not a
        /// FileUploader are ignored.
        /// </summary>
        private void UnRegisterToUploaderEvents(object sender)
        {
            var objUploader = sender as FileUploader;

            if (objUploader != null)
            {
                objUploader.OnUploadCompleted -= new DalmeDexUploadCompletedEventHandler(uploader_OnUploadCompleted);
                objUploader.OnConflictedUploadFailed -= new DalmeDexUploadFailedEventHandlerEx(uploader_OnUploadConflictedFailed);
                objUploader.OnUploadProgressChanged -= new DalmeDexUploadProgressChangedEventHandler(uploader_OnUploadProgressChanged);

                objUploader.OnConflictOccured -= new FileUploader.ConflictOccuredHandler(uploader_OnSyncConflictOccured);
                objUploader.OnConflictOccured -= new FileUploader.ConflictOccuredHandler(uploader_OnExternalUploadConflictOccured);
            }
        }
        #endregion

        #region Rename/Move backend
        /// <summary>
        /// Returns a Pending record with the file's name, full path and size, or null when the file
        /// does not exist; callers skip the screen update on null.
        /// </summary>
        private StatusRecord CreateRecordFromFile(string fullPath)
        {
            var fi = new FileInfo(fullPath);

            if (fi.Exists)
            {
                return new StatusRecord(fi.Name, fi.FullName, SyncOperationStatus.Pending, (ulong)fi.Length, fi.FullName);
            }

            return null;
        }

        /// <summary>
        /// A rename queues a RenameCandidate. A move also looks up the new parent folder id in the
        /// database and queues a MoveCandidate.
        /// </summary>
        private void AddFileToRenameQueue(DAL dal, SyncId id, string oldPath, string newPath, int roomId, string docId, bool isRename)
        {
            if (isRename)
            {
                m_RenameQueue.Add(new RenameCandidate(docId, newPath, oldPath, roomId, id));
            }
            else // It's a move operation
            {
                var parentFolderId = GetParentFolderId(newPath, dal); // null means parent is a WS itself

                m_RenameQueue.Add(new MoveCandidate(docId, newPath, oldPath, roomId, parentFolderId, id));
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Returns true when a folder or file already occupies the target path, after showing a
        /// warning through ShowAsync. The warning text depends on whether the sync monitor has a
        /// synced room with that name.
        /// </summary>
        private bool WSAlreadyExists(string targetPath)
        {
            if (Directory.Exists(targetPath) || File.Exists(targetPath))
            {
                string warningMessage = null;
                string folder = Path.GetFileName(targetPath);

                if (SyncMonitor.Instance.IsRoomSynced(folder))
                {
                    warningMessage = string.Format(Properties.Resources.WSWithSameNameErrorText, folder);
                }
                else
                {
                    warningMessage = string.Format(Properties.Resources.FolderWithSameNameErrorText, folder);
                }

                if (!string.IsNullOrEmpty(warningMessage))
                {
                    WDMessageBox.ShowAsync(warningMessage, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs a sync session and throws NoSessionFoundException without one; returns null when
        /// the user has no room with this id.
        /// </summary>
        private IVDR GetRoomById(int roomId)
        {
            var session = Sessions.Instance.GetSyncUserSession();

            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            return session.SignInManager.UserRooms.FirstOrDefault(r => r.Id == roomId);
        }

        /// <summary>
        /// Same as the id lookup, but matches the room name ignoring case.
        /// </summary>
        private IVDR GetRoomByName(string roomName)
        {
            var session = Sessions.Instance.GetSyncUserSession();

            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            return session.SignInManager.UserRooms.FirstOrDefault(r => string.Equals(r.Name, roomName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns null when the user may not perform this operation in the file's room and parent
        /// folder. A failure to read the last write time is logged and leaves the default DateTime.
        /// </summary>
        internal UploadOrUpdateCandidate CreateUploadCandidate(DAL dal, string localPath, OperationType ot)
        {
            var localLMTUtc = default(DateTime);

            try
            {
                localLMTUtc = File.GetLastWriteTime(localPath); // Can't use FileInfo.LastWriteTimeUtc since the server will think the file was modified
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Faild to get last write time for: " + localPath, ex);
            }

            var room = GetRoom(localPath);

            var newParentFolder = GetParentFolderId(localPath, dal);

            if (!PermittedToOpInRoom(room, newParentFolder, dal, ot, ItemType.File))
            {
                return null;
            }

            return new UploadOrUpdateCandidate(localPath, newParentFolder, room, localLMTUtc, ot);
        }

        /// <summary>
        /// Unlike CreateUploadCandidate, the room and parent folder come from the caller and no
        /// permission check is made.
        /// </summary>
        internal UploadOrUpdateCandidate CreateManualUploadCandidate(string localPath, IVDR room, long? parentFolderID, OperationType ot, bool sendNotification, string batchGuid)
        {
            var localLMTUtc = default(DateTime);

            try
            {
                localLMTUtc = File.GetLastWriteTime(localPath); // Can't use FileInfo.LastWriteTimeUtc since the server will think the file was modified
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Faild to get last write time for: " + localPath, ex);
            }

            return new ManualUploadCandidate(localPath, parentFolderID, room, localLMTUtc, ot, sendNotification, batchGuid);
        }

        /// <summary>
        /// Returns null when the sync monitor has no room with the name taken from the path.
        /// Otherwise the room is looked up again by id in the fresh session's room list, which can
        /// also give null.
        /// </summary>
        internal IVDR GetRoom(string localPath)
        {
            var syncedRoom = default(IVDR);
            var roomName = FileSysUtils.ExtractRoomName(localPath, WCFServer.Instance.SyncRootPath);
            syncedRoom = SyncMonitor.Instance.GetRoomByName(roomName);

            if (syncedRoom == null) // Every file we upload must be in a WS which we sync
            {
                return null;
            }

            var session = Sessions.Instance.GetSyncUserSession(); // Must get it fresh - otherwise we might not get the right session

            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            syncedRoom = session.SignInManager.UserRooms.FirstOrDefault(r => r.Id == syncedRoom.Id);

            return syncedRoom;
        }
        #endregion

        #region Uploaders List
        /// <summary>
        /// m_UploadCounter is only changed under m_Lock, the same lock that guards the uploaders
        /// map.
        /// </summary>
        private void AddToCounter(int amount)
        {
            lock (m_Lock)
            {
                m_UploadCounter += amount;
            }
        }

        /// <summary>
        /// Returns the count after the decrement, read under the same lock.
        /// </summary>
        private int ReduceCounter()
        {
            var retVal = 0;

            lock (m_Lock)
            {
                m_UploadCounter--;
                retVal = m_UploadCounter;
            }

            return retVal;
        }

        /// <summary>
        /// Dictionary.Add throws if an uploader is already registered for this path.
        /// </summary>
        private void AddUploader(string path, FileUploader uploader)
        {
            lock (m_Lock)
            {
                m_Uploaders.Add(path, uploader);
            }
        }

        private void RemoveUploader(string path)
        {
            lock (m_Lock)
            {
                m_Uploaders.Remove(path);
            }
        }

        /// <summary>
        /// Handle uploaders (and such) changes based on a rename operation of a parent folder
        /// </summary>
        /// <param name="oldPath"></param>
        /// <param name="newPath"></param>
        private void RenamePathInQueues(string oldPath, string newPath)
        {
            // Both paths need to end with a backslash for the replacement to work (since full paths contain the file separator)
            oldPath = oldPath + Path.DirectorySeparatorChar;
            newPath = newPath + Path.DirectorySeparatorChar;

            // Every queue gets the same separator-terminated prefixes. For example, renaming ...\A
            // to ...\B passes ...\A\ and ...\B\, so a sibling path starting ...\AB\ does not share
            // the old prefix.
            m_RenameQueue.RenamePath(oldPath, newPath);
            m_UploadsAndUpdatesQueue.RenamePath(oldPath, newPath);
            m_DeleteQueue.RenamePath(oldPath, newPath);
            // The folder (already renamed) should be added to the queue's deleted candidates list
            // so that it can be renamed on the server when we finish uploading its content.
            m_FolderCreateQueue.RenamePath(oldPath, newPath, false /*rename*/);
            m_FolderDeleteQueue.RenamePath(oldPath, newPath, true);
            m_FolderRenameQueue.RenamePath(oldPath, newPath, false /*rename*/);
        }

        /// <summary>
        /// Shows the permissions error at most once per PermissionsMessagePopIntervalInMinutes, and
        /// never while one is already open. The time is stamped under the lock before the thread
        /// starts, so concurrent callers within the interval are refused. The box runs on its own
        /// STA thread so the caller does not wait for it. Example: with an interval of 10 and the
        /// last box shown 4 minutes ago, 4 &gt; 10 is false and nothing is shown.
        /// </summary>
        private void ShowPermissionsMessageIfRequired(ServerOperationError err)
        {
            lock (m_PermissionsMessageLock)
            {
                var timeSinceLastMessage = (DateTime.Now - m_LastPermissionsMessageTime).TotalMinutes;

                if ((timeSinceLastMessage > Settings.Default.PermissionsMessagePopIntervalInMinutes) && !m_IsPermissionsMessageOpen)
                {
                    m_LastPermissionsMessageTime = DateTime.Now;

                    var thread = new Thread(() =>
                    {
                        try
                        {
                            m_IsPermissionsMessageOpen = true;
                            WDMessageBox.ShowHTML(err.FullErrorHTML, Properties.Resources.SyncProductName, WDMBButton.Close, WDMBIcon.Information);
                            m_IsPermissionsMessageOpen = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.ErrorException("Failed to pop up message box", ex);
                        }
                    });

                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Uses the same rate limiting as the permissions message, with its own lock, timestamp and
        /// open flag, but shares the interval setting. forceShow bypasses both checks and leaves
        /// the timestamp untouched, so a forced box does not delay the next regular one.
        /// </summary>
        private void ShowHtmlPoliciesErrorMessageIfRequired(string errorHtml, bool forceShow = false)
        {
            lock (m_PoliciesErrorMessageLock)
            {
                var timeSinceLastMessage = (DateTime.Now - m_LastPoliciesErrorMessageTime).TotalMinutes;

                if (((timeSinceLastMessage > Settings.Default.PermissionsMessagePopIntervalInMinutes) && !m_IsPoliciesErrorMessageOpen) || forceShow)
                {
                    if (!forceShow)
                    {
                        m_LastPoliciesErrorMessageTime = DateTime.Now;
                    }

                    var thread = new Thread(() =>
                    {
                        try
                        {
                            m_IsPoliciesErrorMessageOpen = true;
                            WDMessageBox.ShowHTML(errorHtml, Properties.Resources.SyncProductName, WDMBButton.Close, WDMBIcon.Information);
                            m_IsPoliciesErrorMessageOpen = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.ErrorException("Failed to pop up message box", ex);
                        }
                    });

                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Drops queued file and folder deletions that fall under this folder.
        /// </summary>
        private void RemoveDeletedCandidates(string localFolderPath)
        {
            // The folder path needs to end with a backslash for the deletion to work (since full paths contain the file separator)
            localFolderPath = localFolderPath + Path.DirectorySeparatorChar;

            m_DeleteQueue.RemoveDeletedCandidates(localFolderPath);
            m_FolderDeleteQueue.RemoveDeletedCandidates(localFolderPath);
        }

        private List<UploadOrUpdateCandidate> FindUploadersByRoom(int roomId)
        {
            return m_UploadsAndUpdatesQueue.GetCandidatesByRoom(roomId);
        }

        /// <summary>
        /// Collects the room's queued candidates under the folder and stores them under the key for
        /// a later thaw or removal. Each one is marked frozen, and Kill is set on any uploader
        /// running for it. m_ChangedFolderUploads is locked before m_Lock; code taking both keeps
        /// that order.
        /// </summary>
        private void FreezeUploadsByPath(int roomId, string path, string key)
        {
            var candidates = m_UploadsAndUpdatesQueue.GetCandidatesByFolder(roomId, path);

            lock (m_ChangedFolderUploads)
            {
                m_ChangedFolderUploads[key] = candidates;

                lock (m_Lock)
                {
                    foreach (var candidate in candidates)
                    {
                        Logger.Log.Debug("Freezing " + candidate.LocalPath);
                        candidate.IsFrozen = true;

                        FileUploader uploader;
                        m_Uploaders.TryGetValue(candidate.LocalPath, out uploader);

                        if (uploader != null)
                        {
                            uploader.Kill = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites each frozen candidate whose path starts with the old folder prefix
        /// (case-insensitive), unfreezes every candidate, then forgets the key. Example: with old
        /// C:\S\R\A and new C:\S\R\B, C:\S\R\A\f.txt becomes C:\S\R\B\f.txt. A missing key is
        /// logged and nothing is thawed.
        /// </summary>
        private void ThawUploadsByPath(int roomId, string oldPath, string newPath, string key)
        {
            lock (m_ChangedFolderUploads)
            {
                List<UploadOrUpdateCandidate> candidates;
                m_ChangedFolderUploads.TryGetValue(key, out candidates);

                if (candidates == null)
                {
                    Logger.Log.Warn($"Failed to get folder candidates for: " + key);
                    return;
                }

                oldPath = oldPath + Path.DirectorySeparatorChar;
                newPath = newPath + Path.DirectorySeparatorChar;

                var oldRelative = FileSysUtils.ExtractRelativePath(oldPath.TrimEnd(Path.DirectorySeparatorChar), WCFServer.Instance.SyncRootPath);
                var newRelative = FileSysUtils.ExtractRelativePath(newPath.TrimEnd(Path.DirectorySeparatorChar), WCFServer.Instance.SyncRootPath);

                foreach (var candidate in candidates)
                {
                    Logger.Log.Debug("Thawing and renaming " + candidate.LocalPath);
                    if (candidate.LocalPath.StartsWith(oldPath, StringComparison.InvariantCultureIgnoreCase))
                        candidate.LocalPath = newPath + candidate.LocalPath.Substring(oldPath.Length);
                    candidate.IsFrozen = false;
                }

                m_ChangedFolderUploads.Remove(key);
            }
        }

        /// <summary>
        /// Removes from the upload queue every candidate frozen under the given key, then forgets
        /// the key. A missing key is only logged.
        /// </summary>
        private void RemoveUploadsByPath(int roomId, string path)
        {
            lock (m_ChangedFolderUploads)
            {
                List<UploadOrUpdateCandidate> candidates;
                m_ChangedFolderUploads.TryGetValue(path, out candidates);

                if (candidates == null)
                {
                    Logger.Log.Warn($"Failed to get folder candidates for: " + path);
                    return;
                }

                foreach (var candidate in candidates)
                {
                    m_UploadsAndUpdatesQueue.RemoveUploadOrUpdateCandidate(candidate.LocalPath);
                }

                m_ChangedFolderUploads.Remove(path);
            }
        }

        /// <summary>
        /// Freezes the uploads under the old folder before queueing the folder rename or move. They
        /// are stored under the key "old:new", which is the key ThawUploadsByPath and
        /// RemoveUploadsByPath look up.
        /// </summary>
        private void AddFolderToRenameOrMoveQueue(SyncId sid, string oldPath, string newPath, int roomId, bool moved)
        {
            var key = oldPath + ":" + newPath;

            FreezeUploadsByPath(roomId, oldPath, key);

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // The folder id comes from the sync id's server id when present, else from the
                // database row for its local file-system id, and otherwise stays -1.
                long folderId = -1;

                if ((sid != null) && !string.IsNullOrEmpty(sid.ServerId))
                {
                    folderId = long.Parse(sid.ServerId);
                }
                else if (sid != null)
                {
                    var folderInfo = dal.SyncDirs.GetFolderByLocalId(sid.FileSystemId.ToString());

                    if (folderInfo != null)
                    {
                        folderId = (long)folderInfo["FOLDER_ID"];
                    }
                }

                if (!moved)
                {
                    Logger.Log.Debug($"adding {oldPath}=>{newPath} to folder rename queue");
                    m_FolderRenameQueue.Add(new FolderRenameCandidate(roomId, folderId, oldPath, newPath, sid));
                }
                else // It's a move operation
                {
                    var parentId = GetParentFolderId(newPath, dal);
                    Logger.Log.Debug($"adding {oldPath}=>{newPath} to folder move queue");
                    m_FolderRenameQueue.Add(new FolderMoveCandidate(roomId, folderId, oldPath, newPath, parentId, sid));
                }

                dal.SyncDirs.SetSyncStateByPath(oldPath, 2);
            }
        }

        /// <summary>
        /// Returns ROOT_PARENT_ID when the file sits directly in the room folder. Otherwise it
        /// returns the database folder id of the parent directory, or -1 when that folder is not in
        /// the database.
        /// </summary>
        internal long? GetParentFolderId(string localPath, DAL dal)
        {
            bool containingWSIsParent = ParentIsWS(localPath);
            long? newParentFolder = -1;

            if (containingWSIsParent)
            {
                newParentFolder = ROOT_PARENT_ID;
            }
            else
            {
                var folderInfo = dal.SyncDirs.GetFolderByPath(Path.GetDirectoryName(localPath));
                if (folderInfo != null)
                {
                    newParentFolder = (long)folderInfo["FOLDER_ID"];
                }
            }

            return newParentFolder;
        }

        /// <summary>
        /// Compares the folder's files, by file-system id and ignoring case, with the documents the
        /// database lists for that folder. Each document whose LOCAL_ID is not found on disk goes
        /// to PathIgnored with a download NoPermissions error. A folder that does not exist returns
        /// at once.
        /// </summary>
        private void LookForMissingFiles(DAL dal, string folderPath)
        {
            var info = new DirectoryInfo(folderPath);

            if (!info.Exists)
            {
                return;
            }

            var files = info.GetFiles();
            var existingInFS = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var file in files)
            {
                existingInFS.Add(FileSysUtils.GetFileSystemID(file).ToString());
            }

            var docs = dal.SyncDocs.GetDocsInSpecificFolder(folderPath);
            foreach (DataRow row in docs.AsEnumerable())
            {
                var id = row["LOCAL_ID"] as string;
                var path = row["FULL_PATH"] as string;

                if (!existingInFS.Contains(id))
                {
                    // If the file doesn't exist in the file system,
                    // it's probably missing as a result of Permissions NS
                    PathIgnored(path, new ServerOperationError(path, OperationType.Download, new NoPermissionsException(), null));
                }
            }
        }

        /// <summary>
        /// Registers the dialog in m_OpenShareDialogs by path before wiring its events and showing
        /// it. Any exception while creating, registering or showing it is logged rather than
        /// thrown.
        /// </summary>
        private void ShowShareDialog(string path, bool isOutsideFolder, bool sameVolume)
        {
            try
            {
                ShareWorkspaceDialog dialog = new ShareWorkspaceDialog(path, isOutsideFolder, sameVolume);
                m_OpenShareDialogs.Add(path, dialog);

                dialog.ShareButtonClicked += new WSShareActionEventHandler(shareDialog_ShareButtonClicked);
                dialog.FormClosed += new FormClosedEventHandler(shareDialog_FormClosed);
                dialog.AdvancedLinkClicked += new WSShareActionEventHandler(shareDialog_AdvancedLinkClicked);

                dialog.Show();
                dialog.SetFocus();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to show share dialog for path: " + path, ex);
            }
        }
        #endregion
    }
    #endregion
}
