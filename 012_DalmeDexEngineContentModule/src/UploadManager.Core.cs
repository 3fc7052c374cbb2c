using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Amib.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using GarriRex.Utils;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using UploadStatus = WELSAVO.Interfaces.UploadStatus;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// The core of the upload manager: its queues and shared state, the sync cycle
    /// (InitServerOperations: workspaces, folders, deletes, renames, then uploads), the upload
    /// worker on its own pool, the queries the overlay icons and the download side ask, links,
    /// permissions and manual uploads.
    /// </summary>
    public partial class UploadManager : IUploadManager, IUploadManagerCommon
    {
        #region Shared state

        private static readonly object s_InstanceLock = new object();
        private static UploadManager m_Instance;

        // HRESULTs of IOException: ERROR_FILE_EXISTS, ERROR_ALREADY_EXISTS, ERROR_SHARING_VIOLATION.
        private const uint FILE_ALREADY_EXISTS_HR = 0x80070050;
        private const uint FILE_ALREADY_EXISTS_HR2 = 0x800700B7;
        private const uint FILE_LOCKED_HR = 0x80070020;

        // Servers from this version share by role and permission template (ShareRoom); older ones
        // take admin and user lists. Servers from the second version build the role themselves.
        private readonly Version r_MinimumShareVersion = new Version("4.0.0.0");
        private readonly Version r_MinimumRoleBuildVersion = new Version("4.6.0.0");

        private readonly UploadsAndUpdatesQueue m_UploadsAndUpdatesQueue = new UploadsAndUpdatesQueue();
        private readonly DeleteQueue m_DeleteQueue = new DeleteQueue();
        private readonly RenameQueue m_RenameQueue = new RenameQueue();
        private readonly FolderQueue<FolderCreateCandidate> m_FolderCreateQueue = new FolderQueue<FolderCreateCandidate>();
        private readonly FolderQueue<FolderRenameCandidate> m_FolderRenameQueue = new FolderQueue<FolderRenameCandidate>();
        private readonly FolderQueue<FolderDeleteCandidate> m_FolderDeleteQueue = new FolderQueue<FolderDeleteCandidate>();
        private readonly RoomQueue m_RoomCreateQueue = new RoomQueue(OperationType.AddRoom);
        private readonly RoomQueue m_RoomRenameQueue = new RoomQueue(OperationType.RenameRoom);
        private readonly RoomQueue m_RoomDeleteQueue = new RoomQueue(OperationType.RemoveRoom);

        /// <summary>
        /// Uploads frozen while their folder is renamed, moved or deleted; keyed by
        /// "old:new" for renames and by the folder path for deletes.
        /// </summary>
        private readonly Dictionary<string, List<UploadOrUpdateCandidate>> m_ChangedFolderUploads = new Dictionary<string, List<UploadOrUpdateCandidate>>(StringComparer.InvariantCultureIgnoreCase);

        private readonly PathSetEx<LockedFile> m_LockedFiles = new PathSetEx<LockedFile>();
        private readonly PathSetEx<ServerOperationError> m_IgnoredFiles = new PathSetEx<ServerOperationError>();

        private readonly Dictionary<string, FileUploader> m_Uploaders = new Dictionary<string, FileUploader>(StringComparer.InvariantCultureIgnoreCase);
        private readonly SmartThreadPool m_UploadThreadPool = new SmartThreadPool(1000, Settings.Default.MaxConcurrentUploads);
        private int m_UploadCounter;
        private int m_TotalProgress;
        private int m_CurrentFileIndex;
        private IBaseForm m_CurrentScreen;
        private readonly object m_Lock = new object();
        private readonly object m_ServerOperationsLock = new object();

        private readonly Dictionary<string, ShareWorkspaceDialog> m_OpenShareDialogs = new Dictionary<string, ShareWorkspaceDialog>(StringComparer.InvariantCultureIgnoreCase);

        private readonly object m_PermissionsMessageLock = new object();
        private bool m_IsPermissionsMessageOpen;
        private DateTime m_LastPermissionsMessageTime = DateTime.MinValue;

        private readonly object m_PoliciesErrorMessageLock = new object();
        private bool m_IsPoliciesErrorMessageOpen;
        private DateTime m_LastPoliciesErrorMessageTime = DateTime.MinValue;

        private UploadManager()
        {
            m_LockedFiles.StartAutoRefresh();
            m_IgnoredFiles.StartAutoRefresh();
        }

        public static UploadManager Instance
        {
            get
            {
                lock (s_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new UploadManager();
                    }
                    return m_Instance;
                }
            }
        }

        #endregion

        #region Sync cycle

        /// <summary>
        /// One upload-side sync cycle (the auto-sync timer calls it on every tick): workspaces,
        /// folders, deletes and renames go to the server in that order, then the queued files are
        /// handed to the upload pool. A cycle still running makes the next one return at once.
        /// </summary>
        public void InitServerOperations(object sender, ElapsedEventArgs e)
        {
            if (!Monitor.TryEnter(m_ServerOperationsLock))
            {
                Logger.UploadLogger.Debug("Previous server operations cycle still running");
                return;
            }

            try
            {
                if (!Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer))
                {
                    Logger.Log.Warn("Skipping server operations since we're not connected to the server");
                    return;
                }

                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    CreateRoomOnServer(session, dal);
                    RenameRoomOnServer(session, dal);
                    DeleteRoomsOnServer(session, dal);
                    CreateFoldersOnServer(session, dal);
                    RenameFoldersOnServer(session, dal);
                    DeleteFoldersOnServer(session, dal);
                    DeleteFilesOnServer(session, dal);
                    RenameFilesOnServer(session, dal);
                    UploadQueuedFiles(session, dal);
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
            finally
            {
                Monitor.Exit(m_ServerOperationsLock);
            }
        }

        /// <summary>
        /// Renames and moves of documents. A candidate without a document id is looked up by its
        /// old path or its local id; one whose target folder is not on the server yet waits.
        /// </summary>
        private void RenameFilesOnServer(ApiSession session, DAL dal)
        {
            foreach (RenameCandidate candidate in m_RenameQueue.GetCopy())
            {
                try
                {
                    if (String.IsNullOrEmpty(candidate.Guid))
                    {
                        DataRow row = dal.SyncDocs.GetDocumentByPath(candidate.OldPath);
                        if (row == null && candidate.ID != null && candidate.ID.FileSystemId != 0)
                        {
                            row = dal.SyncDocs.GetDocByLocalId(candidate.ID.FileSystemId.ToString());
                        }
                        if (row == null)
                        {
                            // The document may still be created by a pending upload of the old path.
                            if (!m_UploadsAndUpdatesQueue.Contains(candidate.OldPath) && !m_UploadsAndUpdatesQueue.Contains(candidate.NewPath))
                            {
                                Logger.Log.Debug("Dropping rename of {0}: the document is not known", candidate.OldPath);
                                m_RenameQueue.Remove(candidate);
                            }
                            continue;
                        }
                        candidate.Guid = row["DOC_ID"] as string;
                        candidate.RoomId = (int)(long)row["ROOM_ID"];
                    }

                    var docRow = dal.SyncDocs.GetDocumentById(candidate.Guid);
                    string currentServerPath = docRow == null ? candidate.OldPath : docRow["FULL_PATH"] as string;

                    MoveCandidate move = candidate as MoveCandidate;
                    if (move != null)
                    {
                        if (move.NewParentFolderId == -1)
                        {
                            move.NewParentFolderId = GetParentFolderId(move.NewPath, dal);
                            if (move.NewParentFolderId == -1)
                            {
                                if (m_FolderCreateQueue.Count == 0 && m_FolderRenameQueue.Count == 0)
                                {
                                    Logger.Log.Debug("Dropping move of {0}: its target folder is unknown", move.NewPath);
                                    m_RenameQueue.Remove(candidate);
                                }
                                continue;
                            }
                        }
                        Logger.Log.Debug("Moving file on server: {0} => {1}", candidate.OldPath, candidate.NewPath);
                        session.MoveDocumentByFolderId(candidate.RoomId, candidate.Guid, move.NewParentFolderId, DeviceType.DesktopWin);
                    }

                    if (!String.Equals(Path.GetFileName(currentServerPath), Path.GetFileName(candidate.NewPath), StringComparison.InvariantCulture))
                    {
                        Logger.Log.Debug("Renaming file on server: {0} => {1}", candidate.OldPath, candidate.NewPath);
                        session.RenameDocument(candidate.RoomId, candidate.Guid, Path.GetFileName(candidate.NewPath), DeviceType.DesktopWin);
                    }

                    dal.SyncDocs.RenameDoc(candidate.Guid, candidate.NewPath);
                    if (docRow != null && File.Exists(candidate.NewPath))
                    {
                        ulong.TryParse(docRow["LOCAL_ID"] as string, out ulong localId);
                        var sid = new SyncId(candidate.Guid, docRow["VERSION_ID"] as string, candidate.RoomId, Sessions.Instance.SyncServer,
                            localId, ItemType.File, candidate.NewPath, (DownloadType)(int)(long)docRow["DOWNLOAD_TYPE"]);
                        FileSysUtils.SetFilePrivateData(candidate.NewPath, SyncMonitor.Instance.IgnoreOnceFiles,
                            docRow.Field<DateTime>("LAST_VERSION_TIME_UTC"), sid);
                    }

                    SyncErrorHandler.Instance.ClearServerOperationError(new ServerOperationError(candidate.NewPath, OperationType.Rename));
                    m_RenameQueue.Remove(candidate);
                    FileSysUtils.RefreshPath(candidate.NewPath, WCFServer.Instance.SyncRootPath);
                }
                catch (Exception e)
                {
                    ServerOperationError error = new ServerOperationError(candidate.NewPath, OperationType.Rename, e);
                    ServerException se = e as ServerException;
                    int failCount = (se != null && EXTERNAL_REPO_CODES.Contains(se.ServerCode))
                        ? SyncErrorHandler.Instance.AddPermanentServerOperationError(error)
                        : SyncErrorHandler.Instance.AddToServerOperationErrorCounter(error);

                    Logger.Log.ErrorException(string.Format("Failed {0} attempt to rename file {1} => {2} in room {3}",
                        failCount, candidate.OldPath, candidate.NewPath, candidate.RoomId), e);

                    if (failCount >= Settings.Default.MaxFailedOpsAttempts)
                    {
                        m_RenameQueue.Remove(candidate);
                        Logger.Log.Info(error.ToString());
                    }
                }
            }
        }

        #endregion

        #region Upload worker

        /// <summary>
        /// Hands every queued file that is not frozen to the upload pool: a fresh FileUploader of
        /// the sync session per file, its four events hooked, the upload sent from a temporary
        /// copy so later edits do not mix into it.
        /// </summary>
        private void UploadQueuedFiles(ApiSession session, DAL dal)
        {
            var candidates = m_UploadsAndUpdatesQueue.GetUnstartedCandidates();
            if (candidates.Count == 0)
            {
                return;
            }

            m_UploadThreadPool.Start();

            foreach (var candidate in candidates)
            {
                if (candidate.IsFrozen || candidate.Room == null)
                {
                    continue;
                }

                if (candidate.ParentFolder == -1 && !(candidate is ManualUploadCandidate))
                {
                    // The parent folder is not on the server yet.
                    candidate.ParentFolder = GetParentFolderId(candidate.LocalPath, dal);
                    if (candidate.ParentFolder == -1)
                    {
                        if (m_FolderCreateQueue.Count > 0 || m_FolderRenameQueue.Count > 0)
                        {
                            continue;
                        }
                        if (SyncErrorHandler.Instance.AddToServerOperationErrorCounter(new ServerOperationError(candidate.LocalPath, OperationType.Upload)) >= Settings.Default.MaxFailedOpsAttempts)
                        {
                            m_UploadsAndUpdatesQueue.RemoveUploadOrUpdateCandidate(candidate.LocalPath);
                            PathIgnored(candidate.LocalPath, new ServerOperationError(candidate.LocalPath, OperationType.Upload));
                        }
                        continue;
                    }
                }

                string docId = null;
                string versionId = null;
                if (!(candidate is ManualUploadCandidate))
                {
                    DataRow row = dal.SyncDocs.GetDocumentByPath(candidate.LocalPath);
                    if (row == null && candidate.ID != null && !string.IsNullOrEmpty(candidate.ID.ServerId))
                    {
                        row = dal.SyncDocs.GetDocumentById(candidate.ID.ServerId);
                    }
                    if (row != null)
                    {
                        docId = row["DOC_ID"] as string;
                        versionId = row["VERSION_ID"] as string;
                    }
                }

                m_UploadsAndUpdatesQueue.CandidateUploadStarted(candidate.LocalPath);

                FileUploader uploader = session.CreateFileUploader();
                uploader.OnUploadCompleted += new DalmeDexUploadCompletedEventHandler(uploader_OnUploadCompleted);
                uploader.OnConflictedUploadFailed += new DalmeDexUploadFailedEventHandlerEx(uploader_OnUploadConflictedFailed);
                uploader.OnUploadProgressChanged += new DalmeDexUploadProgressChangedEventHandler(uploader_OnUploadProgressChanged);
                if (candidate is ManualUploadCandidate)
                {
                    uploader.OnConflictOccured += new FileUploader.ConflictOccuredHandler(uploader_OnExternalUploadConflictOccured);
                }
                else
                {
                    uploader.OnConflictOccured += new FileUploader.ConflictOccuredHandler(uploader_OnSyncConflictOccured);
                }

                AddUploader(candidate.LocalPath, uploader);
                AddToCounter(1);

                var current = candidate;
                string currentDocId = docId;
                string currentVersionId = versionId;
                m_UploadThreadPool.QueueWorkItem(new WorkItemCallback(state =>
                {
                    Upload(uploader, current, currentDocId, currentVersionId);
                    return null;
                }));
            }
        }

        /// <summary>
        /// Runs on the upload pool. The uploader reports the outcome through the events hooked in
        /// UploadQueuedFiles; a failure before it starts is handled here the same way.
        /// </summary>
        private void Upload(FileUploader uploader, UploadOrUpdateCandidate candidate, string docId, string versionId)
        {
            try
            {
                var fi = new FileInfo(candidate.LocalPath);
                if (!fi.Exists)
                {
                    throw new FileNotFoundException("The file to upload no longer exists", candidate.LocalPath);
                }

                string tmpPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(candidate.LocalPath));
                File.Copy(candidate.LocalPath, tmpPath, true);
                candidate.TmpPath = tmpPath;

                SyncUploadInfo info;
                var manual = candidate as ManualUploadCandidate;
                if (manual != null)
                {
                    info = new ExternalFileUploadInfo(fi.Name, candidate.ParentFolder, candidate.Room.Id, null, null, candidate.LocalPath,
                        new UploadKey(), fi.Length, candidate.LastUpdate, candidate.OpType, manual.SendNotification,
                        device: DeviceType.DesktopWin, hash: candidate.Hash);
                }
                else
                {
                    info = new SyncUploadInfo(fi.Name, candidate.ParentFolder, candidate.Room.Id, docId, versionId, candidate.LocalPath,
                        new UploadKey(), fi.Length, candidate.LastUpdate, candidate.OpType, DeviceType.DesktopWin, false, candidate.Hash);
                }
                info.TmpFilePath = tmpPath;
                info.ContentGuid = uploader.GetNewGuidForDocument();

                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.TempUploads.DeleteByOriginalPath(candidate.LocalPath);
                    dal.TempUploads.InsertTempUpload(candidate.LocalPath, tmpPath, candidate.Room.Id, info.ContentGuid, docId, versionId);
                }

                Logger.UploadLogger.Info("Uploading {0} to room {1}{2}", candidate.LocalPath, candidate.Room.Id,
                    string.IsNullOrEmpty(versionId) ? string.Empty : " as a new version of " + docId);
                uploader.UploadToRoomWithConflictHandling(info);
            }
            catch (Exception ex)
            {
                Logger.UploadLogger.ErrorException("Failed to start the upload of " + candidate.LocalPath, ex);
                UnRegisterToUploaderEvents(uploader);
                m_UploadsAndUpdatesQueue.CandidateUploadFinished(candidate.LocalPath);
                RemoveUploader(candidate.LocalPath);
                ReduceCounter();
                RemoveTempUpload(candidate, null);

                var err = new ServerOperationError(candidate.LocalPath, OperationType.Upload, ex, candidate.Room.Name);
                if (File.Exists(candidate.LocalPath)
                    && SyncErrorHandler.Instance.AddToServerOperationErrorCounter(err) < Settings.Default.MaxFailedOpsAttempts)
                {
                    m_UploadsAndUpdatesQueue.AddCandidate(candidate);
                }
                else
                {
                    if (File.Exists(candidate.LocalPath))
                    {
                        PathIgnored(candidate.LocalPath, err);
                    }
                    // Not tried again: a manual upload leaves its batch, as a failed one does in
                    // HandleUploadError.
                    if (candidate is ManualUploadCandidate manualCandidate)
                    {
                        using (var dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            dal.ManualUploads.DeleteUpload(manualCandidate.LocalPath, manualCandidate.BatchGuid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A workspace document changed on the server meanwhile (or is locked there, or may not be
        /// edited): the local file and the upload take a conflicted name beside it, so the server's
        /// document comes down again under the original name at the next download.
        /// </summary>
        private bool uploader_OnSyncConflictOccured(object sender, IUpdateToRoomInfo info, UploadStatus status, string localPath, string emailAddress, ref int attempt)
        {
            string directory = Path.GetDirectoryName(localPath);
            string name;
            string newPath;
            do
            {
                name = ConflictedName(info.DocumentName, emailAddress, attempt);
                newPath = Path.Combine(directory, name);
                attempt++;
            }
            while (File.Exists(newPath));

            Logger.UploadLogger.Info("Conflict ({0}) uploading {1}: renaming to {2}", status, localPath, name);
            try
            {
                if (File.Exists(localPath))
                {
                    if (info.IgnoreOnceFiles != null)
                    {
                        info.IgnoreOnceFiles.AddRenameIgnore(newPath);
                    }
                    File.Move(localPath, newPath);
                }
            }
            catch (IOException ex)
            {
                Logger.UploadLogger.WarnException("Failed to rename the conflicted file " + localPath, ex);
            }

            info.DocumentName = name;
            return true;
        }

        /// <summary>
        /// A manual upload whose name is taken in the workspace goes up as a local copy under a
        /// new name; the user's own file is left as it is. Missing rights are not retried.
        /// </summary>
        private bool uploader_OnExternalUploadConflictOccured(object sender, IUpdateToRoomInfo info, UploadStatus status, string localPath, string emailAddress, ref int attempt)
        {
            if (status == UploadStatus.NoPermissions)
            {
                return false;
            }

            string baseName = Path.GetFileNameWithoutExtension(Path.GetFileName(localPath));
            string extension = Path.GetExtension(localPath);
            attempt++;
            info.DocumentName = attempt == 1
                ? string.Format(Properties.Resources.LocalCopyText, baseName) + extension
                : string.Format(Properties.Resources.LocalCopyDuplicateText, baseName, attempt) + extension;
            Logger.UploadLogger.Info("Upload of {0} conflicts in the workspace, uploading as {1}", localPath, info.DocumentName);
            return true;
        }

        /// <summary>
        /// "Plan.docx" gives "Plan - Conflicted (a@b.com).docx", then "... (a@b.com)(1).docx" and so
        /// on; an earlier conflicted suffix is replaced.
        /// </summary>
        private static string ConflictedName(string documentName, string emailAddress, int attempt)
        {
            string extension = Path.GetExtension(documentName);
            string baseName = Path.GetFileNameWithoutExtension(documentName);
            string marker = string.Format(Properties.Resources.ConflictText, string.Empty, string.Empty).Split('(')[0];
            int index = string.IsNullOrEmpty(marker) ? -1 : baseName.LastIndexOf(marker, StringComparison.Ordinal);
            if (index > 0)
            {
                baseName = baseName.Substring(0, index);
            }
            string safeEmail = (emailAddress ?? string.Empty).Replace('*', '_').Replace('/', '_').Replace('?', '_').Replace('|', '_').Replace('\\', '_');
            string name = string.Format(Properties.Resources.ConflictText, baseName, safeEmail);
            if (attempt > 0)
            {
                name += "(" + attempt + ")";
            }
            return name + extension;
        }

        #endregion

        #region Manual uploads

        /// <summary>
        /// Queues a file the user chose to upload to a workspace (from the manual uploads table);
        /// the batch's row is completed or reset by the uploader callbacks.
        /// </summary>
        public void AddManualUpload(string filepath, IVDR room, long? parentFolderId, bool sendNotification, string batchGuid)
        {
            try
            {
                if (room == null)
                {
                    Logger.UploadLogger.Warn("[Manual Upload] No workspace for {0} (batch {1}); dropping it", filepath, batchGuid);
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.ManualUploads.DeleteUpload(filepath, batchGuid);
                    }
                    return;
                }

                var candidate = CreateManualUploadCandidate(filepath, room, parentFolderId, OperationType.Create, sendNotification, batchGuid);
                AddCandidateToUploadQueue(null, candidate);
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Shows the dialog that uploads files from outside the sync folder to a workspace, unless
        /// one of them is empty or already being uploaded.
        /// </summary>
        public void ShowUploadWorkspaceDialog(string[] files)
        {
            try
            {
                if (files == null || files.Length == 0 || files.Any(f => !File.Exists(f) || new FileInfo(f).Length == 0))
                {
                    WDMessageBox.ShowAsync(Properties.Resources.EmptyFilesInSelection, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
                    return;
                }

                if (UploadFilesToWorkspaceDialog.AreFilesCurrentlyUploaded(files))
                {
                    WDMessageBox.ShowAsync(Properties.Resources.AlreadyUploadingOneOfFiles, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
                    return;
                }

                var thread = new Thread(() =>
                {
                    try
                    {
                        Application.Run(new UploadFilesToWorkspaceDialog(files));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to show the upload to workspace dialog", ex);
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to upload files to workspace", ex);
                WDMessageBox.ShowAsync(Properties.Resources.UploadToWorkspaceUnexpectedError, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
            }
        }

        #endregion

        #region Folder and workspace events

        /// <summary>
        /// A workspace folder made locally: queued for creation on the server when the user may
        /// create workspaces.
        /// </summary>
        public RoomCreateAndRenameResult RoomCreated(string roomName)
        {
            try
            {
                if (!CanUserCreateWS())
                {
                    var error = new ServerOperationError(Path.Combine(WCFServer.Instance.SyncRootPath, roomName), OperationType.Create, new NoPermissionsException());
                    PathIgnored(error.FullPath, error);
                    WDMessageBox.ShowAsync(string.Format(Properties.Resources.NoCreatePermissionsText, roomName),
                        Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
                    return RoomCreateAndRenameResult.NoPermissions;
                }

                Logger.Log.Debug("Adding room to create queue: " + roomName);
                m_RoomCreateQueue.Add(new RoomCandidate(0, roomName));
                return RoomCreateAndRenameResult.Success;
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
                return RoomCreateAndRenameResult.Error;
            }
        }

        public void FolderCreated(SyncId id, string path)
        {
            try
            {
                IVDR room = GetRoom(path + Path.DirectorySeparatorChar);
                if (room == null || room.Id == 0)
                {
                    Logger.Log.Debug(@"Ignoring folder creation {0} - Failed to find room for folder", path);
                    return;
                }

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    if (dal.SyncDirs.GetFolderByPath(path) != null)
                    {
                        // Already on the server (e.g. made by a download).
                        return;
                    }

                    long? parentId = GetParentFolderId(path, dal);
                    if (!PermittedToOpInRoom(room, parentId, dal, OperationType.Create, ItemType.Folder))
                    {
                        var error = new ServerOperationError(path, OperationType.Create, new NoPermissionsException());
                        PathIgnored(path, error);
                        ShowPermissionsMessageIfRequired(error);
                        Logger.Log.Debug(@"Ignoring folder {0} - no permission to create it", path);
                        return;
                    }

                    AddFolderToCreateQueue(dal, path, room.Id, id);
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// A folder renamed, or moved when its parent changed; uploads under it are frozen until
        /// the server has followed.
        /// </summary>
        public void FolderRenamed(SyncId id, string oldPath, string newPath)
        {
            try
            {
                bool moved = !String.Equals(Path.GetDirectoryName(oldPath), Path.GetDirectoryName(newPath), StringComparison.InvariantCultureIgnoreCase);
                IVDR room = GetRoom(newPath + Path.DirectorySeparatorChar);
                if (room == null || room.Id == 0)
                {
                    Logger.Log.Debug(@"Ignoring folder rename {0} => {1} - Failed to find room for folder", oldPath, newPath);
                    return;
                }

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    long? newParentId = GetParentFolderId(newPath, dal);
                    bool permitted = moved
                        ? PermittedToMove(room, GetParentFolderId(oldPath, dal), newParentId, dal, ItemType.Folder)
                        : PermittedToOpInRoom(room, newParentId, dal, OperationType.Rename, ItemType.Folder);
                    if (!permitted)
                    {
                        var error = new ServerOperationError(newPath, OperationType.Rename, new NoPermissionsException());
                        PathIgnored(newPath, error);
                        ShowPermissionsMessageIfRequired(error);
                        Logger.Log.Debug(@"Ignoring folder rename {0} => {1} - no permission", oldPath, newPath);
                        return;
                    }
                }

                AddFolderToRenameOrMoveQueue(id, oldPath, newPath, room.Id, moved);
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        public void FolderDeleted(string path)
        {
            try
            {
                IVDR room = GetRoom(path + Path.DirectorySeparatorChar);
                if (room == null || room.Id == 0)
                {
                    Logger.Log.Debug(@"Ignoring folder delete {0} - Failed to find room for folder", path);
                    return;
                }

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    DataRow row = dal.SyncDirs.GetFolderByPath(path);
                    long? parentId = GetParentFolderId(path, dal);
                    if (!PermittedToOpInRoom(room, parentId, dal, OperationType.Delete, ItemType.Folder))
                    {
                        if (row != null)
                        {
                            var error = new ServerOperationError(path, OperationType.Delete, new NoPermissionsException());
                            PathIgnored(path, error);
                            ShowPermissionsMessageIfRequired(error);
                            // Bring the folder back at the next download.
                            dal.SyncDirs.SetSyncStateByPath(path, (int)FolderSyncState.Hollowed);
                        }
                        return;
                    }

                    long folderId = row == null ? -1 : (long)row["FOLDER_ID"];
                    FreezeUploadsByPath(room.Id, path, path);
                    m_FolderDeleteQueue.Add(new FolderDeleteCandidate(room.Id, folderId, path));
                }
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Undoes FolderOperationStarted: the folder is back to Synced.
        /// </summary>
        public void FolderOperationCanceled(string fullPath)
        {
            try
            {
                if (!Directory.Exists(fullPath))
                {
                    RemoveFromIgnorePath(fullPath);
                }
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.SyncDirs.SetSyncStateByPath(fullPath, (int)SyncState.Synced);
                }
                FileSysUtils.RefreshPath(fullPath, WCFServer.Instance.SyncRootPath);
            }
            catch (Exception ex)
            {
                HandleUploadError(ex);
            }
        }

        /// <summary>
        /// Operations of any kind still queued for the room.
        /// </summary>
        public int GetRoomCandidatesCount(int roomId)
        {
            return FindUploadersByRoom(roomId).Count
                + m_DeleteQueue.GetCopy().Count(c => c.RoomId == roomId)
                + m_RenameQueue.GetCopy().Count(c => c.RoomId == roomId)
                + m_FolderCreateQueue.GetCopy().Count(c => c.RoomId == roomId)
                + m_FolderRenameQueue.GetCopy().Count(c => c.RoomId == roomId)
                + m_FolderDeleteQueue.GetCopy().Count(c => c.RoomId == roomId);
        }

        #endregion

        #region Queue and path queries

        public bool AreQueuesEmpty()
        {
            return m_UploadsAndUpdatesQueue.Count == 0
                && m_DeleteQueue.Count == 0
                && m_RenameQueue.Count == 0
                && m_FolderCreateQueue.Count == 0
                && m_FolderRenameQueue.Count == 0
                && m_FolderDeleteQueue.Count == 0
                && m_RoomCreateQueue.Count == 0
                && m_RoomRenameQueue.Count == 0
                && m_RoomDeleteQueue.Count == 0;
        }

        public bool IsFileInAnyQueue(string path)
        {
            return m_UploadsAndUpdatesQueue.Contains(path) || m_DeleteQueue.Contains(path) || m_RenameQueue.Contains(path);
        }

        public bool IsFolderInAnyQueue(string path)
        {
            path = path.TrimEnd(Path.DirectorySeparatorChar);
            if (m_FolderCreateQueue.Contains(path) || m_FolderRenameQueue.Contains(path) || m_FolderDeleteQueue.Contains(path))
            {
                return true;
            }
            if (string.Equals(Path.GetDirectoryName(path), WCFServer.Instance.SyncRootPath, StringComparison.InvariantCultureIgnoreCase))
            {
                string name = Path.GetFileName(path);
                return m_RoomCreateQueue.Contains(name) || m_RoomRenameQueue.Contains(name) || m_RoomDeleteQueue.Contains(name);
            }
            return false;
        }

        /// <summary>
        /// True when anything below the folder waits for the server.
        /// </summary>
        public bool IsSubPathInAnyQueue(string path)
        {
            string folder = path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return m_UploadsAndUpdatesQueue.ContainsPartialPath(folder)
                || m_DeleteQueue.ContainsPartialPath(folder)
                || m_RenameQueue.ContainsPartialPath(folder)
                || m_FolderCreateQueue.ContainsPartialPath(folder)
                || m_FolderRenameQueue.ContainsPartialPath(folder)
                || m_FolderDeleteQueue.ContainsPartialPath(folder);
        }

        public bool IsSubPathLocked(string path)
        {
            return m_LockedFiles.ContainsPartialPath(path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
        }

        public bool IsPathIgnored(string path)
        {
            return m_IgnoredFiles.Contains(path);
        }

        /// <summary>
        /// The path is left out of sync with the given error, which the errors list shows with its
        /// suggested fix until the path changes again.
        /// </summary>
        public void PathIgnored(string path, ServerOperationError error)
        {
            m_IgnoredFiles.AddPath(path, error);
            Logger.SyncErrorsLogger.Info("Ignoring {0}: {1}", path, error);
            FileSysUtils.RefreshPath(path, WCFServer.Instance.SyncRootPath);
        }

        public void RemoveFromIgnorePath(string path)
        {
            if (m_IgnoredFiles.Contains(path))
            {
                m_IgnoredFiles.RemovePath(path);
                FileSysUtils.RefreshPath(path, WCFServer.Instance.SyncRootPath);
            }
        }

        public void RemoveIgnoredSubPath(string path)
        {
            m_IgnoredFiles.RemovePartialPath(path);
        }

        public void RemoveLockedSubPath(string path)
        {
            m_LockedFiles.RemovePartialPath(path);
        }

        /// <summary>
        /// The errors of the ignored paths at or below the path (for the errors list).
        /// </summary>
        internal List<ServerOperationError> GetIgnoredErrors(string path)
        {
            string root = path.TrimEnd(Path.DirectorySeparatorChar);
            return m_IgnoredFiles.SearchPathAndSubpaths(path, false, false)
                .Where(error => error != null && error.FullPath != null
                    && (string.Equals(error.FullPath, root, StringComparison.InvariantCultureIgnoreCase)
                        || error.FullPath.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase)))
                .ToList();
        }

        #endregion

        #region Stopping and counting

        public void StopUploadsToRoom(int roomId)
        {
            foreach (var candidate in FindUploadersByRoom(roomId))
            {
                StopSingleUpload(candidate.LocalPath);
            }
        }

        public void StopAllUploads()
        {
            lock (m_Lock)
            {
                foreach (var uploader in m_Uploaders.Values)
                {
                    uploader.Kill = true;
                }
            }
        }

        /// <summary>
        /// Stops one upload by its local path: a running one is killed, a waiting one leaves the
        /// queue.
        /// </summary>
        public void StopSingleUpload(string id)
        {
            FileUploader uploader;
            lock (m_Lock)
            {
                m_Uploaders.TryGetValue(id, out uploader);
            }

            if (uploader != null)
            {
                uploader.Kill = true;
            }
            else
            {
                m_UploadsAndUpdatesQueue.RemoveUploadOrUpdateCandidate(id);
                FileSysUtils.RefreshPath(id, WCFServer.Instance.SyncRootPath);
            }
        }

        public int UploadsCount
        {
            get
            {
                lock (m_Lock)
                {
                    return m_UploadCounter;
                }
            }
        }

        public void RefreshAllSyncingFiles()
        {
            foreach (var candidate in m_UploadsAndUpdatesQueue.GetUnstartedCandidates().Concat(m_UploadsAndUpdatesQueue.GetStartedCandidates()))
            {
                FileSysUtils.RefreshPath(candidate.LocalPath, WCFServer.Instance.SyncRootPath);
            }
            m_LockedFiles.RefreshList();
        }

        public void GetRemainingCountAndSize(out int count, out long remainingBytes)
        {
            count = 0;
            remainingBytes = 0;
            try
            {
                var candidates = m_UploadsAndUpdatesQueue.GetUnstartedCandidates().Concat(m_UploadsAndUpdatesQueue.GetStartedCandidates()).ToList();
                count = candidates.Count;
                foreach (var candidate in candidates)
                {
                    var fi = new FileInfo(candidate.LocalPath);
                    if (fi.Exists)
                    {
                        remainingBytes += fi.Length;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to calculate upload count and size", ex);
            }
        }

        #endregion

        #region Links

        public void OpenFileLink(string path, LinkType type)
        {
            OpenLink(GetFileLink(path, type), Properties.Resources.CantGetFileLinkText);
        }

        public void OpenFolderLink(string path, LinkType type)
        {
            OpenLink(GetFolderLink(path, type), Properties.Resources.CantGetFolderLinkText);
        }

        public void OpenRoomLink(string path, LinkType type)
        {
            OpenLink(GetRoomLink(path, type), Properties.Resources.CantGetWSLinkText);
        }

        /// <summary>
        /// Puts the item's web link on the clipboard (the caller's thread must be STA).
        /// </summary>
        public void CopyLinkToClipboard(string path)
        {
            string link;
            if (File.Exists(path))
            {
                link = GetFileLink(path, LinkType.View);
            }
            else if (FileSysUtils.IsRoom(path.TrimEnd(Path.DirectorySeparatorChar), WCFServer.Instance.SyncRootPath))
            {
                link = GetRoomLink(path, LinkType.View);
            }
            else
            {
                link = GetFolderLink(path, LinkType.View);
            }

            if (string.IsNullOrEmpty(link))
            {
                WDMessageBox.ShowAsync(Properties.Resources.NoDirectLinkErrorText, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
                return;
            }

            try
            {
                Clipboard.SetText(link);
                Sessions.Instance.SystemTrayIconForm.DisplayCopyLinkBalloon(Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)), link);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to copy link to clipboard for " + path, ex);
            }
        }

        public string GetFileLinkOffline(string path)
        {
            return GetFileLink(path, LinkType.View);
        }

        public string GetFolderLinkOffline(string path)
        {
            return GetFolderLink(path, LinkType.View);
        }

        public string GetRoomLinkOffline(string path)
        {
            return GetRoomLink(path, LinkType.View);
        }

        private string GetFileLink(string path, LinkType type)
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                string docId = null;
                SyncId id = SyncId.CreateFromFile(path);
                if (id != null && !string.IsNullOrEmpty(id.ServerId))
                {
                    docId = id.ServerId;
                }
                else
                {
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        var row = dal.SyncDocs.GetDocumentByPath(path);
                        docId = row == null ? null : row["DOC_ID"] as string;
                    }
                }

                if (string.IsNullOrEmpty(docId))
                {
                    Logger.Log.Warn("No document id for " + path);
                    return string.Empty;
                }
                return session.GetDocumentLinkById(docId, type);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get the link of file " + path, ex);
                return string.Empty;
            }
        }

        private string GetFolderLink(string path, LinkType type)
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }
                string folder = path.TrimEnd(Path.DirectorySeparatorChar);
                IVDR room = GetRoom(folder + Path.DirectorySeparatorChar);
                if (room == null)
                {
                    return string.Empty;
                }
                string roomPath = Path.Combine(WCFServer.Instance.SyncRootPath, FileSysUtils.ExtractRoomName(folder + Path.DirectorySeparatorChar, WCFServer.Instance.SyncRootPath));
                string relative = folder.Length > roomPath.Length ? folder.Substring(roomPath.Length) : string.Empty;
                relative = "/" + relative.Trim(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                return session.GetFolderLink(room.Id, relative, type);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get the link of folder " + path, ex);
                return string.Empty;
            }
        }

        private string GetRoomLink(string path, LinkType type)
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }
                IVDR room = GetRoom(path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
                if (room == null)
                {
                    return string.Empty;
                }
                return session.GetRoomLinkById(room.Id, type);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get the link of workspace " + path, ex);
                return string.Empty;
            }
        }

        private static void OpenLink(string link, string errorText)
        {
            if (string.IsNullOrEmpty(link))
            {
                WDMessageBox.ShowAsync(errorText, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
                return;
            }
            try
            {
                Process.Start(link);
            }
            catch (Exception ex)
            {
                // No browser to start (e.g. off Windows): logged only.
                Logger.Log.ErrorException("Failed to open link " + link, ex);
            }
        }

        #endregion

        #region Permissions

        /// <summary>
        /// The sync user's rights in the workspace holding the path (for the Explorer menu).
        /// </summary>
        public void GetUserPermissionsForRoom(string path, out bool isAdmin, out bool canDeleteWS, out bool isViewer, out bool isDocOriginal,
            out bool canCopyToExchange, out bool isWSPersonal, out bool isExternalWS, out bool canTrackActivity, out bool canSendFile)
        {
            var session = Sessions.Instance.GetSyncUserSession();
            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            bool isFile = File.Exists(path);
            IVDR room = GetRoom(isFile ? path : path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            if (room == null)
            {
                throw new BaseException("No synced workspace holds " + path);
            }

            isAdmin = session.IsAdminInRoom(room.Id);
            canDeleteWS = isAdmin || session.UserPlan.CanDeleteSyncWS;
            isViewer = room.AccessLevel == RoomAccessLevel.VIEWER;
            isWSPersonal = room.PersonalWorkspaceFlag;
            isExternalWS = room.ExternalIdentifier != null;
            canTrackActivity = isAdmin;

            isDocOriginal = !isFile;
            if (isFile)
            {
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    var row = dal.SyncDocs.GetDocumentByPath(path);
                    isDocOriginal = row != null && (DownloadType)(int)(long)row["DOWNLOAD_TYPE"] == DownloadType.Original;
                }
            }

            canCopyToExchange = isDocOriginal && IsOutlookSendEnabledForSyncUser();
            canSendFile = isFile && canCopyToExchange;
        }

        public bool IsOutlookSendEnabledForSyncUser()
        {
            var session = Sessions.Instance.GetSyncUserSession();
            return session != null && session.UserPlan != null && session.UserPlan.IsOutlookSendEnabled;
        }

        public bool CanUserCreateWS()
        {
            var session = Sessions.Instance.GetSyncUserSession();
            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }
            return session.UserPlan.CanCreateSyncWS;
        }

        public bool SyncUserHasPersonalWS()
        {
            var session = Sessions.Instance.GetSyncUserSession();
            return session != null && session.SignInManager.UserRooms.Any(r => r.PersonalWorkspaceFlag);
        }

        #endregion
    }
}
