/*
 * Pushes locally queued changes to the server through an ApiSession: file and folder deletions,
 * folder creation, folder renames and moves, and room creation, rename and deletion. After each
 * server call it aligns the local SQLite records, sync ids and on-disk folders with the server's
 * answer. Each method walks what GetCopy returns for its own queue field. Most of them remove a
 * candidate only when it is done, judged pointless, or has failed MaxFailedOpsAttempts times as
 * counted by SyncErrorHandler; anything else stays queued for the next call. Candidates whose
 * server or folder id is still unknown are resolved from the DAL by path or by local file-system
 * id, and they wait while create or rename queues that could produce that record are non-empty.
 */
namespace DalmeDex.Engine.ContentModule
{
    using System;
    using DalmeDex.Engine.ManagedInterfaces;
    using DalmeDex.Engine.ServerInterop;
    using WELSAVO.Interfaces;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using SQLiteDal;
    using WELSAVO.SrvCalls.Logic;
    using System.Data;
    using GarriRex.Utils;
    using DalmeDex.UI.Common;

    public partial class UploadManager : IUploadManager, IUploadManagerCommon
    {
        /// <summary>
        /// Sends each queued file deletion to the server. Once the call succeeds, or the server
        /// reports the document already gone, it deletes the document row, its license record, the
        /// cached user license and the annotations file, and clears any recorded delete error for
        /// the path. Failures are counted per path through SyncErrorHandler, and the candidate is
        /// dropped once the count reaches MaxFailedOpsAttempts.
        /// </summary>
        private void DeleteFilesOnServer(ApiSession session, DAL dal)
        {
            // Removals below act on m_DeleteQueue itself, not on the sequence returned by GetCopy
            // that drives this loop.
            foreach (DeleteCandidate candidate in m_DeleteQueue.GetCopy())
            {
                // Set only after the candidate is dequeued. This lets the outer catch tell a
                // failure of the final annotations step from a failure of the server or DB work.
                bool shouldDeleteAnnotations = false;

                try
                {
                    Logger.Log.Debug("Deleting file {0}", candidate.Path);

                    try
                    {
                        // A candidate without a Guid has not been matched to a server document
                        // yet, so its id and room are read from the document row found by its
                        // path.
                        if (String.IsNullOrEmpty(candidate.Guid))
                        {
                            var fileRow = dal.SyncDocs.GetDocumentByPath(candidate.Path);
                            if (fileRow == null)
                            {
                                Logger.Log.Debug($"file with path={candidate.Path} not found in db yet");
                                // While uploads or renames are pending, one of them may still
                                // create the row for this path, so the candidate stays queued.
                                // With both queues empty it is dropped. In neither case is a
                                // failure counted.
                                if(m_UploadsAndUpdatesQueue.Count == 0 && m_RenameQueue.Count == 0)
                                {
                                    Logger.Log.Debug("No more uploads or renames to create files so removing file  " + candidate.Path);
                                    m_DeleteQueue.Remove(candidate);
                                }
                                continue;
                            }

                            candidate.Guid = fileRow["DOC_ID"] as string;
                            // ROOM_ID comes back boxed as a long, and unboxing needs the exact
                            // type, hence the cast to long before narrowing to int.
                            candidate.RoomId = (int)(long)fileRow["ROOM_ID"];
                        }

                        // Guid and RoomId are written back to the candidate above, so a retry
                        // after a failure here skips the DB lookup.
                        session.DeleteDocumentFromWorkspace(candidate.Guid, candidate.RoomId, DeviceType.DesktopWin);
                    }
                    catch (ServerException e)
                    {
                        // Ignore the errors "file not found" and "already deleted".
                        if (e.ServerCode != ServerCodes.DOCUMENT_DOESNT_EXIST && e.ServerCode != ServerCodes.DOC_ALREADY_DELETED) throw;
                    }

                    // Local cleanup runs after a successful server delete and also after
                    // DOCUMENT_DOESNT_EXIST or DOC_ALREADY_DELETED, since in each case the
                    // document no longer exists on the server.
                    dal.SyncDocs.DeleteDocumentById(candidate.Guid);
                    dal.Licenses.LicenseDelete(SyncUtils.Instance.GetActiveSyncUserEmail(), candidate.Guid, "");
                    RMS.LicenseCache.CacheManager.Instance.DeleteUserLicense(candidate.Guid);

                    ServerOperationError error = new ServerOperationError(candidate.Path, OperationType.Delete);
                    // The error being cleared is built from the same path and Delete type as the
                    // error counted in the catch below.
                    SyncErrorHandler.Instance.ClearServerOperationError(error);

                    // The candidate leaves the queue before the annotations file is removed, so a
                    // failure in that last step does not repeat the server delete.
                    m_DeleteQueue.Remove(candidate);
                    shouldDeleteAnnotations = true;

                    SyncUtils.Instance.DeleteAnnotationsFile(candidate.Guid, candidate.RoomId);
                }
                catch (Exception e)
                {
                    ServerException se = e as ServerException;
                    
                    // A DOCUMENT_DOESNT_EXIST that reaches this catch ends further attempts at
                    // once, without touching the failure counter.
                    if (se != null && se.ServerCode == ServerCodes.DOCUMENT_DOESNT_EXIST)
                    {
                        Logger.Log.Warn($"Stopping the attemtps to delete {candidate.Path} since it doesn't exist on server");
                        m_DeleteQueue.Remove(candidate);
                    }
                    else if (shouldDeleteAnnotations)
                    {
                        // Only the annotations step failed here. The document is already gone from
                        // the server, the DB and the queue, so the error is just logged.
                        Logger.Log.ErrorException(string.Format("Failed to delete annoattions file for file {0} in room {1}",
                            candidate.Path, candidate.RoomId), e);
                    }
                    else
                    {
                        // Codes in EXTERNAL_REPO_CODES go through AddPermanentServerOperationError
                        // and all others through AddToServerOperationErrorCounter. Both return the
                        // count that is compared with MaxFailedOpsAttempts; for example, with a
                        // limit of 3, the third counted failure for the same path removes the
                        // candidate.
                        int failCount = 0;

                        ServerOperationError error = new ServerOperationError(candidate.Path, OperationType.Delete, e);
                        if (se != null && EXTERNAL_REPO_CODES.Contains(se.ServerCode))
                        {
                            failCount = SyncErrorHandler.Instance.AddPermanentServerOperationError(error);
                        }
                        else
                        {

                            failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);
                        }

                        Logger.Log.ErrorException(string.Format("Failed {0} attempt to delete file {1} in room {2}",
                            failCount, candidate.Path, candidate.RoomId), e);

                        if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                        {
                            m_DeleteQueue.Remove(candidate);
                            Logger.Log.Info(error.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes queued folders on the server by folder id, then removes the folder subtree, its
        /// documents and the related queue entries from local state via RemoveFolderTreeFromDB. The
        /// folder id is re-read from the DB by local path on every attempt.
        /// </summary>
        private void DeleteFoldersOnServer(ApiSession session, DAL dal)
        {
            foreach (FolderDeleteCandidate candidate in m_FolderDeleteQueue.GetCopy())
            {
                try
                {
                    Logger.Log.Debug("Deleting folder on server: {0}", candidate.LocalPath);

                    var folderRow = dal.SyncDirs.GetFolderByPath(candidate.LocalPath);
                    // FolderId is taken from the current DB row, overwriting any value already on
                    // the candidate.
                    if (folderRow != null)
                        candidate.FolderId = (long)folderRow["FOLDER_ID"];
                    else
                    {
                        Logger.Log.Debug($"folder with path={candidate.LocalPath} not found in db yet");
                        // A missing row may still be produced by a pending folder create or
                        // rename, so the candidate waits. When both queues are empty it is dropped
                        // without counting a failure.
                        if (m_FolderCreateQueue.Count == 0 && m_FolderRenameQueue.Count == 0)
                        {
                            Logger.Log.Debug("No more uploads or renames to create files so removing file  " + candidate.LocalPath);
                            m_FolderDeleteQueue.Remove(candidate);
                        }
                        continue;
                    }

                    try
                    {
                        // FOLDER_NOT_FOUND is treated as success, so local cleanup still runs for
                        // a folder that is already gone on the server.
                        session.DeleteFolderById(candidate.RoomId, candidate.FolderId, DeviceType.DesktopWin);
                    }
                    catch (ServerException e)
                    {
                        // Ignore the error that "folder not found"
                        if (e.ServerCode != ServerCodes.FOLDER_NOT_FOUND) throw;
                    }

                    // Runs only after the server call. If the server delete throws any other
                    // error, the local rows stay in place for the retry.
                    RemoveFolderTreeFromDB(dal, candidate.LocalPath, candidate.RoomId);

                    ServerOperationError error = new ServerOperationError(candidate.LocalPath, OperationType.Delete);
                    SyncErrorHandler.Instance.ClearServerOperationError(error);

                    m_FolderDeleteQueue.Remove(candidate);
                }
                catch (Exception e)
                {
                    // Failure counting mirrors DeleteFilesOnServer: external-repository codes are
                    // recorded as permanent errors, others are counted, and the shared limit
                    // decides when to give up.
                    int failCount = 0;
                    ServerException se = e as ServerException;

                    ServerOperationError error = new ServerOperationError(candidate.LocalPath, OperationType.Delete, e);
                    if (se != null && EXTERNAL_REPO_CODES.Contains(se.ServerCode))
                    {
                        failCount = SyncErrorHandler.Instance.AddPermanentServerOperationError(error);
                    }
                    else
                    {

                        failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);
                    }

                    Logger.Log.ErrorException(string.Format("Failed {0} attempt to delete folder {1} in room {2}",
                        failCount, candidate.LocalPath, candidate.RoomId), e);

                    if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                    {
                        // Change the folder's state from "deleting" to "hollowed" and try to sync (download) all files at next sync.
                        dal.SyncDirs.SetSyncStateByPath(candidate.LocalPath, (int)FolderSyncState.Hollowed);
                        m_FolderDeleteQueue.Remove(candidate);
                        Logger.Log.Info(error.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the local traces of a folder subtree. It purges pending delete candidates and
        /// uploads under the path and deletes every folder row returned by GetFolderTree. For each
        /// document in the folder it deletes the row, the license record and the cached license,
        /// plus the annotations file when ANNOTATIONS_DATE is set. Used after a server folder
        /// delete and when a folder rename finds its base folder gone.
        /// </summary>
        private void RemoveFolderTreeFromDB(DAL dal, string localPath, int roomId)
        {
            RemoveDeletedCandidates(localPath);
            RemoveUploadsByPath(roomId, localPath);

            // Remove the folder and its subfolders from db
            var folderTree = dal.SyncDirs.GetFolderTree(localPath);
            if (folderTree != null)
            {
                foreach (DataRow currentRow in folderTree.Rows)
                {
                    long currentRoomId = (long)currentRow["ROOM_ID"];
                    long currentFolderId = (long)currentRow["FOLDER_ID"];

                    // FOLDER_ID and ROOM_ID are read as long and narrowed to int for
                    // DeleteFolderByIds, each row using its own room id.
                    dal.SyncDirs.DeleteFolderByIds((int)currentFolderId, (int)currentRoomId);
                }
            }

            foreach (DataRow docRow in dal.SyncDocs.GetDocsInFolder(localPath).Rows)
            {
                string guid = docRow["DOC_ID"] as string;
                // Annotations files are deleted only for documents whose ANNOTATIONS_DATE is
                // non-null. The room passed is the method's roomId, not the row's.
                if(docRow.Field<DateTime?>("ANNOTATIONS_DATE") != null)
                {
                    SyncUtils.Instance.DeleteAnnotationsFile(guid, roomId);
                }
                dal.SyncDocs.DeleteDocumentById(guid);
                dal.Licenses.LicenseDelete(SyncUtils.Instance.GetActiveSyncUserEmail(), guid, "");
                RMS.LicenseCache.CacheManager.Instance.DeleteUserLicense(guid);
            }
        }

        /// <summary>
        /// Creates queued folders on the server, records each returned folder in SyncDirs with
        /// state Hollowed, and saves a SyncId for its local path. A candidate whose parent id is
        /// not known yet waits until the parent's row appears.
        /// </summary>
        private void CreateFoldersOnServer(ApiSession session, DAL dal)
        {

            foreach (FolderCreateCandidate candidate in m_FolderCreateQueue.GetCopy())
            {
                try
                {
                    // A ParentId of -1 marks an unresolved parent, which is looked up by the
                    // parent directory path. If the parent's own candidate came earlier in this
                    // loop, InsertOrUpdateFolder below has already inserted its row.
                    if (candidate.ParentId == -1)
                    {
                        string parentPath = Path.GetDirectoryName(candidate.LocalPath);
                        var parentRow = dal.SyncDirs.GetFolderByPath(parentPath);
                        if (parentRow == null)
                        {
                            Logger.Log.Warn($"Skipping folder {candidate.LocalPath} since its parent is not created yet");
                            // The skip neither dequeues the candidate nor counts a failure, so it
                            // is tried again on the next call.
                            continue;
                        }

                        // With 'as long?', a FOLDER_ID that is DBNull or not a boxed long yields
                        // null, and that null is passed on as the parent to CreateFolderById.
                        candidate.ParentId = parentRow["FOLDER_ID"] as long?;
                    }

                    var existing = candidate.ID.FileSystemId != 0 ? dal.SyncDirs.GetFolderByLocalId(candidate.ID.FileSystemId.ToString()) : null;
                    // A FileSystemId of 0 counts as "no local id", so it is not looked up (several
                    // rows may carry it). The check cancels the create only when the same local id already exists
                    // in the same room, which keeps a second server folder from being made for one
                    // local folder.
                    if(candidate.ID.FileSystemId != 0 && existing != null && (long)existing["ROOM_ID"] == candidate.ID.RoomId)
                    {
                        Logger.Log.Warn("Cancelling folder {0} creation since its local id {1} already exists in the DB", candidate.LocalPath, candidate.ID.FileSystemId.ToString());
                        m_FolderCreateQueue.Remove(candidate);
                        continue;
                    }

                    Logger.Log.Debug("Creating folder on server: {0}", candidate.LocalPath);
                    // Name, room and parent come from the candidate, but the row stored locally
                    // uses the room and id that the server returns.
                    IServerFolder newFolder = session.CreateFolderById(candidate.RoomId, candidate.Name, candidate.ParentId, DeviceType.DesktopWin);
                    // The update date is stored in UTC, and the local file-system id is stored as
                    // its decimal string, the same form used for the GetFolderByLocalId query
                    // above.
                    dal.SyncDirs.InsertOrUpdateFolder(candidate.LocalPath, newFolder.Room, newFolder.Id, 
                        (int)FolderSyncState.Hollowed, newFolder.UpdateDate.ToUniversalTime(), candidate.ID.FileSystemId.ToString(), RoomCapabilitiesEx.Merge(newFolder.Capabilities));

                    // The SyncId ties the new server folder id and room to the local path and
                    // file-system id before it is saved.
                    SyncId folderSID = new SyncId(newFolder.Id.ToString(), null, newFolder.Room, session.Connection.ServerHostName, candidate.ID.FileSystemId, ItemType.Folder, 
                        candidate.LocalPath, DownloadType.Original);
                    folderSID.Save();

                    SyncErrorHandler.Instance.ClearServerOperationError(new ServerOperationError(candidate.LocalPath, OperationType.Create));

                    // Dequeued only after the DB row and the SyncId are written. If either of them
                    // throws, the candidate stays queued and the failure is counted below.
                    m_FolderCreateQueue.Remove(candidate);
                }
                catch (Exception e)
                {
                    int failCount = 0;
                    ServerOperationError error = new ServerOperationError(candidate.LocalPath, OperationType.Create, e);
                    ServerException se = e as ServerException;
                    
                    if (se != null && EXTERNAL_REPO_CODES.Contains(se.ServerCode))
                    {
                        failCount = SyncErrorHandler.Instance.AddPermanentServerOperationError(error);
                    }
                    else
                    {
                        failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);
                    }

                    Logger.Log.ErrorException(string.Format("Failed {0} attempt to create folder {1} in room {2}",
                        failCount, candidate.LocalPath, candidate.RoomId), e);

                    if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                    {
                        m_FolderCreateQueue.Remove(candidate);
                        Logger.Log.Info(error.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Creates queued rooms on the server. If the server gives a room a different name, the
        /// local folder under SyncRootPath is moved to match. The room is then registered with
        /// SyncMonitor and written to the workspaces table through DownloadManager before the
        /// candidate is dequeued.
        /// </summary>
        private void CreateRoomOnServer(ApiSession session, DAL dal)
        {
            foreach (RoomCandidate candidate in m_RoomCreateQueue.GetCopy())
            {
                // A room whose folder no longer exists is dropped, unless m_RoomRenameQueue still
                // lists its name as an old name.
                if(!Directory.Exists(Path.Combine(WCFServer.Instance.SyncRootPath, candidate.Name)) && !m_RoomRenameQueue.ContainsOldName(candidate.Name))
                {
                    Logger.Log.Warn($"Room {candidate.Name} not created because local folder was removed");
                    m_RoomCreateQueue.Remove(candidate);
                    continue;
                }

                IVDR room;
                try
                {
                    Logger.Log.Debug("Creating room on server: {0}", candidate.Name);
                    room = session.CreateRoom(candidate.Name, candidate.Description, null);

                    // Update the plans for the user, so he'll be able to create more WSs if he's allowed to
                    session.RefreshLoggedUserPlan();

                    SyncErrorHandler.Instance.ClearServerOperationError(new ServerOperationError(Path.Combine(WCFServer.Instance.SyncRootPath, candidate.Name), OperationType.Create));
                }
                catch (Exception e)
                {
                    ServerOperationError error = new ServerOperationError(Path.Combine(WCFServer.Instance.SyncRootPath, candidate.Name), OperationType.Create, e);
                    // Room creation errors go only through AddToServerOperationErrorCounter here,
                    // keyed by SyncRootPath joined with the room name.
                    int failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);

                    Logger.Log.ErrorException(string.Format("Failed {0} creating room on the server: {1}",
                        failCount, candidate.Name), e);

                    if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                    {
                        m_RoomCreateQueue.Remove(candidate);
                        Logger.Log.Info(error.ToString());
                    }
                    // room is read only after this point, where the try has either assigned it or
                    // continued the loop.
                    continue;
                }
                // For example, a candidate named Projects that the server creates under another
                // name has its folder SyncRootPath\Projects moved to the server's name, and queued
                // paths are rewritten to match.
                if (room.Name != candidate.Name)
                {
                    string oldPath = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + candidate.Name;
                    string newPath = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + room.Name;
                    try
                    {
                        DirectoryInfo oldDir = new DirectoryInfo(oldPath);
                        Logger.Log.Debug("About to move {0} to {1}", oldPath, newPath);
                        // The target path is registered with IgnoreOnceFolders before MoveTo, so
                        // it is already in place when the move happens.
                        SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(newPath);
                        oldDir.MoveTo(newPath);

                        RenamePathInQueues(oldPath, newPath);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException($"Failed renaming room {oldPath} => {newPath}, ", e);
                        // If the local folder cannot be moved, the just-created room is deleted
                        // permanently and the candidate stays queued without a failure count, so
                        // creation is attempted again on a later call.
                        try
                        {
                            session.DeleteRoomPermanently(room.Id);
                        }
                        catch(ServerException se)
                        {
                            Logger.Log.ErrorException($"Failed to uncreate room: Name = {room.Name}, ID = {room.Id}", se);
                        }
                        continue;
                    }
                }

                string server = Sessions.Instance.SyncServer;
                // SyncMonitor and the DB receive the server's room name and id, which after a move
                // also matches the local folder name.
                SyncMonitor.Instance.AddRoom(room.Name, room.Id);

                DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR>() { room }, new List<IVDR>(), true, false, false);
                m_RoomCreateQueue.Remove(candidate);
                FileSysUtils.RefreshPath(Path.Combine(WCFServer.Instance.SyncRootPath, room.Name), WCFServer.Instance.SyncRootPath);
            }
        }

        /// <summary>
        /// Renames queued rooms on the server, then aligns the local folder, SyncMonitor, the Rooms
        /// table and the documents' room names with the name the server returned, which may differ
        /// from the requested one.
        /// </summary>
        private void RenameRoomOnServer(ApiSession session, DAL dal)
        {
            foreach (RoomCandidate candidate in m_RoomRenameQueue.GetCopy())
            {
                string path = Path.Combine(WCFServer.Instance.SyncRootPath, candidate.Name);
                try
                {
                    IVDR room;
                    try
                    {
                        // A RoomId of 0 means the id is unknown, so the room is found by its old
                        // name; otherwise it is found by id.
                        room = candidate.RoomId == 0 ?
                        GetRoomByName(candidate.OldName) :
                        GetRoomById(candidate.RoomId);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException(string.Format("Rename room failed - failed to get room from server: ID: {0}, Name: {1}",
                            candidate.RoomId, candidate.OldName), e);
                        // Lookup failures, like a null room below, leave the candidate queued
                        // without counting a failure, so they are retried on every call.
                        continue;
                    }

                    if (room == null)
                    {
                        Logger.Log.Error("Rename room failed - room not found on server:" + candidate.OldName);
                        continue;
                    }

                    Logger.Log.Debug("Renaming room on server to: {0}, room ID: {1}", candidate.Name, candidate.RoomId);
                    // The server's reply is used from here on, since it may carry a different name
                    // from the one requested.
                    IVDR roomUpdated = session.RenameRoom(room.Id, candidate.Name);

                    // Update the plans for the user, so he'll be able to create more WSs if he's allowed to
                    session.RefreshLoggedUserPlan();

                    // For example, requesting Reports when the server answers with another name
                    // moves SyncRootPath\Reports to that name. The local folder is expected to be
                    // under the requested name, candidate.Name.
                    if (roomUpdated.Name != candidate.Name)
                    {
                        Logger.Log.Debug("Server renamed room: {0} => {1}", candidate.Name, roomUpdated.Name);
                        string oldPath = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + candidate.Name;
                        string newPath = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + roomUpdated.Name;
                        try
                        {
                            DirectoryInfo oldDir = new DirectoryInfo(oldPath);
                            Logger.Log.Debug("About to move {0} to {1}", oldPath, newPath);
                            SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(newPath);
                            oldDir.MoveTo(newPath);

                        }

                        catch(Exception e)
                        {
                            Logger.Log.ErrorException($"Failed renaming room {oldPath} => {newPath}, ", e);
                            // The candidate stays queued and the failure is counted below.
                            throw;
                        }

                        // Queue paths are rewritten only after the folder move has succeeded.
                        RenamePathInQueues(oldPath, newPath);
                    }
                    string server = Sessions.Instance.SyncServer;

                    // SyncMonitor, the Rooms table and the documents receive the old name from the
                    // candidate and the final name from the server, keyed by room id.
                    SyncMonitor.Instance.RenameRoom(candidate.OldName, roomUpdated.Name, room.Id);
                    dal.Rooms.UpdateRoomName(server, room.Id, roomUpdated.Name);

                    ChangeDocumentsRoomName(dal, room.Id, candidate.OldName, roomUpdated.Name, session.Connection.ServerHostName);
                    FileSysUtils.RefreshPath(Path.Combine(WCFServer.Instance.SyncRootPath, roomUpdated.Name), WCFServer.Instance.SyncRootPath);

                    // The cleared error uses the path of the requested name, the same key the
                    // catch below uses for counting.
                    ServerOperationError error = new ServerOperationError(path, OperationType.Rename);
                    SyncErrorHandler.Instance.ClearServerOperationError(error);

                    // The candidate is dequeued once the local folder and records are adjusted.
                    m_RoomRenameQueue.Remove(candidate);
                }
                catch (Exception e)
                {
                    ServerOperationError error = new ServerOperationError(path, OperationType.Rename, e);
                    ServerException se = e as ServerException;
                    // USER_NOT_ROOM_ADMIN is handled as final: the user is shown
                    // RenameBlockedMessage without waiting, and the candidate is dropped without a
                    // failure count.
                    if (se != null && se.ServerCode == ServerCodes.USER_NOT_ROOM_ADMIN)
                    {
                        Logger.Log.ErrorException(string.Format("Renaming of room {0} blocked by server policy", candidate.Name), se);
                        WDMessageBox.ShowAsync(Properties.Resources.RenameBlockedMessage, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
                        m_RoomRenameQueue.Remove(candidate);
                    }
                    else
                    {
                        int failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);
                        Logger.Log.ErrorException(string.Format("Failed {0} attempt to rename room {1} in room {2}",
                            failCount, candidate.Name, candidate.RoomId), e);

                        if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                        {
                            m_RoomRenameQueue.Remove(candidate);
                            Logger.Log.Info(error.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server to delete each queued room. Each candidate is dequeued before the server
        /// call, so a failed delete is not attempted again. On failure the error is logged, a
        /// message box names the room, and the method returns, leaving any later candidates for the
        /// next call.
        /// </summary>
        private void DeleteRoomsOnServer(ApiSession session, DAL dal)
        {
            foreach (RoomCandidate candidate in m_RoomDeleteQueue.GetCopy())
            {
                try
                {
                    m_RoomDeleteQueue.Remove(candidate);
                    session.DeleteRoom(candidate.RoomId);
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException(string.Format("Failed to delete room {0} from server", candidate.Name), e);
                    WDMessageBox.Show(string.Format(Properties.Resources.FailedToDeleteWSOnServer, candidate.Name), Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Sends queued folder renames and moves to the server, then carries the new path through
        /// the folder's SyncId, the pending queues, every folder row in its subtree and every
        /// document inside, and rewrites the private data of each existing file. A
        /// FolderMoveCandidate moves the folder under NewParentId; a plain FolderRenameCandidate
        /// renames it to NewName.
        /// </summary>
        private void RenameFoldersOnServer(ApiSession session, DAL dal)
        {

            foreach (FolderRenameCandidate renameCandidate in m_FolderRenameQueue.GetCopy())
            {
                try
                {
                    Logger.Log.Debug("Renaming {0} to {1}", renameCandidate.LocalPath, renameCandidate.NewLocalPath);

                    DataRow folderRow = null;
                    // FolderId -1 means the server id is not known yet. It is resolved from the DB
                    // by local file-system id when one is set (greater than 0), otherwise by the
                    // old local path, and in both cases ServerId, FolderId and RoomId on the
                    // candidate are filled from the row.
                    if (renameCandidate.FolderId == -1)
                    {
                        Logger.Log.Debug("Unknown folder ID");

                        if (renameCandidate.ID.FileSystemId > 0)
                        {
                            folderRow = dal.SyncDirs.GetFolderByLocalId(renameCandidate.ID.FileSystemId.ToString());
                            if (folderRow == null)
                            {
                                Logger.Log.Debug($"folder with ID={renameCandidate.ID} not found in db yet");
                                // While folder creates are pending, the row may still appear. With
                                // none pending, the rename is dropped and, if the new path exists
                                // on disk, replaced by a create for it that keeps the candidate's
                                // SyncId.
                                if (m_FolderCreateQueue.Count == 0)
                                {
                                    Logger.Log.Debug($"No more folders in create queue so removing folder with id {renameCandidate.ID} and moving it to create queue if exists");
                                    m_FolderRenameQueue.Remove(renameCandidate);
                                    if (Directory.Exists(renameCandidate.NewLocalPath))
                                    {
                                        AddFolderToCreateQueue(dal, renameCandidate.NewLocalPath, renameCandidate.RoomId, renameCandidate.ID);
                                    }
                                }
                                continue;
                            }
                            renameCandidate.ID.ServerId = folderRow["FOLDER_ID"].ToString();
                            renameCandidate.FolderId = long.Parse(renameCandidate.ID.ServerId);
                            renameCandidate.ID.RoomId = renameCandidate.RoomId = (int)(long)folderRow["ROOM_ID"];
                        }
                        else
                        {
                            folderRow = dal.SyncDirs.GetFolderByPath(renameCandidate.LocalPath);
                            if (folderRow == null)
                            {
                                // The candidate is dropped only when no creates are pending and it
                                // is at the head of the rename queue, so while other renames are
                                // ahead of it, it stays queued.
                                if (m_FolderCreateQueue.Count == 0 && m_FolderRenameQueue.IndexOf(renameCandidate) == 0)
                                {
                                    Logger.Log.Debug("Removing folder from rename queue since there's no folder ID to base on: " + renameCandidate.NewLocalPath);
                                    m_FolderRenameQueue.Remove(renameCandidate);
                                }
                                continue;
                            }
                            renameCandidate.ID.ServerId = folderRow["FOLDER_ID"].ToString();
                            renameCandidate.FolderId = long.Parse(renameCandidate.ID.ServerId);
                            renameCandidate.ID.RoomId = renameCandidate.RoomId = (int)(long)folderRow["ROOM_ID"];
                            // The path lookup also supplies the local id. ulong.Parse throws on a
                            // null or non-numeric LOCAL_ID, which lands in the catch below and
                            // counts as a failure.
                            renameCandidate.ID.FileSystemId = ulong.Parse(folderRow["LOCAL_ID"] as string);
                        }
                    }

                    FolderMoveCandidate moveCandidate = renameCandidate as FolderMoveCandidate;
                    if (moveCandidate != null && moveCandidate.NewParentId == -1)
                    {
                        Logger.Log.Debug("Unknown parent folder id");

                        // For moves, a NewParentId of -1 is resolved from the parent of the new
                        // path. A result of -1 again means the parent is not in the DB yet, and
                        // the same head-of-queue rule as above decides whether to drop the
                        // candidate.
                        moveCandidate.NewParentId = GetParentFolderId(renameCandidate.NewLocalPath, dal);
                        if (moveCandidate.NewParentId == -1)
                        {
                            if (m_FolderCreateQueue.Count == 0 && m_FolderRenameQueue.IndexOf(renameCandidate) == 0)
                            {
                                Logger.Log.Debug("Removing folder from rename queue since there's no parent folder ID to base on: " + renameCandidate.NewLocalPath);
                                m_FolderRenameQueue.Remove(renameCandidate);
                            }
                            continue;
                        }
                    }

                    if (folderRow == null)
                    {
                        Logger.Log.Debug("Fetching folder row");
                        // Reached when FolderId was already known, so no row was loaded above.
                        folderRow = dal.SyncDirs.GetFolderByIds((int)renameCandidate.FolderId, (int)renameCandidate.RoomId);
                    }

                    // The server call is made only when the stored FULL_PATH differs from the new
                    // path ignoring case; otherwise only the local records below are updated.
                    if (!String.Equals(folderRow["FULL_PATH"] as string,
                        renameCandidate.NewLocalPath,
                        StringComparison.InvariantCultureIgnoreCase))
                    {
                        // RenameFolderById/MoveFolderById case
                        RenameOrMoveFolder(session, renameCandidate, moveCandidate);
                    }

                    // propagate the changes to the folder and all its subfolders and docs
                    string newLocalPath = renameCandidate.NewLocalPath;
                    long folderId = renameCandidate.FolderId;
                    SyncId folderSID = new SyncId(folderId.ToString(), null, renameCandidate.RoomId, session.Connection.ServerHostName, renameCandidate.ID.FileSystemId, ItemType.Folder,
                        newLocalPath, DownloadType.Original);
                    folderSID.Save();
                    string oldPath = renameCandidate.LocalPath;
                    // newPath joins the old parent directory with NewName: LocalPath
                    // C:\Sync\Room\A and NewName B give C:\Sync\Room\B, and oldNewPath becomes
                    // C:\Sync\Room\A:C:\Sync\Room\B. For a move, NewLocalPath can differ from
                    // newPath, since newPath keeps the old parent.
                    string newPath = Path.Combine(Path.GetDirectoryName(renameCandidate.LocalPath), renameCandidate.NewName);
                    string oldNewPath = oldPath + ":" + newPath;

                    ThawUploadsByPath(renameCandidate.RoomId, oldPath, newPath, oldNewPath);

                    string newLocalPathLower = newLocalPath.ToLower();
                    RenamePathInQueues(renameCandidate.LocalPath, Path.Combine(Path.GetDirectoryName(renameCandidate.LocalPath), renameCandidate.NewName));

                    #region Update DB

                    // The subtree is read by the old path before RenameFolder changes FULL_PATH,
                    // so every descendant row is still found.
                    var folderTree = dal.SyncDirs.GetFolderTree(renameCandidate.LocalPath);
                    if (folderTree != null)
                    {
                        foreach (DataRow currentRow in folderTree.Rows)
                        {
                            long currentRoomId = (long)currentRow["ROOM_ID"];
                            long currentFolderId = (long)currentRow["FOLDER_ID"];
                            string oldFullPath = currentRow["FULL_PATH"] as string;
                            // String.Replace is ordinal and case-sensitive, so the lowercased old
                            // path is replaced only where FULL_PATH holds it in lowercase. For
                            // example, c:\sync\room\a\sub becomes c:\sync\room\b\sub for a rename
                            // from C:\Sync\Room\A to C:\Sync\Room\B. A LOCAL_ID that fails to
                            // parse leaves folderLocalId at 0.
                            string currentFullPath = oldFullPath.Replace(renameCandidate.LocalPath.ToLower(), newLocalPathLower);
                            ulong.TryParse(currentRow["LOCAL_ID"] as string, out var folderLocalId);
                            dal.SyncDirs.RenameFolder((int)currentFolderId, (int)currentRoomId, currentFullPath);
                            SyncId currFolderSID = new SyncId(currentFolderId.ToString(), null, (int)currentRoomId, session.Connection.ServerHostName, folderLocalId, ItemType.Folder, 
                                currentFullPath, DownloadType.Original);
                            currFolderSID.Save();
                            // We can't set the state to synced since the server might downsync events to us
                            // about the old folder and we'd treat them as valid renames... 
                            dal.SyncDirs.SetSyncStateByPath(currentFullPath, (int)FolderSyncState.Hollowed);
                        }
                    }

                    // Documents are also found by the old path, and their paths are rewritten the
                    // same way.
                    var docs = dal.SyncDocs.GetDocsInFolder(renameCandidate.LocalPath);
                    if (docs != null)
                    {
                        foreach (DataRow docRow in docs.Rows)
                        {
                            string guid = docRow["DOC_ID"] as string;
                            string oldFullPath = docRow["FULL_PATH"] as string;
                            string currentFullPath = oldFullPath.Replace(renameCandidate.LocalPath.ToLower(), newLocalPathLower);
                            string versionId = docRow["VERSION_ID"] as string;
                            FileInfo fileInfo = new FileInfo(currentFullPath);
                            // The DB row is renamed for every document, but the file's private
                            // data is rewritten only if a file exists at the new path.
                            dal.SyncDocs.RenameDoc(guid, currentFullPath);
                            if (fileInfo.Exists)
                            {
                                // The properly cased name on disk goes into the SyncId, while the
                                // DB row keeps the path as rewritten above.
                                currentFullPath = FileSysUtils.GetProperCasedFullFileName(fileInfo);
                                Logger.Log.Debug($"About to move {fileInfo.FullName} to temp and back to change ADS");
                                ulong.TryParse(docRow["LOCAL_ID"] as string, out ulong localId);
                                DateTime lastWriteTime = docRow.Field<DateTime>("LAST_VERSION_TIME_UTC");
                                DownloadType downloadType = (DownloadType)(int)(long)docRow["DOWNLOAD_TYPE"];
                                SyncId sid = new SyncId(guid, versionId, renameCandidate.RoomId, session.Connection.ServerHostName, localId, ItemType.File,
                                    currentFullPath, downloadType);
                                // The private data written carries a SyncId with the new path and
                                // the document's version, local id and download type, together
                                // with the stored last write time and IgnoreOnceFiles.
                                FileSysUtils.SetFilePrivateData(currentFullPath, SyncMonitor.Instance.IgnoreOnceFiles, lastWriteTime, sid);
                            }
                        }
                    }

                    #endregion

                    ServerOperationError error = new ServerOperationError(renameCandidate.LocalPath, OperationType.Rename);
                    SyncErrorHandler.Instance.ClearServerOperationError(error);

                    m_FolderRenameQueue.Remove(renameCandidate);
                    if (m_FolderRenameQueue.Contains(newLocalPathLower))
                    {
                        dal.SyncDirs.SetSyncStateByPath(newLocalPathLower, (int)FolderSyncState.Renaming);
                    }
                }
                catch (Exception e)
                {
                    ServerOperationError error = new ServerOperationError(renameCandidate.NewLocalPath, OperationType.Rename, e);
                    int failCount = 0;
                    ServerException se = e as ServerException;

                    if (se != null && EXTERNAL_REPO_CODES.Contains(se.ServerCode))
                    {
                        failCount = SyncErrorHandler.Instance.AddPermanentServerOperationError(error);
                    }
                    else if(se != null && se.ServerCode == ServerCodes.FOLDER_NOT_FOUND)
                    {
                        // FOLDER_NOT_FOUND means the folder with the known id is gone on the
                        // server. The rename is dropped, local records for the old path are
                        // cleared, the SyncId stored for the new path is removed, and the new
                        // folder is handed to SyncMonitor as a created folder in its room.
                        // failCount stays 0 on this branch.
                        Logger.Log.Info($"Base folder {renameCandidate.LocalPath} no longer exists, aboring rename, creating {renameCandidate.NewName} instead");
                        m_FolderRenameQueue.Remove(renameCandidate);
                        // Remove folder, remove parent ssid files
                        RemoveFolderTreeFromDB(dal, renameCandidate.LocalPath, renameCandidate.RoomId);
                        SyncId.RemoveFromFile(renameCandidate.NewLocalPath);
                        SyncMonitor.Instance.AddCreatedFolder(renameCandidate.NewLocalPath, FileSysUtils.ExtractRoomName(renameCandidate.NewLocalPath, WCFServer.Instance.SyncRootPath));
                    }
                    else
                    {
                        failCount = SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);
                    }

                    Logger.Log.ErrorException(string.Format("Failed {0} attempt to rename folder {1} in room {2}",
                            failCount, renameCandidate.NewLocalPath, renameCandidate.RoomId), e);

                    if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                    {
                        // Sync the folder again
                        dal.SyncDocs.SetSyncStateByPath(renameCandidate.LocalPath, (int)FolderSyncState.Hollowed);
                        m_FolderRenameQueue.Remove(renameCandidate);
                        Logger.Log.Info(error.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Issues the server rename or move. On FOLDER_ALREADY_EXISTS it picks a new local name
        /// with EnumeratePath, repeating while that name exists on disk, moves the local folder
        /// there, stores it as NewLocalPath and calls itself again. Any other server error, or an
        /// IOException from the move, is rethrown to the caller's failure handling.
        /// </summary>
        private static void RenameOrMoveFolder(ApiSession session,
            FolderRenameCandidate renameCandidate, FolderMoveCandidate moveCandidate)
        {
            Logger.Log.Debug("Renaming/Moving folder on server: {0} => {1}",
                renameCandidate.LocalPath, renameCandidate.NewLocalPath);

            try
            {
                if (moveCandidate == null)
                {
                    session.RenameFolderById(renameCandidate.RoomId, renameCandidate.FolderId, renameCandidate.NewName, DeviceType.DesktopWin);
                }
                else
                {
                    session.MoveFolderById(renameCandidate.RoomId, renameCandidate.FolderId, moveCandidate.NewParentId, DeviceType.DesktopWin);
                }
            }
            catch (ServerException se)
            {
                // Folder name already exists on the server
                if (se.Code == ServerCodes.FOLDER_ALREADY_EXISTS)
                {
                    var newName = FileSysUtils.EnumeratePath(renameCandidate.NewLocalPath);
                    while (Directory.Exists(newName))
                    {
                        Logger.Log.Info("Re-enumerating since {0} already exists locally", newName);
                        newName = FileSysUtils.EnumeratePath(newName);
                    }

                    Logger.Log.Debug("About to move {0} to {1} since folder name already exists on the server", renameCandidate.NewLocalPath, newName);
                    try
                    {
                        // The new name is registered with IgnoreOnceFolders before Directory.Move,
                        // the same order the room renames use.
                        SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(newName);
                        Directory.Move(renameCandidate.NewLocalPath, newName);
                        renameCandidate.NewLocalPath = newName;
                        RenameOrMoveFolder(session, renameCandidate, moveCandidate);
                        return;
                    }
                    catch(IOException e)
                    {
                        Logger.Log.ErrorException("Failed to move folder", e);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Queues a folder create for localPath with the parent id from GetParentFolderId. When
        /// that id is -1, CreateFoldersOnServer later resolves the parent by path.
        /// </summary>
        private void AddFolderToCreateQueue(DAL dal, string localPath, int roomId,
            SyncId SID)
        {
            Logger.Log.Debug("Adding folder to create queue: " + localPath);
            long? parentId = GetParentFolderId(localPath, dal);
            m_FolderCreateQueue.Add(new FolderCreateCandidate(roomId, Path.GetFileName(localPath), parentId, localPath, SID));
        }
    }
}
