/*
 * Handles sharing a workspace folder with other users, checks room capabilities before file
 * operations, and tracks which local files are waiting to upload or are uploading. A share request
 * opens at most one dialog per path; the share button starts a background thread. That thread may
 * first create a server room for a folder outside the sync root, move or copy the folder in, and
 * then send the share request in the form the server version accepts. The permission checks read
 * capability strings from the local SQLite database and fall back to the room object's own list.
 * UploadsAndUpdatesQueue keeps two path-keyed maps behind one lock, and the status screen is
 * filled from them when it is assigned.
 */
using Amib.Threading;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using SQLiteDal;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DalmeDex.Engine.ContentModule.Properties;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using WELSAVO.HTTP.JSON;
using DalmeDex.UI.Common;
using DalmeDex.UI.Dialogs;
using System.Collections.Concurrent;
using DalmeDex.UI.Sync;
using System.ServiceModel;
using WELSAVO.SrvCalls;


namespace DalmeDex.Engine.ContentModule
{
    public partial class UploadManager : IUploadManager, IUploadManagerCommon
    {
        #region Members

        /// <summary>
        /// Server result codes for SharePoint, CIFS and cloud-upload failures, grouped in one array
        /// so a code can be tested against the whole set at once.
        /// </summary>
        private static readonly int[] EXTERNAL_REPO_CODES = { 
                                            ServerCodes.SHAREPOINT_CREADETIALS_NOT_LOADED,
                                            ServerCodes.SHAREPOINT_FILE_IS_CHECKED_OUT,
                                            ServerCodes.SHAREPOINT_NO_MAJOR_FILE_VERSION,
                                            ServerCodes.SHAREPOINT_UNEXPECTED_ERROR,
                                            ServerCodes.SHAREPOINT_USER_DONT_HAVE_PERMISSIONS,
                                            ServerCodes.SHAREPOINT_USER_NOT_FOUND,
                                            ServerCodes.CIFS_UNEXPECTED_ERROR,
                                            ServerCodes.CIFS_USER_DONT_HAVE_PERMISSIONS,
                                            ServerCodes.CIFS_USER_NOT_FOUND,
                                            ServerCodes.NO_CLOUD_UPLOAD_PERMISSIONS};

        #endregion

        #region UploadManager Singleton

        /// <summary>
        /// Null parent id that stands for the room root; GetCapabilities compares a folder id
        /// against it to skip the per-folder lookup.
        /// </summary>
        private static readonly Nullable<Int64> ROOT_PARENT_ID = null;

        private void shareDialog_AdvancedLinkClicked(ShareWorkspaceDialog sender)
        {
            // OpenRoomLink runs on its own thread so the dialog's event handler returns at once.
            var th = new Thread(() =>
            {
                OpenRoomLink(sender.WSPath, LinkType.RoomLink);
            });

            th.Start();
        }

        private void HandleShareAction(string path, bool isOutside, bool sameVolume)
        {
            // An outside folder whose name already exists directly under the sync root is dropped
            // here, because it would collide with that workspace.
            if (isOutside && WSAlreadyExists(Path.Combine(WCFServer.Instance.SyncRootPath, Path.GetFileName(path))))
            {
                // request rejected. User knows it alreay.
                return;
            }

            ShareWorkspaceDialog shareDialog;
            // m_OpenShareDialogs is keyed by path, so a second request for the same path focuses
            // the open dialog instead of opening another one.
            var dialogExists = m_OpenShareDialogs.TryGetValue(path, out shareDialog);
            if (dialogExists)
            {
                shareDialog.SetFocus();
            }
            else
            {
                ShowShareDialog(path, isOutside, sameVolume);
            }
        }

        private void shareDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            var shareDialog = sender as ShareWorkspaceDialog;
            // Every handler attached to the dialog is detached and its path entry removed, so a
            // later request for this path opens a fresh dialog.
            shareDialog.ShareButtonClicked -= shareDialog_ShareButtonClicked;
            shareDialog.FormClosed -= shareDialog_FormClosed;
            shareDialog.AdvancedLinkClicked -= shareDialog_AdvancedLinkClicked;
            m_OpenShareDialogs.Remove(shareDialog.WSPath);
        }

        private void shareDialog_ShareButtonClicked(ShareWorkspaceDialog shareDialog)
        {
            // Sharing requires at least one recipient and a role: other than NONE, or a role name
            // from the server's list (5.1 up); otherwise the dialog shows the default error.
            if (shareDialog.GetAllUsers().Count > 0 && (shareDialog.GroupRole != Roles.NONE || !string.IsNullOrEmpty(shareDialog.BuiltGroupRole)))
            {
                // The dialog is put into its working state before the share work moves off the UI
                // thread, which keeps the click handler from blocking on server calls.
                shareDialog.Start();

                var th = new Thread(() =>
                {
                    ShareWorkspace(shareDialog);
                });

                th.Start();
            }
            else
            {
                shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.Default);
            }
        }

        /// <summary>
        /// Runs on a worker thread and reports every outcome to the dialog through Finished, Failed
        /// or ProblematicEmailsHandling. Any exception not handled by an inner catch reaches the
        /// outer catch and is reported as the default error.
        /// </summary>
        private void ShareWorkspace(ShareWorkspaceDialog shareDialog)
        {
            bool success = true;

            try
            {
                // The connection is tested first, so an unreachable server fails fast with
                // FailedToConnect before any room is created.
                var error = Sessions.Instance.TestConnectionSettings();
                if (error != ConnectionError.SUCCESS)
                {
                    shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.FailedToConnect);
                    return;
                }

                int total = 0;
                int copied = 0;

                var ses = Sessions.Instance.GetSyncUserSession();
                if (ses == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }
                // The room is looked up by the dialog's workspace name; for an outside folder, a
                // null room or one with Id 0 means a room has to be created on the server.
                IVDR vdr = SyncMonitor.Instance.GetRoomByName(shareDialog.WSName);
                if (shareDialog.OutsideFolder)
                {
                    if (vdr == null || vdr.Id == 0)
                    {
                        Logger.Log.Info("Trying to share outside folder - path='{0}'", shareDialog.WSPath);
                        // create room if we get here
                        string roomName = shareDialog.WSName;
                        Logger.Log.Debug("Creating room on server: {0}", roomName);
                        try
                        {
                            vdr = ses.CreateRoom(roomName, string.Empty, null);
                            if (vdr == null)
                            {
                                Logger.Log.Error("Server returned a bad room.");
                                shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.FailedToCreate);
                                return;
                            }
                            // The user's plan is refreshed after the room is created, since a new
                            // room can change what the plan reports.
                            ses.RefreshLoggedUserPlan();
                        }
                        catch (Exception exc)
                        {
                            var err = new ServerOperationError(Path.Combine(WCFServer.Instance.SyncRootPath, roomName), OperationType.Create, exc, null);
                            Logger.Log.Error(err.ToString());
                            Logger.Log.ErrorException(string.Format("Failed creating room on the server: {0}", roomName), exc);

                            success = false;
                            shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.FailedToCreate);
                            return;
                        }
                        if (success)
                        {
                            // On the same volume the folder is moved into the sync root under the
                            // room's name. Otherwise it is copied, and total and copied end up
                            // holding the file counts that Finished reports later.
                            if (shareDialog.SameVolume)
                            {
                                success = MoveFolderToSync(shareDialog.WSPath, vdr.Name);
                                if (!success) 
                                {
                                    Logger.Log.Error("Move to folder failed.");
                                }
                            }
                            else 
                            {
                                try
                                {
                                    CopyFolderToNewWS(shareDialog.WSPath, out total, out copied);
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log.ErrorException("Failed to copy folder: " + shareDialog.WSPath, exc);
                                    success = false;
                                }
                            }
                        }
                        // Any move or copy failure deletes the room created above, so the server
                        // is not left with an empty room. A failed delete is only logged, and the
                        // dialog still gets a failure.
                        if (!success)
                        {
                            // move failed, remove the created room
                            Logger.Log.Warn(string.Format("Going to delete room {0}", vdr.Id));
                            try
                            {
                                ses.DeleteRoom(vdr.Id);
                            }
                            catch (Exception exc)
                            {
                                var err = new ServerOperationError(Path.Combine(WCFServer.Instance.SyncRootPath, vdr.Name), OperationType.Delete, exc, null);
                                Logger.Log.Error(err.ToString());
                                Logger.Log.ErrorException(string.Format("Failed to delete room id={0}, name={1} from server", vdr.Id, vdr.Name), exc);
                            }
                            shareDialog.Failed(shareDialog.SameVolume ?
                                ShareWorkspaceDialog.ErrorOption.FailedToSynchronize :
                                ShareWorkspaceDialog.ErrorOption.MoveFolderFailure);
                            return;
                        }
                    }
                }
                if (success)
                {
                    // The subject line is built from the resource text with the sender's active
                    // email filled in.
                    var subject = string.Format(Resources.ShareWSSubjectText, ses.ActiveEmail);
                    try
                    {
                        IBulkOperationResponse response = null;
                        // Servers at or above r_MinimumShareVersion take a permission template and
                        // a role string through ShareRoom. Older servers get separate admin and
                        // user lists through ShareRoomBackwardCompatibility.
                        if (ses.SignInManager.ServerVersion >= r_MinimumShareVersion)
                        {
                            var entityPermissions = shareDialog.GetPermissionTemplate();
                            string builtGroupRole;
                            // Only servers at or above r_MinimumRoleBuildVersion accept the
                            // dialog's built role name. Below that, the role collapses to
                            // ROOM_ADMIN when the dialog chose ROOM_ADMIN, and to ROOM_USER for
                            // every other role.
                            if (ses.SignInManager.ServerVersion >= r_MinimumRoleBuildVersion)
                            {
                                builtGroupRole = shareDialog.BuiltGroupRole;
                            }
                            else //(backward compatibility)
                            {
                                builtGroupRole = RoomRole.ROOM_USER.ToString();
                                if (shareDialog.GroupRole == Roles.ROOM_ADMIN)
                                {
                                    builtGroupRole = RoomRole.ROOM_ADMIN.ToString();
                                }
                            }
                            response = ses.ShareRoom(
                                builtGroupRole, shareDialog.GetAllUsersLower(),
                                vdr.Id, entityPermissions, subject, shareDialog.Message);
                        }
                        else
                        {
                            var role = shareDialog.GroupRole;
                            var allUsers = shareDialog.GetAllUsers();
                            var roomAdmins = new List<IPermittedEntityBase>();
                            var roomUsers = new List<IPermittedEntityBase>();
                            // All recipients go to one list, chosen by role. Any role other than
                            // ROOM_ADMIN or ROOM_USER leaves both lists empty.
                            if (role == Roles.ROOM_ADMIN)
                            {
                                roomAdmins = allUsers;
                            }
                            else if (role == Roles.ROOM_USER)
                            {
                                roomUsers = allUsers;
                            }

                            ses.ShareRoomBackwardCompatibility(
                                vdr.Id,
                                roomAdmins,
                                roomUsers,
                                subject,
                                shareDialog.Message);
                        }

                        // The backward-compatible path never sets response, so a null response
                        // counts as full success. A partial failure hands the failed items back to
                        // the dialog instead of reporting success.
                        if (response == null || response.FullSuccess)
                        {
                            // Update folder icon.
                            DownloadManager.UpdateRoomFolderIcon(ses, vdr.Name, vdr.Id);
                            shareDialog.Finished(total, copied);
                        }
                        else
                        {
                            shareDialog.ProblematicEmailsHandling(response.ErrorItems);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log.ErrorException(string.Format("Failed to share room id={0}, name={1} from server", vdr.Id, vdr.Name), exc);
                        shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.FailedToShare);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("failed to share WS", e);
                shareDialog.Failed(ShareWorkspaceDialog.ErrorOption.Default);
            }

        }

        /// <summary>
        /// Returns true when the grandparent of folderPath is the sync root, compared without
        /// regard to case. For example, with root C:\Sync, the path C:\Sync\Room\Sub has parent
        /// C:\Sync\Room and grandparent C:\Sync, so the result is true.
        /// </summary>
        private bool ParentIsWS(string folderPath)
        {
            var parentPath = Path.GetDirectoryName(folderPath);
            return (string.Equals(Path.GetDirectoryName(parentPath), WCFServer.Instance.SyncRootPath,
                StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Recreates the folder under the sync root with the same folder name, building the
        /// directory tree first and then copying the files. A folder or file that fails is logged
        /// and skipped, so a partial copy still returns normally. For example, 10 files with 2
        /// failures gives total 10 and copied 8.
        /// </summary>
        private void CopyFolderToNewWS(string path, out  int total, out int copied)
        {
            // copy folder to new WS
            var folder = new DirectoryInfo(path);
            var destination = Path.Combine(WCFServer.Instance.SyncRootPath, Path.GetFileName(path));
            Directory.CreateDirectory(destination);
            foreach (DirectoryInfo dirPath in folder.GetDirectories("*", SearchOption.AllDirectories))
            {
                // Each destination path is made by replacing the source path text inside the full
                // name with the destination path.
                string subPath = dirPath.FullName.Replace(path, destination);
                try
                {
                    Directory.CreateDirectory(subPath);
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to create sub folder: " + subPath, e);
                }

            }
            FileInfo[] files = folder.GetFiles("*.*", SearchOption.AllDirectories);
            total = files.Length;
            copied = 0;
            foreach (FileInfo filepath in files)
            {
                string subPath = filepath.FullName.Replace(path, destination);
                try
                {
                    // FileInfo.CopyTo without the overwrite flag throws when the target already
                    // exists, so such a file counts as failed.
                    filepath.CopyTo(subPath);
                    copied++;
                }
                catch (Exception e)
                {

                    Logger.Log.ErrorException("Failed to copy file: " + subPath, e);
                    var err = new ServerOperationError(subPath, OperationType.Create, new CopyException(), null);
                    // A failed file is passed to PathIgnored with a CopyException wrapped in a
                    // Create error.
                    PathIgnored(subPath, err);
                }
            }
        }

        /// <summary>
        /// Decides whether the active sync user created the room. It compares the creator's address
        /// with the active email when the room has an address. Otherwise it compares the creator's
        /// name with the name registered in the local database for that email and server. Both
        /// comparisons ignore case. When both the address and the name are empty, the result is
        /// false.
        /// </summary>
        private static bool IsSelfCreatedRoom(IVDR vdr)
        {
            bool isSelfCreatedRoom = false;
            string activeSyncUserEmail = SyncUtils.Instance.GetActiveSyncUserEmail();
            if (!string.IsNullOrEmpty(vdr.Creator.Address))
            {
                isSelfCreatedRoom = string.Equals(vdr.Creator.Address, activeSyncUserEmail,
                    StringComparison.InvariantCultureIgnoreCase);
            }
            else if (!string.IsNullOrEmpty(vdr.Creator.Name))
            {
                string registeredUserName;
                using (var dal = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
                {
                    registeredUserName = (string)dal.Registrations.GetRegisteredUserInfo(activeSyncUserEmail, Sessions.Instance.SyncServer)["name"];
                }
                isSelfCreatedRoom = string.Equals(vdr.Creator.Name, registeredUserName, StringComparison.InvariantCultureIgnoreCase);
            }

            return isSelfCreatedRoom;
        }

        /// <summary>
        /// Moves the workspace folder under the sync root back from newName to oldName. Any failure
        /// is logged and not rethrown.
        /// </summary>
        private static void RevertWSName(string newName, string oldName)
        {
            var oldWSPath = Path.Combine(WCFServer.Instance.SyncRootPath, oldName);
            var newWSPath = Path.Combine(WCFServer.Instance.SyncRootPath, newName);

            // The old path is added to the monitor's ignore-once list before the move, so the move
            // back is handled as that entry describes and not as a new user rename.
            SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(oldWSPath);
            try
            {
                //check if rename only differs in capitalization, if so perform temp rename
                if (string.Equals(newName, oldName, StringComparison.InvariantCultureIgnoreCase))
                {
                    Logger.Log.Debug("old and new name differ only in capitalization, temp rename required");
                    var tempName = Guid.NewGuid().ToString();
                    var tempPath = Path.Combine(Path.GetDirectoryName(newWSPath), tempName);

                    Directory.Move(newWSPath, tempPath);
                    Directory.Move(tempPath, oldWSPath);
                }
                else
                {
                    Directory.Move(newWSPath, oldWSPath);
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException(string.Format("Failed to revert ws name from {0} to {1}", newWSPath, oldWSPath), e);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Bit flags that can be combined, one bit per place a name can be found; for example,
        /// OldInFS | NewInDB has the value 9.
        /// </summary>
        [Flags]
        private enum RenameState
        {
            None = 0,
            OldInFS = 1,
            NewInFS = 2,
            OldInDB = 4,
            NewInDB = 8
        }

        /// <summary>
        /// Finds the capability list for a folder in a room. It reads the folder row's CAPABILITIES
        /// column first, and for the root or a missing value it reads the room row's
        /// ROOT_CAPABILITIES. It then parses that string and falls back to room.Capabilities when
        /// parsing yields null. A null room, or any exception, returns null, and the permission
        /// checks treat null as not permitted.
        /// </summary>
        private List<RoomCapabilities> GetCapabilities(IVDR room, Nullable<Int64> folderId, SQLiteDal.DAL dal)
        {
            Logger.Log.Debug("about to retrieve capabilities for room {0} and folder {1}", room, folderId);
            if (room == null)
            {
                return null;
            }

            try
            {
                string capabilitiesString = null;
                List<RoomCapabilities> capabilities;

                // A null id (the root) or -1 skips the per-folder lookup and goes straight to the
                // room's root capabilities.
                if ((folderId != ROOT_PARENT_ID) && (folderId != -1))
                {
                    DataRow folder = dal.SyncDirs.GetFolderByIds((int)folderId, room.Id);
                    if (folder != null)
                    {
                        capabilitiesString = folder["CAPABILITIES"] as string;
                    }
                }

                if (capabilitiesString == null)
                {
                    DataRow roomRow = dal.Rooms.GetRoomById(room.Id, Sessions.Instance.SyncServer);
                    if (roomRow != null)
                    {
                        capabilitiesString = roomRow["ROOT_CAPABILITIES"] as string;
                    }
                }

                capabilities = WELSAVO.Interfaces.RoomCapabilitiesEx.Parse(capabilitiesString);
                if (capabilities == null)
                {
                    capabilities = room.Capabilities;
                }

                return capabilities;
            }
            catch (Exception exc)
            {
                Logger.Log.ErrorException("Failed to retrieve capabilities", exc);
                return null;
            }
        }

        public bool PermittedToOpInRoom(IVDR room, Nullable<Int64> parentFolderId, DalmeDex.Engine.ManagedInterfaces.OperationType opType, ItemType itemType)
        {
            using (var dal = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
            {
                return PermittedToOpInRoom(room, parentFolderId, dal, opType, itemType);
            }
        }

        /// <summary>
        /// Maps an operation and item type to one required capability. Create needs AddFile for a
        /// file or AddFolder for a folder. Rename needs RenameItems and Delete needs DeleteItems,
        /// whatever the item type. Edit needs EditFileContent for a file and AddFolder for a
        /// folder. Any other pairing returns false.
        /// </summary>
        public bool PermittedToOpInRoom(IVDR room, Nullable<Int64> parentFolderId, SQLiteDal.DAL dal, DalmeDex.Engine.ManagedInterfaces.OperationType opType, ItemType itemType)
        {
            Logger.Log.Debug("About to check if op: {0} on {1} is permitted in folder: {2} and room: {3}",
                opType, itemType, parentFolderId, room);
            // A parent id of -1 returns true before any database read, so the room is never
            // examined.
            if (parentFolderId == -1)
                return true;   //no parent foler, no need to check permission, ws path is also read only 

            List<RoomCapabilities> capabilities = GetCapabilities(room, parentFolderId, dal);
            if (capabilities == null)
            {
                return false;
            }

            switch (opType)
            {
                case DalmeDex.Engine.ManagedInterfaces.OperationType.Create:
                    if (itemType == ItemType.File)
                    {
                        return capabilities.Contains(RoomCapabilities.AddFile);
                    }
                    else if (itemType == ItemType.Folder)
                    {
                        return capabilities.Contains(RoomCapabilities.AddFolder);
                    }
                    break;
                case DalmeDex.Engine.ManagedInterfaces.OperationType.Rename:
                    return capabilities.Contains(RoomCapabilities.RenameItems);
                case DalmeDex.Engine.ManagedInterfaces.OperationType.Edit:
                    if (itemType == ItemType.File)
                    {
                        return capabilities.Contains(RoomCapabilities.EditFileContent);
                    }
                    else if (itemType == ItemType.Folder)
                    {
                        return capabilities.Contains(RoomCapabilities.AddFolder);
                    }
                    break;
                case DalmeDex.Engine.ManagedInterfaces.OperationType.Delete:
                    return capabilities.Contains(RoomCapabilities.DeleteItems);
            }

            return false;
        }

        /// <summary>
        /// A move is allowed only when both the source and target folders grant the same
        /// capability: EditFileContent for a file and AddFolder for a folder. If either id is -1
        /// the check returns true at once. Other item types, or a missing capability list on either
        /// side, return false.
        /// </summary>
        public bool PermittedToMove(IVDR room, Nullable<Int64> originalParentFolderId, Nullable<Int64> targetParentFolderId,
            SQLiteDal.DAL dal, ItemType itemType)
        {
            Logger.Log.Debug("About to check if move on {0} is permitted from folder: {1} to folder: {2} and room: {3}",
                itemType, originalParentFolderId, targetParentFolderId, room);
            if (originalParentFolderId == -1 || targetParentFolderId == -1)
                return true;

            List<RoomCapabilities> originalFolderCapabilities = GetCapabilities(room, originalParentFolderId, dal);
            List<RoomCapabilities> targetFolderCapabilities = GetCapabilities(room, targetParentFolderId, dal);
            if (originalFolderCapabilities == null || targetFolderCapabilities == null)
            {
                return false;
            }

            if (itemType == ItemType.File)
            {
                return originalFolderCapabilities.Contains(RoomCapabilities.EditFileContent)
                    && targetFolderCapabilities.Contains(RoomCapabilities.EditFileContent);
            }
            else if (itemType == ItemType.Folder)
            {
                return originalFolderCapabilities.Contains(RoomCapabilities.AddFolder)
                    && targetFolderCapabilities.Contains(RoomCapabilities.AddFolder);
            }

            return false;
        }

        /// <summary>
        /// Assigning a screen attaches the close handler and fills the screen with the current
        /// upload queue.
        /// </summary>
        public IBaseForm CurrentScreen
        {
            get { return m_CurrentScreen; }
            set
            {
                m_CurrentScreen = value;
                // The close handler is attached on each assignment and removed again in
                // m_UploadScreen_FormClosed.
                UploadScreen.FormClosed += new FormClosedEventHandler(m_UploadScreen_FormClosed);

                var unstartedStatusRecords = new List<StatusRecord>();
                // Unstarted candidates are turned into status records; a path for which
                // CreateRecordFromFile returns null is left out.
                foreach (var candidate in m_UploadsAndUpdatesQueue.GetUnstartedCandidates())
                {
                    var record = CreateRecordFromFile(candidate.LocalPath);
                    if (record != null)
                    {
                        unstartedStatusRecords.Add(record);
                    }
                }

                var inProgressStatusRecords = new List<StatusRecord>();
                foreach (var candidate in m_UploadsAndUpdatesQueue.GetStartedCandidates())
                {
                    var record = CreateRecordFromFile(candidate.LocalPath);
                    if (record != null)
                    {
                        // A started candidate that is actually uploading is marked InProgress. A
                        // started one that is not uploading is shown together with the unstarted
                        // records.
                        if (candidate.DuringUpload)
                        {
                            record.OperationStatus = SyncOperationStatus.InProgress;
                            inProgressStatusRecords.Add(record);
                        }
                        else
                        {
                            unstartedStatusRecords.Add(record);
                        }
                    }
                }

                (m_CurrentScreen as StatusForm).SetInitialUploadState(inProgressStatusRecords, unstartedStatusRecords);
            }
        }

        /// <summary>
        /// Resets the upload session state, so IsDuringUpload turns false and the file index and
        /// total progress start from zero for the next screen.
        /// </summary>
        private void m_UploadScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            UploadScreen.FormClosed -= new FormClosedEventHandler(m_UploadScreen_FormClosed);
            UploadScreen.Dispose();
            m_CurrentScreen = null;
            m_CurrentFileIndex = 0;
            m_TotalProgress = 0;
        }

        public StatusForm UploadScreen
        {
            get { return m_CurrentScreen as StatusForm; }
        }

        public bool SimultanousUploads
        {
            get
            {
                // True when the pool allows more than one thread at once.
                return m_UploadThreadPool.MaxThreads > 1;
            }

            set
            {
                m_UploadThreadPool.MaxThreads = value ? 1 : Settings.Default.MaxConcurrentUploads;
            }
        }

        public bool IsDuringUpload
        {
            // Upload is treated as in progress exactly while a status screen is assigned.
            get { return m_CurrentScreen != null; }
        }

        public string ServerUrl
        {
            get { return Sessions.Instance.SyncServer; }
        }

        public Amib.Threading.SmartThreadPool UploadThreadPool
        {
            get { return m_UploadThreadPool; }
        }
        #endregion
    }

    /// <summary>
    /// Holds a path with an unread flag; a new instance starts with Unread set to true.
    /// </summary>
    public class LockedFile : IUnreadable
    {
        private string m_Path;
        private bool m_Unread;

        public LockedFile(string path)
        {
            Path = path;
            Unread = true;
        }

        #region Implementation of IUnreadable

        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        public bool Unread
        {
            get { return m_Unread; }
            set { m_Unread = value; }
        }

        #endregion
    }



    /// <summary>
    /// Tracks upload and update candidates in two maps keyed by local path, with case ignored:
    /// unstarted and started. A candidate moves from the first map to the second through
    /// CandidateUploadStarted and leaves through CandidateUploadFinished. AddCandidate can queue a
    /// newer version of a path that is still uploading, so one path may sit in both maps at once.
    /// Every access goes through m_CandidatesLock.
    /// </summary>
    class UploadsAndUpdatesQueue
    {
        #region fields

        private object m_CandidatesLock = new object();
        private Dictionary<string, UploadOrUpdateCandidate> m_UploadOrUpdateCandidates = new Dictionary<string, UploadOrUpdateCandidate>(StringComparer.InvariantCultureIgnoreCase);
        private Dictionary<string, UploadOrUpdateCandidate> m_UploadOrUpdateStarted = new Dictionary<string, UploadOrUpdateCandidate>(StringComparer.InvariantCultureIgnoreCase);

        #endregion

        #region public methods

        /// <summary>
        /// Retrieves a full list of candidates by room
        /// </summary>
        /// <param name="roomId">id of the room</param>
        /// <returns>List<UploadOrUpdateCandidate> containing all files with the given roomid</returns>
        public List<UploadOrUpdateCandidate> GetCandidatesByRoom(int roomId)
        {
            var result = new List<UploadOrUpdateCandidate>();
            lock (m_CandidatesLock)
            {
                // Started matches come first, then unstarted ones; Union drops entries that
                // compare equal.
                var unstarted = m_UploadOrUpdateCandidates.Values.Where(
                    candidate => candidate.Room.Id == roomId);

                result = m_UploadOrUpdateStarted.Values.Where(
                    candidate => candidate.Room.Id == roomId).
                    Union(unstarted).
                    ToList();
            }

            return result;
        }

        /// <summary>
        /// Retrieves a full list of candidates by room and folder
        /// </summary>
        /// <param name="roomId">id of the room</param>
        /// <param name="folderPath">path to folder</param>
        /// <returns>
        /// List<UploadOrUpdateCandidate> containing all files with the given roomid that start with the given path.
        /// </returns>
        public List<UploadOrUpdateCandidate> GetCandidatesByFolder(int roomId, string folderPath)
        {
            // A trailing separator is forced, so only paths inside the folder match. For example,
            // C:\Sync\Room\Docs becomes C:\Sync\Room\Docs\, which excludes
            // C:\Sync\Room\DocsOld\a.txt.
            folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            List<UploadOrUpdateCandidate> candidatesByRoomAndFolder = new List<UploadOrUpdateCandidate>();
            lock (m_CandidatesLock)
            {
                var unstarted = m_UploadOrUpdateCandidates.Values.Where(
                    candidate => candidate.Room.Id == roomId && candidate.LocalPath.StartsWith(folderPath,
                        StringComparison.InvariantCultureIgnoreCase));

                candidatesByRoomAndFolder = m_UploadOrUpdateStarted.Values.Where(
                    candidate => candidate.Room.Id == roomId && candidate.LocalPath.StartsWith(folderPath,
                        StringComparison.InvariantCultureIgnoreCase)).
                    Union(unstarted).
                    ToList();
            }

            return candidatesByRoomAndFolder;
        }

        /// <summary>
        /// Adds each new path to the unstarted map. For a path already there, the existing entry is
        /// kept and its DuringUpload flag is cleared. The started map is not consulted.
        /// </summary>
        public void AddCandidates(IEnumerable<UploadOrUpdateCandidate> candidates)
        {
            lock (m_CandidatesLock)
            {
                foreach (var candidate in candidates)
                {
                    if (!m_UploadOrUpdateCandidates.ContainsKey(candidate.LocalPath))
                        m_UploadOrUpdateCandidates.Add(candidate.LocalPath, candidate);
                    m_UploadOrUpdateCandidates[candidate.LocalPath].DuringUpload = false;
                }
            }
        }

        public void AddCandidate(UploadOrUpdateCandidate candidate)
        {
            lock (m_CandidatesLock)
            {
                UploadOrUpdateCandidate unstarted, started;
                m_UploadOrUpdateCandidates.TryGetValue(candidate.LocalPath, out unstarted);
                m_UploadOrUpdateStarted.TryGetValue(candidate.LocalPath, out started);

                // A path already waiting keeps its existing entry and only clears the flag.
                // Because && binds tighter than ||, the last two comparisons form one case: both
                // times are the default DateTime. For example, a file started at modified time
                // 10:00 and seen again at 10:05 is queued again while the 10:00 upload continues.
                if (unstarted != null)
                {
                    m_UploadOrUpdateCandidates[candidate.LocalPath].DuringUpload = false;
                }
                //Prevents take candidate even after start uploading, so the same file can be over-ranked with new operation
                //Only when the time is changed, cause in some case the file will be updated but the time isn't change.
                else if (started == null ||
                    started.LastUpdate != candidate.LastUpdate ||
                    //Prevent keeping started operation even after finished for dummy file that cause problem
                    // between triple tupel <file name, modified time, operation type>
                    started.LastUpdate == default(DateTime) &&
                    candidate.LastUpdate == default(DateTime))
                {
                    m_UploadOrUpdateCandidates.Add(candidate.LocalPath, candidate);
                }
            }
        }

        public void RemoveUploadOrUpdateCandidate(string localPath)
        {
            lock (m_CandidatesLock)
            {
                m_UploadOrUpdateCandidates.Remove(localPath);
            }
        }

        /// <summary>
        /// Skips paths that are also in the started map, so a requeued path that is still uploading
        /// is not reported as unstarted.
        /// </summary>
        public List<UploadOrUpdateCandidate> GetUnstartedCandidates()
        {
            lock (m_CandidatesLock)
            {
                var unstarted = new List<UploadOrUpdateCandidate>();
                foreach (var candidate in m_UploadOrUpdateCandidates)
                {
                    if (!m_UploadOrUpdateStarted.ContainsKey(candidate.Key))
                        unstarted.Add(candidate.Value);
                }
                return unstarted;
            }
        }

        public List<UploadOrUpdateCandidate> GetStartedCandidates()
        {
            lock (m_CandidatesLock)
            {
                return m_UploadOrUpdateStarted.Values.ToList();
            }
        }

        /// <summary>
        /// Move candidate from unstarted upload to started upload.
        /// </summary>
        /// <param name="localPath"></param>
        public void CandidateUploadStarted(string localPath)
        {
            lock (m_CandidatesLock)
            {
                var tempCandidate = m_UploadOrUpdateCandidates[localPath];
                m_UploadOrUpdateCandidates.Remove(localPath);
                m_UploadOrUpdateStarted.Add(localPath, tempCandidate);
            }
        }


        /// <summary>
        /// Paths that are not in the started map are ignored.
        /// </summary>
        public void CandidateUploadMarkAsDuringUpload(string localPath)
        {
            lock (m_CandidatesLock)
            {
                if (m_UploadOrUpdateStarted.ContainsKey(localPath))
                {
                    m_UploadOrUpdateStarted[localPath].DuringUpload = true;
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when the path is not waiting; Contains or
        /// GetUnstartedCandidates can check first.
        /// </summary>
        public UploadOrUpdateCandidate GetUnstartedCandidate(string localPath)
        {
            lock (m_CandidatesLock)
            {
                return m_UploadOrUpdateCandidates[localPath];
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when the path has not started; IsStarted can check first.
        /// </summary>
        public UploadOrUpdateCandidate GetStartedCandidate(string localPath)
        {
            lock (m_CandidatesLock)
            {
                return m_UploadOrUpdateStarted[localPath];
            }
        }

        /// <summary>
        /// Clears the flag before removing the entry, in case another reference to the same
        /// candidate is still held. A missing path does nothing.
        /// </summary>
        public void CandidateUploadFinished(string localPath)
        {
            lock (m_CandidatesLock)
            {
                if (m_UploadOrUpdateStarted.ContainsKey(localPath))
                {
                    m_UploadOrUpdateStarted[localPath].DuringUpload = false;
                    m_UploadOrUpdateStarted.Remove(localPath);
                }
            }
        }

        /// <summary>
        /// Rewrites unstarted candidates at or under oldPath to start with the lowercased newPath
        /// instead. Any candidate whose path changes is moved to a new key, which is why the loop
        /// runs over a ToList copy. For example, with oldPath c:\a and newPath c:\b, c:\a\f.txt
        /// becomes c:\b\f.txt. Started candidates are not touched.
        /// </summary>
        internal void RenamePath(string oldPath, string newPath)
        {
            lock (m_CandidatesLock)
            {
                foreach (var keyValuePair in m_UploadOrUpdateCandidates.ToList())
                {
                    UploadOrUpdateCandidate candidate = keyValuePair.Value;
                    if (GarriRex.Utils.FileSysUtils.IsSameOrUnder(candidate.LocalPath, oldPath.ToLower(), StringComparison.Ordinal))
                        candidate.LocalPath = newPath.ToLower() + candidate.LocalPath.Substring(oldPath.Length);
                    if (!string.Equals(keyValuePair.Key, candidate.LocalPath))
                    {
                        m_UploadOrUpdateCandidates.Remove(keyValuePair.Key);
                        m_UploadOrUpdateCandidates[candidate.LocalPath] = candidate;
                    }
                }
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Sums both maps, so a path that is both uploading and queued again counts twice.
        /// </summary>
        internal int Count
        {
            get
            {
                int count = 0;
                lock (m_CandidatesLock)
                {
                    count += m_UploadOrUpdateCandidates.Count;
                    count += m_UploadOrUpdateStarted.Count;
                }
                return count;
            }
        }

        internal bool Contains(string filePath)
        {
            bool res = false;
            lock (m_CandidatesLock)
            {
                res = m_UploadOrUpdateCandidates.ContainsKey(filePath);
                res |= m_UploadOrUpdateStarted.ContainsKey(filePath);
            }
            return res;
        }

        /// <summary>
        /// Matches folderPath anywhere inside a key, ignoring case, and only when that file still
        /// exists on disk. It checks unstarted entries first and the started map only when nothing
        /// matched.
        /// </summary>
        internal bool ContainsPartialPath(string folderPath)
        {
            bool res = false;
            lock (m_CandidatesLock)
            {
                //containing the folder path but not containing the folder name means the folder contains the file.
                res = m_UploadOrUpdateCandidates.Keys.Any((key) => key.ToLowerInvariant().Contains(folderPath.ToLowerInvariant()) && File.Exists(key));
                if (!res)
                {
                    res = m_UploadOrUpdateStarted.Keys.Any((key) => key.ToLowerInvariant().Contains(folderPath.ToLowerInvariant()) && File.Exists(key));
                }
            }
            return res;
        }

        /// <summary>
        /// Looks only at the started map, so a path that is only waiting returns false.
        /// </summary>
        internal bool IsStarted(string path)
        {
            bool res = false;
            lock (m_CandidatesLock)
            {
                res = m_UploadOrUpdateStarted.ContainsKey(path);
            }
            return res;
        }

        #endregion
    }
}
