/*
 * Turns local events in the sync folder into sync work. It covers workspace renames and deletions,
 * file create, close, cancel, delete and rename, folder operations, and adding folders or files to
 * the sync root. Each handler resolves the room and parent folder, checks permissions and
 * workspace policy, and reads or updates rows through a DAL opened for that call. Accepted work
 * goes into shared instance collections (m_RoomRenameQueue, m_RoomDeleteQueue, m_DeleteQueue,
 * m_UploadsAndUpdatesQueue), and rejected paths go through PathIgnored. Files pass through
 * m_LockedFiles in order: FileCreatedOrUpdated adds the path and marks it LockedOnServer, and
 * FileClosed, FileOperationCanceled, FileDeleted or FileRenamed remove it. Most handlers send
 * unexpected exceptions to HandleUploadError.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using LeanManagedUtils;
using SQLiteDal;
using System.Data;

using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using GarriRex.Utils;


namespace DalmeDex.Engine.ContentModule
{

    public partial class UploadManager : IUploadManager, IUploadManagerCommon
    {
        /// <summary>
        /// Looks up the renamed directory by its file-system id and picks one of three cases. A
        /// room found in the database is checked for permissions and queued for rename with its id.
        /// A name still pending in the create or rename queue is queued with room id 0. Anything
        /// else is handled as a brand-new workspace by RoomCreated. Any exception goes to
        /// HandleUploadError and returns Error.
        /// </summary>
        public RoomCreateAndRenameResult RoomRenamed(ulong fsid, string oldName, string newName)
        {
            try
            {
                // row stays null when no room is stored for this fsid on the sync server, which
                // sends control to the queue branch or the create branch below.
                DataRow row = null;
                // The DAL is disposed right after the lookup, before any dialog below is shown.
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    row = dal.Rooms.GetRoomByFSID(Sessions.Instance.SyncServer, fsid);
                }

                // True when the old name is still waiting in the room create queue or the room
                // rename queue. This lets a rename of a pending workspace be queued instead of
                // creating a new workspace.
                bool roomWithOldNameNotSynced = m_RoomCreateQueue.Contains(oldName) || m_RoomRenameQueue.Contains(oldName);

                if (row != null)
                {
                    // ROOM_ID comes from the row as a long and is narrowed to int. That id is used
                    // for every session check and for the queued rename.
                    int oldRoomId = (int)(long)row["ROOM_ID"];
                    ApiSession session = Sessions.Instance.GetSyncUserSession();
                    // dirName is the name stored in the database. It appears in the messages and
                    // is the name RevertWSName restores.
                    string dirName = row["ROOM_NAME"] as string;
                    // Without a sync session the permission checks cannot run. The exception is
                    // caught below and the method returns Error.
                    if (session == null)
                    {
                            throw new NoSessionFoundException("Could not find session for sync");
                    }
                    bool personalWorkspaceFlag = false;
                    // The personal-workspace flag comes from the session's room list. If the room
                    // is not listed there, the flag stays false and the rename goes on to the
                    // permission check.
                    IVDR vdr = session.SignInManager.UserRooms.FirstOrDefault(x => x.Id == oldRoomId);
                    if (vdr != null)
                    {
                        personalWorkspaceFlag = vdr.PersonalWorkspaceFlag;
                    }
                    // Personal workspaces are never renamed. The user gets an asynchronous
                    // warning, the folder name is reverted, and nothing is queued.
                    if (personalWorkspaceFlag)
                    {
                        WDMessageBox.ShowAsync(
                            string.Format(Properties.Resources.NoRenamePersonalWSText, dirName),
                            Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
                        RevertWSName(newName, dirName);
                        return RoomCreateAndRenameResult.NoPermissions;
                    }
                    // The rename is blocked only when the plan forbids deleting sync workspaces
                    // and the session also lacks rename rights for this room. Either one alone
                    // lets it through. Room admins see the blocked message, and other users see
                    // the no-permission text with the folder name.
                    if (!session.UserPlan.CanDeleteSyncWS && !session.CanRenameRoom(oldRoomId))
                    {
                        WDMessageBox.ShowAsync(
                            session.IsAdminInRoom(oldRoomId) ? Properties.Resources.RenameBlockedMessage : string.Format(Properties.Resources.NoRenamePermissionsText, dirName),
                            Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
                        RevertWSName(newName, dirName);
                        return RoomCreateAndRenameResult.NoPermissions;
                    }

                    // If either name is empty, nothing is queued, but the method still returns
                    // Success.
                    if (!String.IsNullOrEmpty(oldName) && !String.IsNullOrEmpty(newName))
                    {
                        m_RoomRenameQueue.Add(new RoomCandidate(oldRoomId, newName, "", oldName));
                    }
                }
                else if (roomWithOldNameNotSynced)
                {
                    if (!String.IsNullOrEmpty(oldName) && !String.IsNullOrEmpty(newName))
                    {
                        // The room id is 0 because no database row supplies one for this
                        // workspace. The old name is carried along as in the known-room case.
                        m_RoomRenameQueue.Add(new RoomCandidate(0, newName, "", oldName));
                    }
                }
                else
                {
                    // user renamed ws to nonexistent one
                    return RoomCreated(newName);
                }
                // Success means the rename was queued or skipped, not that the server has applied
                // it.
                return RoomCreateAndRenameResult.Success;
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
                return RoomCreateAndRenameResult.Error;
            }

        }

        /// <summary>
        /// Passes the given rooms to DownloadManager.UpdateWorkspacesInDB as its second list, with
        /// an empty first list. RoomHide makes the same call for a single room.
        /// </summary>
        public void HideRooms(List<IVDR> roomsToHide)
        {
            DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR>(), roomsToHide);
        }

        /// <summary>
        /// Builds a VDR holding only the id and name, the two values this hide call needs.
        /// RoomDeleted calls it before removing the local folder.
        /// </summary>
        public void RoomHide(string roomName, int roomId)
        {
            IVDR room = new VDR();
            room.Id = roomId;
            room.Name = roomName;

            DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR>(),new List<IVDR>() { room });
        }


        /// <summary>
        /// Handles a deleted workspace folder. The room id comes from the database by folder name,
        /// or else from a SyncId built from the folder. If neither gives an id, the user is told
        /// the room is not synced and nothing changes. Users without delete rights can only confirm
        /// hiding the room and deleting the folder locally. Other users confirm, and the room is
        /// also added to m_RoomDeleteQueue.
        /// </summary>
        public void RoomDeleted(string roomPath)
        {
            try
            {
                // The workspace name is the last path segment: "C:\Sync\Projects" gives
                // "Projects".
                string roomName = Path.GetFileName(roomPath);
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    int? roomIdFromDb = dal.Rooms.GetRoomId(Sessions.Instance.SyncServer, roomName);
                    int roomId;
                    if (roomIdFromDb.HasValue)
                    {
                        roomId = roomIdFromDb.Value;
                    }
                    else
                    {
                        SyncId roomSyncId = SyncId.CreateFromFile(roomPath);
                        if (roomSyncId == null)
                        {
                            // Uses the blocking Show, not ShowAsync, so the method returns only
                            // after the user closes the message.
                            WDMessageBox.Show(
                                Properties.Resources.RoomIsntSyncedText,
                                Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
                            return;
                        }
                        roomId = roomSyncId.RoomId;
                    }
                    ApiSession session = Sessions.Instance.GetSyncUserSession();
                    if (session == null)
                    {
                        throw new NoSessionFoundException("Could not find session for sync");
                    }
                    // Same rule as in RoomRenamed. The delete is restricted only when the plan
                    // forbids deleting sync workspaces and the user is also not an admin in this
                    // room.
                    if (!session.UserPlan.CanDeleteSyncWS && !session.IsAdminInRoom(roomId))
                    {
                        // When restricted, Yes hides the room and deletes the folder recursively,
                        // but nothing is added to m_RoomDeleteQueue. No leaves everything as it
                        // is.
                        if (WDMessageBox.Show(
                                string.Format(Properties.Resources.NoDeletePermissionsText, roomName),
                                Properties.Resources.SyncProductName, WDMBButton.YesNo, WDMBIcon.WindowQuestion) == DialogResult.Yes)
                        {
                            RoomHide(roomName, roomId);
                            Directory.Delete(roomPath, true);
                        }
                    }
                    else
                    {
                        // Only Yes acts. No and Cancel both leave the folder, the database and the
                        // queues unchanged.
                        if (WDMessageBox.Show(
                                Properties.Resources.RemoveWorkspaceQuestionText,
                                Properties.Resources.SyncProductName, WDMBButton.YesNoCancel, WDMBIcon.WindowQuestion) == DialogResult.Yes)
                        {
                            // The steps run in order: hide, queue, then local delete. If
                            // Directory.Delete fails, the room is already hidden and queued, and
                            // the failure is only logged.
                            try
                            {
                                RoomHide(roomName, roomId);
                                m_RoomDeleteQueue.Add(new RoomCandidate(roomId, roomName, "", ""));
                                Directory.Delete(roomPath, true);
                            }
                            catch (IOException ex)
                            {
                                Logger.Log.ErrorException(string.Format("Failed to delete room {0} locally", roomPath), ex);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.ErrorException("Failed to delete room " + roomPath, ex);
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // IOExceptions from outside the confirmation block are logged only, with no dialog
                // and no upload-error handling.
                Logger.Log.ErrorException(string.Format("Failed to delete room {0} locally", roomPath), ex);
            }
            catch (Exception ex)
            {
                // DownloadManager gets the first chance to handle the exception as a
                // name-resolution error. Only when it returns false does the generic upload
                // handler run.
                if (!DownloadManager.Instance.HandleNameResolutionError(ex, false))
                {
                    HandleUploadError(ex);
                }
            }
        }

        /// <summary>
        /// Rewrites the stored paths of every document and folder in a room after the workspace is
        /// renamed. String.Replace is case-sensitive and replaces each occurrence. Example: OldName
        /// "Alpha" and newName "Beta" turn "c:\sync\alpha\a.txt" into "c:\sync\beta\a.txt", but a
        /// "c:\sync\Alpha\a.txt" would be left unchanged.
        /// </summary>
        public void ChangeDocumentsRoomName(DAL dal, int roomId, string OldName, string newName, string serverHostName)
        {
            foreach (DataRow doc in dal.SyncDocs.GetDocumentsByRoomId(roomId).Rows)
            {
                string syncId = doc["DOC_ID"] as string;
                string path = ((string)doc["FULL_PATH"]).Replace(OldName.ToLower(), newName.ToLower());
                string oldVersion = doc["VERSION_ID"] as string;
                FileInfo fInfo = new FileInfo(path);

                // The database row is renamed first, whether or not the file exists at the new
                // path.
                dal.SyncDocs.RenameDoc(syncId, path);

                // Only files present on disk get a rebuilt SyncId. It uses the new path, the old
                // version id, and the stored LAST_VERSION_TIME_UTC rather than the file's current
                // time.
                if (fInfo.Exists)
                {
                    // The computed path is lower-cased where the name was replaced. It is swapped
                    // for the on-disk casing before it goes into the SyncId.
                    path = FileSysUtils.GetProperCasedFullFileName(fInfo);
                    Logger.Log.Debug(string.Format("About to move {0} to temp and back to change ADS", fInfo.FullName));
                    ulong fsid = 0;
                    // If LOCAL_ID is null or not a number, TryParse leaves fsid at 0.
                    ulong.TryParse(doc["LOCAL_ID"] as string, out fsid);
                    DateTime LastWriteTimeUtc = doc.Field<DateTime>("LAST_VERSION_TIME_UTC");
                    // DOWNLOAD_TYPE is stored as a long and is narrowed to int before the cast to
                    // DownloadType.
                    DownloadType downloadType = (DownloadType)(int)(long)doc["DOWNLOAD_TYPE"];
                    var sid = new SyncId(syncId, oldVersion, roomId, serverHostName, fsid, ItemType.File, path, downloadType);
                    FileSysUtils.SetFilePrivateData(path, SyncMonitor.Instance.IgnoreOnceFiles, LastWriteTimeUtc, sid);
                }
            }

            foreach (DataRow folder in dal.SyncDirs.GetFoldersByRoomId(roomId).Rows)
            {
                // Folder ids are stored as integers and converted to a string for the SyncId,
                // whereas a document's DOC_ID is already a string.
                int syncId = (int)(long)folder["FOLDER_ID"];
                string path = ((string)folder["FULL_PATH"]).Replace(OldName.ToLower(), newName.ToLower());
                ulong fsid = 0;
                ulong.TryParse(folder["LOCAL_ID"] as string, out fsid);
                dal.SyncDirs.RenameFolder(syncId, roomId, path);
                // Folders get a null version and DownloadType.Original. The SyncId is saved and
                // the folder marked Synced even if the folder is not on disk.
                var id = new SyncId(syncId.ToString(), null, roomId, serverHostName, fsid, ItemType.Directory, path, DownloadType.Original);
                id.Save();
                dal.SyncDirs.SetSyncStateByPath(path, (int)SyncState.Synced);
            }
        }

        /// <summary>
        /// Moves a folder under the sync root. The target keeps the folder's own name unless
        /// destinationFolder gives another. Any failure is logged and returns false;
        /// DirectoryInfo.MoveTo throws when the target already exists.
        /// </summary>
        public bool MoveFolderToSync(string path, string destinationFolder = null)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                if (string.IsNullOrEmpty(destinationFolder))
                {
                    destinationFolder = dirInfo.Name;
                }
                string destForlder = Path.Combine(WCFServer.Instance.SyncRootPath, destinationFolder);
                dirInfo.MoveTo(destForlder);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to copy {0} to sync", path), ex);
                return false;
            }
        }

        /// <summary>
        /// Moves or copies a folder into the sync root as a new workspace with the same name. It
        /// returns silently when WSAlreadyExists reports the target. Failures are logged and shown
        /// in a message box.
        /// </summary>
        public void AddFolderToSyncWithErrorHandling(string path, bool move)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                string destForlder = Path.Combine(WCFServer.Instance.SyncRootPath, dirInfo.Name);
                if (WSAlreadyExists(destForlder))
                {
                    return;
                }
                SystemTrayIconForm trayForm = Sessions.Instance.SystemTrayIconForm as SystemTrayIconForm;
                if (move)
                {
                    // A move reuses the existing folder, so only one balloon is shown and no
                    // counts are involved.
                    dirInfo.MoveTo(destForlder);
                    trayForm.DisplayNewWSCreatedBalloon();
                }
                else
                {
                    int dirs = 0, files = 0;
                    CopyFolderToNewWS(path, out dirs, out files);
                    // If the two counts from CopyFolderToNewWS are equal, the full-copy balloon is
                    // shown. Otherwise both counts go to the partial-copy balloon.
                    if (dirs == files)
                    {
                        trayForm.DisplayNewWSCopiedBalloon();
                    }
                    else
                    {
                        trayForm.DisplayNewWSPartialCopiedBalloon(dirs, files);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to copy {0} to sync", path), ex);
                WDMessageBox.ShowAsync(Properties.Resources.MoveFailedErrorText, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
            }
        }

        /// <summary>
        /// Runs HandleShareAction on the tray form's UI thread. Control.Invoke waits for it to
        /// finish and rethrows its exceptions on the calling thread, so both paths end in the same
        /// log-only catch.
        /// </summary>
        public void QuickShareWS(string path, bool isOutside = false, bool sameVolume = true)
        {
            try
            {
                var form = Sessions.Instance.SystemTrayIconForm as System.Windows.Forms.Form;
                if (form.InvokeRequired)
                {
                    form.Invoke(new System.Windows.Forms.MethodInvoker(() => HandleShareAction(path, isOutside, sameVolume)));
                }
                else
                {
                    HandleShareAction(path, isOutside, sameVolume);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to quick share WS", ex);
            }
        }

        /// <summary>
        /// Handles a create or modify event. An existing document row selects the Update
        /// permission, otherwise Create is checked. If permission is denied, the path is ignored
        /// with an error, except for an update whose last-write time still equals the stored
        /// version time. If permitted in a room with a nonzero id, the path joins m_LockedFiles and
        /// is marked LockedOnServer until a later close, cancel, delete or rename handler releases
        /// it.
        /// </summary>
        public void FileCreatedOrUpdated(string fullPath)
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    IVDR room = GetRoom(fullPath);
                    long? folderId = GetParentFolderId(fullPath, dal);
                    DataRow doc = dal.SyncDocs.GetDocumentByPath(fullPath);
                    bool isUpdate = doc != null;
                    bool isPermittedToCreateOrUpdate = false;
                    if (isUpdate)
                    {
                        isPermittedToCreateOrUpdate = PermittedToOpInRoom(room, folderId, dal, OperationType.Update, ItemType.File);
                    }
                    else
                    {
                        isPermittedToCreateOrUpdate = PermittedToOpInRoom(room, folderId, dal, OperationType.Create, ItemType.File);
                    }
                    if (!isPermittedToCreateOrUpdate)
                    {
                        FileInfo fi = new FileInfo(fullPath);
                        // A file that is gone by now has nothing to ignore, so nothing is
                        // recorded.
                        if (!fi.Exists)
                        {
                            return;
                        }
                        DateTime lastWrite = fi.LastWriteTimeUtc;
                        // For an update whose last-write time equals LAST_VERSION_TIME_UTC, the
                        // denial is dropped and the method just falls through without recording
                        // anything.
                        bool lastWriteWasModified = isUpdate && !DateTime.Equals(lastWrite, (DateTime)doc["LAST_VERSION_TIME_UTC"]);

                        if (!isUpdate || lastWriteWasModified)
                        {
                            // The error is recorded as a Create error even when it is an update
                            // whose file was modified.
                            ServerOperationError error = new ServerOperationError(fullPath, OperationType.Create, new NoPermissionsException());
                            PathIgnored(fullPath, error);
                            Logger.Log.Debug(@"Ignoring file {0} - Failed to find room for file", fullPath);
                            return;
                        }
                    }
                    else
                    {
                        // the following will happen for:
                        // creating/recovering/modifying a file (in a permitted room)
                        if (room.Id != 0)
                        {
                            // Room id 0 is skipped here. In FileClosed the same case is logged as
                            // a room still being processed.
                            m_LockedFiles.AddPath(fullPath, new LockedFile(fullPath));
                            dal.SyncDocs.SetSyncStateByPath(fullPath, (int)SyncState.LockedOnServer);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Undoes the locking from FileCreatedOrUpdated. The path leaves m_LockedFiles, and its
        /// ignore entry is dropped if the file no longer exists. For files in a room with a nonzero
        /// id, the state goes back to Synced and FileSysUtils.RefreshPath is called.
        /// </summary>
        public void FileOperationCanceled(string fullPath)
        {
            try
            {
                // The path is unlocked before the room lookup, so files outside any room are
                // released too.
                m_LockedFiles.RemovePath(fullPath);
                if (!File.Exists(fullPath))
                {
                    RemoveFromIgnorePath(fullPath);
                }
                IVDR room = GetRoom(fullPath);
                if (room == null || room.Id == 0)
                {
                    Logger.Log.Debug(@"Ignoring file {0} - Failed to find room for file", fullPath);
                    return;
                }
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.SyncDocs.SetSyncStateByPath(fullPath, (int)SyncState.Synced);
                }
                FileSysUtils.RefreshPath(fullPath, WCFServer.Instance.SyncRootPath);
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Decides whether a closed file needs uploading. For a known document, the last-write time
        /// is compared first and then the hash. Unchanged files go back to Synced without an
        /// upload. Changed or new files become an upload candidate, which is checked for
        /// permission, room id and workspace policy before it is queued with any hash already
        /// computed.
        /// </summary>
        public void FileClosed(SyncId id, string fullPath)
        {
            try
            {
                m_LockedFiles.RemovePath(fullPath);
                // A new file has no row, so mayBeChanged stays true and it always reaches the
                // candidate step.
                bool mayBeChanged = true;
                string hashValue = null;
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    DataRow syncDoc = dal.SyncDocs.GetDocumentByPath(fullPath);
                    OperationType opType = OperationType.Create;
                    if (syncDoc != null)
                    {
                        opType = OperationType.Update;
                        DateTime lastWrite = (DateTime)syncDoc["LAST_VERSION_TIME_UTC"];
                        FileInfo fi = new FileInfo(fullPath);
                        if (!fi.Exists)
                        {
                            // The file is already unlocked above, so the method simply stops.
                            return;
                        }
                        DateTime newLastWrite = fi.LastWriteTimeUtc;
                        // This starts as "last-write time differs". It becomes a real hash
                        // comparison only when LOCAL_HASH is stored. Example: the time changed but
                        // the hash matches, which is then handled as unchanged.
                        bool hashWasModified = !lastWrite.Equals(newLastWrite);
                        // before doing hash comparison, test last write. if changed, do a hash comparison first
                        if (hashWasModified)
                        {
                            string localHash = syncDoc["LOCAL_HASH"] as string;
                            if (!String.IsNullOrEmpty(localHash))
                            {
                                // The computed hash is kept in hashValue and later assigned to the
                                // candidate. It stays null when no comparison ran.
                                hashValue = FileSysUtils.CalculateHashStr(fullPath);
                                hashWasModified = !String.Equals(hashValue, localHash, StringComparison.InvariantCultureIgnoreCase);
                            }
                        }
                        if (!hashWasModified)
                        {
                            mayBeChanged = false;
                            // file was not modified but "closed" nevertheless - remove from ignore list
                            RemoveFromIgnorePath(fullPath);
                            dal.SyncDocs.SetSyncStateByPath(fullPath, (int)SyncState.Synced);

                            FileSysUtils.RefreshPath(fullPath, WCFServer.Instance.SyncRootPath);
                            Logger.Log.Debug(@"Ignoring file {0} because it hasn't changed since last version", fullPath);
                        }
                    }
                    if (mayBeChanged)
                    {
                        // A null candidate is handled as a lack of permission. The error is
                        // recorded as Create even when opType is Update.
                        UploadOrUpdateCandidate candidate = CreateUploadCandidate(dal, fullPath, opType);
                        if (candidate == null)
                        {
                            ServerOperationError error = new ServerOperationError(fullPath, OperationType.Create, new NoPermissionsException());
                            PathIgnored(fullPath, error);
                            ShowPermissionsMessageIfRequired(error);
                            Logger.Log.Debug(@"Ignoring file {0} - Failed to find room for file", fullPath);
                            return;
                        }
                        // Room id 0 returns without ignoring the path or changing its state.
                        if (candidate.Room.Id == 0)
                        {
                            Logger.Log.Debug(@"Ignoring file {0} for the time being - room being processed", fullPath);
                            return;
                        }
                        BaseException policyException;
                        if (
                            !SyncUtils.Instance.IsFileSupported(candidate.Room.WSSyncPolicy, candidate.LocalPath,
                                out policyException))
                        {
                            ServerOperationError error = new ServerOperationError(fullPath, OperationType.Create,
                                policyException);
                            PathIgnored(fullPath, error);
                            // A file rejected by policy is ignored and still marked Synced,
                            // although it was not uploaded.
                            dal.SyncDocs.SetSyncStateByPath(fullPath, (int)SyncState.Synced);
                            string html = null;
                            // Policy exception code 1015 selects the unsupported-file-types HTML.
                            // Any other code selects the size-over-limit HTML.
                            if (policyException.Code == 1015)
                            {
                                html = string.Format(Properties.Resources.UnsupporedFileTypesHtml);
                            }
                            else
                            {
                                html = string.Format(Properties.Resources.SizeOverLimitHtml);
                            }
                            ShowHtmlPoliciesErrorMessageIfRequired(html, false);
                            Logger.Log.Debug(@"Ignoring file {0} - doesn't match with org policies", fullPath);
                            return;
                        }
                        // Set just before queueing. It is null for new files and for rows without
                        // a stored hash.
                        candidate.Hash = hashValue;
                        AddCandidateToUploadQueue(id, candidate);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Handles a delete event. The path is unlocked and its stored Create error cleared, then
        /// delete permission is checked. If denied, the no-permission error is recorded only when a
        /// row exists and the parent folder still exists, and LookForMissingFiles always scans the
        /// parent. If permitted and the file is really gone, a known document that is not
        /// LockedOnServer is queued with its DOC_ID and room. Any other case is queued as
        /// postponed, with an empty id and room 0.
        /// </summary>
        public void FileDeleted(string fullPath)
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    m_LockedFiles.RemovePath(fullPath);
                    SyncErrorHandler.Instance.ClearServerOperationError(new ServerOperationError(fullPath, OperationType.Create));
                    IVDR room = GetRoom(fullPath);

                    long? folderId = GetParentFolderId(fullPath, dal);
                    bool isPermittedToDelete = PermittedToOpInRoom(room, folderId, dal, OperationType.Delete, ItemType.File);
                    DataRow syncDoc = dal.SyncDocs.GetDocumentByPath(fullPath);
                    if (!isPermittedToDelete)
                    {
                        // The error is raised only when the file disappeared but its folder did
                        // not. Deleting the whole folder raises nothing here.
                        if (syncDoc != null
                            && ZetaLongPaths.ZlpIOHelper.DirectoryExists(
                                ZetaLongPaths.ZlpPathHelper.GetDirectoryName(fullPath)))
                        {
                            ServerOperationError error = new ServerOperationError(
                                fullPath, OperationType.Delete, new NoPermissionsException());
                            ShowPermissionsMessageIfRequired(error);
                            PathIgnored(fullPath, error);
                            Logger.Log.Debug(@"Ignoring file {0} - Failed to find room for file", fullPath);
                        }

                        LookForMissingFiles(dal, Path.GetDirectoryName(fullPath));
                        return;
                    }

                    // If the file exists again by now, nothing is queued.
                    if (!File.Exists(fullPath))
                    {
                        // The else branch covers both a missing row and a row still
                        // LockedOnServer. Either way the path is queued as postponed.
                        if (syncDoc != null && (long)syncDoc["SYNC_STATE"] != (long)SyncState.LockedOnServer)
                        {
                            long roomId = (long)syncDoc["ROOM_ID"];
                            // Rows in the Inbox and Sent Items rooms are neither queued nor
                            // postponed.
                            if (roomId != Consts.INBOX_ID
                                && roomId != Consts.SENT_ITEMS_ID)
                            {
                                string docId = syncDoc["DOC_ID"] as string;
                                m_DeleteQueue.Add(docId, (int)roomId, fullPath);
                            }
                        }
                        else
                        {
                            Logger.Log.Debug(
                                string.Format(
                                    "Adding postponed item to delete queue {0}", fullPath));
                            m_DeleteQueue.Add(String.Empty, 0, fullPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Handles a rename or move of a file. A rename within the same folder needs Rename
        /// permission, and a move needs PermittedToMove with both parent ids. The new name must
        /// also pass the workspace policy. The document is looked up by file-system id and queued
        /// for rename. If its last-write time and hash changed, an upload candidate is also queued.
        /// </summary>
        public void FileRenamed(SyncId id, string oldPath, string newPath)
        {
            try
            {
                // Read before RemoveFromIgnorePath can clear it. A file that was ignored before is
                // reported with a Create error rather than a Rename error.
                bool wasIgnored = m_IgnoredFiles.Contains(oldPath);
                // Lock and ignore entries for the old path are dropped only when nothing exists
                // there any more.
                if (!File.Exists(oldPath))
                {
                    m_LockedFiles.RemovePath(oldPath);
                    RemoveFromIgnorePath(oldPath);
                }
                // The directories are compared case-insensitively. "C:\Sync\A\x.txt" to
                // "C:\Sync\a\y.txt" counts as a rename, and "C:\Sync\A\x.txt" to "C:\Sync\B\x.txt"
                // counts as a move.
                bool DirNameNotChanged = String.Equals(Path.GetDirectoryName(oldPath), Path.GetDirectoryName(newPath), StringComparison.InvariantCultureIgnoreCase);

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    IVDR room = GetRoom(newPath);
                    long? newFolderId = GetParentFolderId(newPath, dal);
                    // if directory path wasn't changed it well be a rename operation 
                    // else then it will be a move operation
                    bool isPermittedToRename = false;
                    if (DirNameNotChanged)
                    {
                        isPermittedToRename = PermittedToOpInRoom(room, newFolderId, dal, OperationType.Rename, ItemType.File);
                    }
                    else
                    {
                        long? oldFolderId = GetParentFolderId(oldPath, dal);
                        isPermittedToRename = PermittedToMove(room, newFolderId, oldFolderId, dal, ItemType.File);
                    }
                    if (!isPermittedToRename)
                    {
                        ServerOperationError error = null;
                        if (wasIgnored)
                        {
                            error = new ServerOperationError(newPath, OperationType.Create, new NoPermissionsException());
                        }
                        else
                        {
                            error = new ServerOperationError(newPath, OperationType.Rename, new NoPermissionsException());
                        }
                        PathIgnored(newPath, error);
                        ShowPermissionsMessageIfRequired(error);
                        Logger.Log.Debug(@"Ignoring rename {0} => {1} - Failed to find room for file", oldPath, newPath);
                        return;
                    }
                    BaseException policyException;
                    if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, newPath, out policyException))
                    {
                        ServerOperationError error = new ServerOperationError(newPath, OperationType.Rename, policyException);
                        PathIgnored(newPath, error);
                        ShowPermissionsMessageIfRequired(error);
                        Logger.Log.Debug(@"Ignoring file {0} - doesn't match with org policies", newPath);
                        return;
                    }
                    bool lastWriteWasModified = false;
                    FileInfo fi = new FileInfo(newPath);
                    // The row is found by file-system id, since the stored path is still the old
                    // one.
                    DataRow doc = dal.SyncDocs.GetDocByLocalId(id.FileSystemId.ToString());

                    if (doc == null)
                    {
                        // With no row, the rename is queued with room 0 and a null id, and no
                        // content check follows.
                        AddFileToRenameQueue(dal, id, oldPath, newPath, 0, null, DirNameNotChanged);
                    }
                    else
                    {
                        string folderId = null;
                        long roomId = (long)doc["ROOM_ID"];
                        // DOC_ID is passed as folderId. Inbox and Sent Items rows skip the rename
                        // queue but still get the content check below.
                        if (roomId != Consts.INBOX_ID
                            && roomId != Consts.SENT_ITEMS_ID)
                        {
                            folderId = doc["DOC_ID"] as string;
                            AddFileToRenameQueue(dal, id, oldPath, newPath, (int)roomId, folderId, DirNameNotChanged);
                        }
                        DateTime lastWrite = (DateTime)doc["LAST_VERSION_TIME_UTC"];
                        lastWriteWasModified = !lastWrite.Equals(fi.LastWriteTimeUtc);

                        if (lastWriteWasModified)
                        {
                            // A changed file is treated as a Create candidate under its new path.
                            UploadOrUpdateCandidate candidate = CreateUploadCandidate(dal, newPath, OperationType.Create);
                            if (candidate == null)
                            {
                                ServerOperationError error = new ServerOperationError(newPath, OperationType.Create, new NoPermissionsException());
                                PathIgnored(newPath, error);
                                ShowPermissionsMessageIfRequired(error);
                                Logger.Log.Debug(@"Ignoring rename (create) {0} => {1} - no permissions", oldPath, newPath);
                                return;
                            }
                            string localHash = doc["LOCAL_HASH"] as string;
                            // With no stored hash, the candidate is queued without a hash
                            // comparison and candidate.Hash stays unset.
                            if (String.IsNullOrEmpty(localHash))
                            {
                                AddCandidateToUploadQueue(id, candidate);
                                return;
                            }
                            string newHash = FileSysUtils.CalculateHashStr(newPath);
                            candidate.Hash = newHash;
                            // The upload is queued only when the hash differs and
                            // m_UploadsAndUpdatesQueue has not already started one for the old
                            // path.
                            if (!String.Equals(newHash, localHash, StringComparison.InvariantCultureIgnoreCase)
                                && !m_UploadsAndUpdatesQueue.IsStarted(oldPath))
                            {
                                AddCandidateToUploadQueue(id, candidate);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// This and the following one-line methods read m_UploadsAndUpdatesQueue and m_LockedFiles
        /// without a DAL, so they do not touch the database.
        /// </summary>
        public bool IsFileInUploadsQueue(string path)
        {
            return m_UploadsAndUpdatesQueue.Contains(path);
        }

        public bool IsFileLocked(string path)
        {
            return m_LockedFiles.Contains(path);
        }

        public int GetUnreadLockedFilesCount()
        {
            return m_LockedFiles.GetUnreadCount();
        }

        public List<string> GetLockedFileNames()
        {
            return m_LockedFiles.GetLockedFileNames();
        }

        public void MarkAllLockedFilesAsRead()
        {
            m_LockedFiles.MarkAllAsRead();
        }

        /// <summary>
        /// Moves or copies a file into the personal workspace. If SyncMonitor knows that room and
        /// it is synced, the local folder name is used. Otherwise the server name is used and the
        /// workspace is added through UpdateWorkspacesInDB. A balloon confirms success, and
        /// failures are matched by HRESULT to a specific message.
        /// </summary>
        public void AddFileToPersonalWS(string path, bool move = true)
        {
            try
            {
                // If the session lists no personal workspace, personalWS is null. The next access
                // then throws, and the catch below reports it.
                IVDR personalWS = Sessions.Instance.GetSyncUserSession().SignInManager.UserRooms.FirstOrDefault(x => x.PersonalWorkspaceFlag);

                IVDR existingPersonalWS = SyncMonitor.Instance.GetRoomByID(personalWS.Id);
                string targetFolderName = string.Empty;
                bool isSynced = false;
                if (existingPersonalWS != null)
                {
                    targetFolderName = existingPersonalWS.Name;
                    isSynced = SyncMonitor.Instance.IsRoomSynced(targetFolderName);
                }

                if (!isSynced)
                {
                    targetFolderName = personalWS.Name;
                    personalWS.Name = personalWS.Name;
                    DownloadManager.Instance.UpdateWorkspacesInDB(new List<IVDR>() { personalWS }, new List<IVDR>(), false,
                                                                  false,
                                                                  false);
                }

                FileInfo fileInfo = new FileInfo(path);
                // Example: sync root "C:\Sync", folder "Personal" and path "D:\a\b.txt" give
                // "C:\Sync\Personal\b.txt".
                string destFile = Path.Combine(Path.Combine(WCFServer.Instance.SyncRootPath, targetFolderName),
                                               Path.GetFileName(path));
                SystemTrayIconForm trayForm = Sessions.Instance.SystemTrayIconForm as SystemTrayIconForm;

                if (move)
                {
                    fileInfo.MoveTo(destFile);
                    trayForm.DisplayFileSyncedBalloon(personalWS.Name);
                }
                else
                {
                    // CopyTo without overwrite and MoveTo both throw when destFile already exists,
                    // which reaches the HRESULT checks below.
                    fileInfo.CopyTo(destFile);
                    trayForm.DisplayFileCopiedBalloon(personalWS.Name);
                }
            }
            catch (Exception ex)
            {
                // The checks run in order: the two already-exists codes, then the locked code,
                // then a general message chosen by whether this was a move or a copy.
                uint hrCode = (uint)Marshal.GetHRForException(ex);
                Logger.Log.ErrorException(path + ": Failed to move file to personal WS ", ex);
                if (hrCode == FILE_ALREADY_EXISTS_HR || hrCode == FILE_ALREADY_EXISTS_HR2)
                {
                    WDMessageBox.ShowAsync(Properties.Resources.SyncFileAlreadyExistsErrorText, Properties.Resources.SyncProductName,
                                    WDMBButton.OK, WDMBIcon.Error);
                }
                else if (hrCode == FILE_LOCKED_HR)
                {
                    WDMessageBox.ShowAsync(Properties.Resources.SyncFileLockedErrorText, Properties.Resources.SyncProductName,
                                    WDMBButton.OK, WDMBIcon.Error);
                }
                else if (move)
                {
                    WDMessageBox.ShowAsync(Properties.Resources.SyncFileGeneralErrorText, Properties.Resources.SyncProductName,
                                   WDMBButton.OK, WDMBIcon.Error);
                }
                else
                {
                    WDMessageBox.ShowAsync(Properties.Resources.CopyFileGeneralErrorText, Properties.Resources.SyncProductName,
                                   WDMBButton.OK, WDMBIcon.Error);
                }
                
            }
        }

        /// <summary>
        /// Starts a process on the personal workspace folder under the sync root, using the
        /// server's room name. Failures, including a missing personal workspace, are only logged.
        /// </summary>
        public void OpenPersonalWS()
        {
            try
            {
                IVDR personalWS = Sessions.Instance.GetSyncUserSession().SignInManager.UserRooms.FirstOrDefault(x => x.PersonalWorkspaceFlag);
                Process.Start(Path.Combine(WCFServer.Instance.SyncRootPath, personalWS.Name));
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to open personal WS", ex);
            }
        }

        /// <summary>
        /// Marks a folder LockedOnServer when it lies in a room with a nonzero id and the operation
        /// is permitted under its parent folder. Otherwise the method returns without changes.
        /// </summary>
        public void FolderOperationStarted(string fullPath, OperationType opType)
        {
            try
            {
                IVDR room = GetRoom(fullPath + Path.DirectorySeparatorChar); // since it is a directory
                if (room == null || room.Id == 0)
                {
                    Logger.Log.Debug(@"Ignoring folder operation {0} - Failed to find room for folder", fullPath);
                    return;
                }
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    long? parentId = GetParentFolderId(fullPath, dal);
                    // This PermittedToOpInRoom overload takes no DAL, unlike the calls in the file
                    // handlers. A denial returns silently, with no ignore entry or message.
                    if (!PermittedToOpInRoom(room, parentId, opType, ItemType.Directory))
                    {
                        return;
                    }

                    dal.SyncDirs.SetSyncStateByPath(fullPath, (int)SyncState.LockedOnServer);
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }
    }
}
