/*
 * Manages workspace ("room") downloads for the sync client. One RoomDownloader per room id is kept
 * in m_RoomDownloaders, which is always accessed under a lock on the dictionary itself.
 * InitAutoDownload runs a download cycle: it checks the connection, sorts the local rooms into
 * those with no downloader and those whose downloader is a placeholder, and reconciles them with
 * the server list through RenameAndDeleteRooms. It then calls DownloadRooms, which fetches updated
 * or full metadata and passes each room to CheckAndDownloadRoom. UpdateWorkspacesInDB adds and
 * removes rooms in the database, the sync monitor and the file system. A room it adds stays in
 * m_PendingRooms until its background initial sync ends, so download cycles skip it until then.
 * Downloader events feed the shared DownloadQueue, the tray icon and the optional StatusForm, and
 * a room-completed event removes its downloader again.
 */
using System;
using System.Linq;
using System.IO;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;

using Amib.Threading;


using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;

using SQLiteDal;
using DalmeDex.UI.Sync;
using DalmeDex.UI.Dialogs;
using GarriRex.Utils;
using System.Collections.Concurrent;


namespace DalmeDex.Engine.ContentModule
{
	/// <summary>
	/// Implements both download-manager interfaces. The only constructor is private, so the one
	/// instance is created and registered by the static Instance property.
	/// </summary>
	public class DownloadManager : IDownloadManager, IDownloadManagerCommon
	{
		#region Delegates
	    
		/// <summary>
		/// Signature of the private Download method. Init stores Download in DownloadDelegate under
		/// this type, so callers outside the class can start downloads for a set of room names.
		/// </summary>
		public delegate void StartDownload(HashSet<string> roomNames, bool force);

	    public delegate void StartFirstTimeDownload(bool isFirstTime);
	
		#endregion
		#region Events

		/// <summary>
		/// Raised with the room when a registered downloader reports its room complete. It is also
		/// raised when DownloaderIfNecessary finds that a room needs no download.
		/// </summary>
		public event RoomDownloadEventHandler RoomDownloadFinished;

        /// <summary>
        /// Raised by ReSyncWS after the user confirms the resync prompt, and before that room's
        /// errors are cleared and its downloader is replaced.
        /// </summary>
        public event RoomDownloadEventHandler ResyncStarted;

		#endregion

        #region Constants

        internal const int MAX_FILE_PATH_LENGTH = 259;
        internal const int MAX_FOLDER_PATH_LENGTH = 247;
        /// <summary>
        /// Seconds that must pass after a resync's first completion, with the upload queues also
        /// empty, before RemoveFromRoomIdDictionaryIfNeeded drops the room from the resync
        /// dictionary and from the temporary error list.
        /// </summary>
        private const int WAIT_FOR_UPLOADS_DELAY_SEC = 60;

        /// <summary>
        /// Server error codes that downloader_DownloadFailed records as permanent errors straight
        /// away instead of counting them. The file-locator code is treated this way only for
        /// downloads that are not real files.
        /// </summary>
        private const int DRM_PROTECTION_VIOLATION_CODE = 10402;
        private const int NO_FILE_LOCATOR_FOUND_CODE = 601;

        #endregion
        
		#region Constructors

		/// <summary>
		/// Private, so only Instance can construct the singleton.
		/// </summary>
		private DownloadManager()
		{}

		#endregion

      
		/// <summary>
		/// Copies the downloaders while holding the lock and stops them after releasing it, so the
		/// lock is held only for the copy and not while downloads are killed.
		/// </summary>
		public void StopDownloading()
		{
		    List<RoomDownloader> list;
		    lock (m_RoomDownloaders)
		    {
		        list = m_RoomDownloaders.Values.ToList();
		    }
			foreach (RoomDownloader rm in list)
			{
				rm.KillAllDownloads();
			}
		}

		/// <summary>
		/// An id with no registered downloader does nothing. Only this room's downloads are
		/// stopped; the dictionary entry stays in place.
		/// </summary>
		public void StopDownloading(int room)
		{
		    RoomDownloader downloader = null;

		    lock (m_RoomDownloaders)
		    {
		        m_RoomDownloaders.TryGetValue(room, out downloader);
		    }

		    if (downloader != null)
		    {
                downloader.KillAllDownloads();
            }
		}

        /// <summary>
        /// Closes the registration dialog, then opens either the intro form or the room selection
        /// form. The intro form is shown at most once per process, and only while the session
        /// reports a first run. Later calls, and runs that are not first runs, open room selection.
        /// </summary>
        public void FirstTimeDownload(bool isFirstTime, bool isSwitch)
        {
            try
            {
                FinishRegDialog finishRegDialog = FinishRegDialog.Instance;
                if (finishRegDialog != null)
                {
                    // Invoke runs Close on the thread that owns the dialog; otherwise the dialog
                    // is closed directly on the current thread.
                    if (finishRegDialog.InvokeRequired)
                    {
                        finishRegDialog.Invoke((MethodInvoker)(() => { finishRegDialog.Close(); }));
                    }
                    else
                    {
                        finishRegDialog.Close();
                    }
                }
                // UI failures are only logged here. The outer handler, with its name-resolution
                // message, catches only what escapes from closing the registration dialog.
                try
                {
                    if (Sessions.Instance.FirstTime && !m_IntroWasAlreadyDisplayed)
                    {
                        // The flag is set before the form is created, so a second call goes to
                        // room selection even if showing the intro fails.
                        m_IntroWasAlreadyDisplayed = true;
                        var form = (SystemTrayIconForm)Sessions.Instance.SystemTrayIconForm;
                        if (form.InvokeRequired)
                        {
                            // The intro form is created inside Invoke so that it belongs to the
                            // tray form's UI thread and not to the calling thread.
                            form.Invoke((MethodInvoker)(() =>
                            {
                                var introDalmedex = new DalmeDex.UI.Sync.SyncIntroForm(isSwitch);
                                introDalmedex.Show();
                            }));
                        }
                        else
                        {
                            var introDalmedex = new DalmeDex.UI.Sync.SyncIntroForm(isSwitch);
                            introDalmedex.Show();
                        }
                    }
                    else
                    {
                        ShowRoomSelectionForm(isFirstTime, isSwitch);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log.ErrorException("Exception initializing RoomsSelectForm", exception);
                }
            }
            catch (Exception ex)
            {
                if (!HandleNameResolutionError(ex))
                {
                    HandleDownloadError(ex);
                }
            }
        }

        /// <summary>
        /// Lists the server rooms offered for selection. Rooms whose ExplicitRoom is "false" (in
        /// any case), cloud-shared rooms and rooms with an invalid cloud status are dropped.
        /// Duplicate names are then collapsed and the result sorted by name. Example: two rooms
        /// named "Docs" with ids 7 and 3 are first ordered by id, so the group keeps id 3.
        /// </summary>
        public List<IVDR> ListAvailableRooms()
		{
            var session = Sessions.Instance.GetSyncUserSession();
			// Throws instead of returning an empty list, so callers can tell "no session" apart
			// from "no rooms".
			if (session == null)
			{
				throw new NoSessionFoundException("Could not find session for sync");
			}

			Logger.Log.Info("Received sync session for user: " + session.ActiveEmail);

			var vdrsList = session.ListAvailableVDRs(null);

            // Ordering by Id before GroupBy makes grp.First() the lowest id for each name, because
            // GroupBy keeps the source order inside each group.
            return vdrsList
                   // get workspaces for selection - exclude (explicitRoom / WSsColon / invalid cloud WSs)
                   .Where(v => !string.Equals(v.ExplicitRoom, "false", StringComparison.InvariantCultureIgnoreCase)
                               && !IsCloudSharedWS(v, session) // Cache feature is included since 4.5
                               && !IsInvalidCloudWS(v))
                   .OrderBy(r => r.Id)
                   // avoid duplicated entries
                   .GroupBy(r => r.Name)
                   .Select(grp => grp.First())
                   .OrderBy(r => r.Name)
                   .ToList();
		}

        /// <summary>
        /// Returns the folder tree of one room. MIN_DATE asks for everything updated since 1970, so
        /// the whole tree comes back. The result is null when the server returns no entry for the
        /// room.
        /// </summary>
        public IRoomFolder ListAvailableFoldersForRoom(int roomID)
		{
            var session = Sessions.Instance.GetSyncUserSession();
			if (session == null)
			{
				throw new NoSessionFoundException("Could not find session for sync");
			}

			Logger.Log.Info("Received sync session for user: " + session.ActiveEmail);

		    // Only the first result is used because the request contains a single room id.
		    return session.MultiListFoldersIfUpdated(new []{roomID}, MIN_DATE).FirstOrDefault();
		}

        /// <summary>
        /// Fills the preferences dialog's room list. If listing fails, the dialog, when open, shows
        /// its loading error and nothing is initialized. When the session is null,
        /// ListAvailableRooms throws and rooms stays null, so session.UserPlan below is never read.
        /// </summary>
        public void UpdateRoomSelectionFormDisplay(bool firstTime)
        {
            List<IVDR> rooms = null;
            var session = Sessions.Instance.GetSyncUserSession();
            PreferencesDialog roomsSelectForm = null;
            try {
                rooms = ListAvailableRooms();
            } catch (Exception ex) {
                Logger.Log.ErrorException("Failed to open room selection form", ex);
                // PreferencesDialog.Instance is read once and null-checked, so the error is shown
                // only when the dialog exists.
                roomsSelectForm = PreferencesDialog.Instance;
                if (roomsSelectForm != null)
                {
                    if (roomsSelectForm.InvokeRequired)
                    {
                        roomsSelectForm.Invoke((MethodInvoker)(() => { roomsSelectForm.DisplayRoomLoadingError(); }));
                    }
                    else
                    {
                        roomsSelectForm.DisplayRoomLoadingError();
                    }
                }
            }
            if (rooms != null)
            {
                Logger.Log.Info("About to show RoomsSelectForm dialog");
                // The dialog is initialized on its own UI thread. This instance is passed in so
                // the dialog can call back into this manager.
                if (PreferencesDialog.Instance.InvokeRequired)
                {
                    PreferencesDialog.Instance.Invoke((MethodInvoker)(() =>
                    {
                        Logger.Log.Debug("Invoking roomsSelectForm.InitializeFields");
                        PreferencesDialog.Instance.InitializeRoomDisplay(this, rooms, session.UserPlan.IsOutlookSendEnabled, firstTime);
                    }));
                }
                else
                {
                    Logger.Log.Debug("Calling roomsSelectForm.InitializeFields");
                    PreferencesDialog.Instance.InitializeRoomDisplay(this, rooms, session.UserPlan.IsOutlookSendEnabled, firstTime);
                }
            }
        }

       
        /// <summary>
        /// The first argument of ShowRoomSelectForm is always false from this path; the two flags
        /// are passed through unchanged.
        /// </summary>
        public void ShowRoomSelectionForm(bool firstTime, bool isSwitch)
        {
            Sessions.Instance.SystemTrayIconForm.ShowRoomSelectForm(false, firstTime, isSwitch);
        }

        /// <summary>
        /// Returns true only for a ServerException whose web status is NameResolutionFailure or
        /// ConnectFailure, and shows a warning unless silent is set. Callers call
        /// HandleDownloadError only when this returns false, so connection problems get a message
        /// instead of the generic handling.
        /// </summary>
        public bool HandleNameResolutionError(Exception ex, bool silent = false)
        {
            var serverException = ex as ServerException;
            if(serverException == null)
            {
                return false;
            }

            if (serverException.WebExInfo.Status == System.Net.WebExceptionStatus.NameResolutionFailure
				|| serverException.WebExInfo.Status == System.Net.WebExceptionStatus.ConnectFailure)
            {
                if(!silent)
                {
                    WDMessageBox.Show(Properties.Resources.ServerNameResolutionFailure, Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prepares the sync root in a fixed order: create the folder if missing, set its icon,
        /// create the desktop shortcut on first use, delete the old link file, recreate the
        /// shortcut in the Links folder, then remove older shortcuts. An exception outside the
        /// inner try ends the remaining steps and is only logged.
        /// </summary>
        public void CreateFolderAndShortcuts()
        {
            var syncRootFolder = string.Empty;
            try
            {
                syncRootFolder = WCFServer.Instance.GetSyncRootFolder();

                if (!Directory.Exists(syncRootFolder))
                {
                    // Created through the sync monitor's CreateUnmonitoredFolder rather than with
                    // Directory directly.
                    SyncMonitor.Instance.CreateUnmonitoredFolder(syncRootFolder);
                }

                FileSysUtils.SetFolderIcon(syncRootFolder, Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconFileName));

                string shortcutName = Properties.Resources.DesktopShortcutName;
                string shortcutDescription = Properties.Resources.DesktopShortcutDescription;
                string iconFile = Sessions.Instance.InstallLocation + Properties.Resources.IconFileName;
                string iconForDesktopShortcutFile = Sessions.Instance.InstallLocation + Properties.Resources.IconForDesktopShortcutFileName;
                string desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string linksFolder = Path.Combine(Sessions.Instance.UserProfileFolder, "Links");

                // Create shortcut in desktop - the first time only
                try
                {
                    // This step has its own try, so a failure to create the desktop shortcut is
                    // logged and the remaining steps still run.
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        // A result of -1 means the flag was never stored. After the shortcut is
                        // created the flag is set to 1, so later runs skip it. DeleteShortcuts
                        // deletes the flag, which lets the shortcut be created again.
                        if (dal.UserFlags.GetIntFlag("CreatedDesktopShortcut") == -1)
                        {
                            string shortcutFileNameOnDesktop = Path.Combine(desktopFolder, shortcutName);
                            FileSysUtils.CreateShortcut(syncRootFolder, iconForDesktopShortcutFile, shortcutFileNameOnDesktop);
                            dal.UserFlags.SetUserFlag("CreatedDesktopShortcut", 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to create the desktop icon", ex);
                }

                // Remove the old quick start guide link from the sync root.
                var fileName = Path.Combine(syncRootFolder, "Quick Start Guide.pdf.url");
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                // Create explorer shortcut
                if (Directory.Exists(linksFolder))
                {
                    // The Links shortcut is only made when the Links folder already exists; the
                    // folder is never created here.
                    string shortcutFileNameInLinks = Path.Combine(linksFolder, shortcutName);

                    // An existing shortcut is deleted first, so each run writes a fresh one that
                    // points at the current sync root with the current icon.
                    if (File.Exists(shortcutFileNameInLinks))
                    {
                        File.Delete(shortcutFileNameInLinks);
                    }

                    FileSysUtils.CreateShortcut(syncRootFolder, iconFile, shortcutFileNameInLinks);
                }

                // Delete old shortcut - a few versions back
                DeleteOldShortcuts();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("CreateFolderAndShortcuts Failed.", ex);
                return;
            }
        }

        /// <summary>
        /// Removes the desktop and Links shortcuts under both the current and the old name, then
        /// deletes the old guide file from the sync root. Finding a desktop shortcut also clears
        /// its database flag, so CreateFolderAndShortcuts will make it again.
        /// </summary>
        public void DeleteShortcuts()
        {
            string shortcutfilename = Properties.Resources.DesktopShortcutName;

            // delete current and old shortcut
            DeleteShortcuts(shortcutfilename);

            string oldshortcutfilename = Properties.Resources.DesktopShortcutOldName;

            DeleteShortcuts(oldshortcutfilename);

            DeleteOldQSGFileFromSyncRoot();
        }

        /// <summary>
        /// Returns the rooms the user syncs. On a first run the ids come from the server's user
        /// room list; otherwise they come from the local rooms table. On a first run any failure,
        /// including a missing session, only logs a warning and returns an empty list.
        /// </summary>
        public List<IVDR> GetCurrentSyncedWorkspaces(bool firstTime)
        {
            // first time use the session 
            if (firstTime)
            {
                var syncedWorkspaces = new List<IVDR>();
                try
                {
                    ApiSession session = Sessions.Instance.GetSyncUserSession();

                    if (session == null)
                    {
                        throw new NoSessionFoundException("Could not find session for sync");
                    }
                    // Each id from GetUserRoomList is wrapped in a new VDR with an empty string as
                    // its first argument.
                    syncedWorkspaces = session.GetUserRoomList().Select(x => new VDR(string.Empty, x)).Cast<IVDR>().ToList();
                }
                catch (Exception e) {
                    Logger.Log.WarnException("Failed to retrieve user rooms from server", e);
                }
                return syncedWorkspaces;
            }

            // not first time use DB
            var remoteWorkspaces = new List<IVDR>();
            // From the database, each room carries only its name and id; no other fields are
            // filled.
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                var allRooms = dal.Rooms.GetAllWorkspaces();
                foreach (DataRow ws in allRooms.Rows)
                {
                    VDR room = new VDR();
                    room.Name = ws["ROOM_NAME"] as string;
                    // ROOM_ID is stored as Int64, so the boxed value must be unboxed as Int64
                    // before it is narrowed to int. A direct cast to int would throw
                    // InvalidCastException.
                    room.Id = (int)((Int64)ws["ROOM_ID"]);
                    remoteWorkspaces.Add(room);
                }
            }
            return remoteWorkspaces;
        }

        /// <summary>
        /// Only the setter is public. UpdateWorkspacesInDB, DownloadRooms and DownloaderIfNecessary
        /// read the flag to stop adding or downloading rooms part-way through.
        /// </summary>
        public bool IsSignedOut { private get; set; }

        public void UpdateWorkspacesInDB(List<IVDR> addedRooms, List<IVDR> removedRooms)
		{
            // Short form: folders are created, no balloon is shown and local files are not
            // deleted.
            UpdateWorkspacesInDB(addedRooms, removedRooms, false, false, false);
		}

        /// <summary>
        /// Adds and removes rooms, then starts the initial sync. Added rooms get database rows,
        /// SyncIds, folders and icons. Removed rooms lose their database rows, documents, folders,
        /// annotations, licenses and error and ignore entries. The full room list is then saved to
        /// the server, and a background initial sync starts for the added server rooms. The tray is
        /// disabled for the whole update and re-enabled either after the database work or in the
        /// catch.
        /// </summary>
        public void UpdateWorkspacesInDB(List<IVDR> addedRooms, List<IVDR> removedRooms, bool skipFolderCreation, bool showBalloon, bool syncWithFS)
        {
            try
            {
                Sessions.Instance.SystemTrayIconForm.SetDisableStatus(true);
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                // The balloon needs showBalloon, at least one added room and downloads that are
                // not paused.
                if(showBalloon 
                    && addedRooms.Count > 0 
                    && !Sessions.Instance.DownloadLauncher.IsPaused())
                {
                    Sessions.Instance.SystemTrayIconForm.PopWorkspacesBalloon();
                }
				var activeUser = SyncUtils.Instance.GetActiveSyncUserEmail();
                session.RefreshLoggedUserPlan();

                var newDocsToSync     = new List<IVDR>();
                var syncServer        = Sessions.Instance.SyncServer;
                // Ids of added rooms that already have a database row. They skip folder creation
                // and the row insert, and the removal loop of the same call also skips them.
                var alreadySynced     = new List<int>();
                var deletedRooms      = new List<int>();

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    var destinationPath = WCFServer.Instance.SyncRootPath;
                    foreach (IVDR room in addedRooms)
                    {
                        // Signing out stops further additions. Rooms already handled in this loop
                        // stay added, and their initial sync still runs at the end.
                        if (IsSignedOut)
                        {
                            Logger.Log.Debug("Downloading paused, stopping the room addition");
                            break;
                        }

                        var roomName = room.Name;
                        bool folderCreationRequired = true;
                        int roomID = 0;
                        var folderPath = Path.Combine(WCFServer.Instance.SyncRootPath, roomName);
                        // For rooms that are already synced, id and name keep 0 and the empty
                        // string. That is harmless because those rooms never reach InsertRoom.
                        var id = 0;
                        var name = string.Empty;
                        // Inbox and Sent are matched by display name and get fixed ids INBOX_ID and SENT_ITEMS_ID;
                        // they skip the pending and downloader setup used for server rooms.
                        if (roomName == Properties.Resources.SDSInboxText)
                        {
                            id = Consts.INBOX_ID;
                            name = roomName;

                            SyncMonitor.Instance.AddRoom(Properties.Resources.SDSInboxText, Consts.INBOX_ID);
                            roomID = Consts.INBOX_ID;
                        }
                        else if (roomName == Properties.Resources.SDSSentText)
                        {
                            id = Consts.SENT_ITEMS_ID;
                            name = roomName;
                            SyncMonitor.Instance.AddRoom(Properties.Resources.SDSSentText, Consts.SENT_ITEMS_ID);
                            roomID = Consts.SENT_ITEMS_ID;
                        }
                        else
                        {
                            // The room is marked pending before its downloader exists, so
                            // AlreadySyncing reports it busy until InitialSyncNewRooms removes the
                            // mark. The RoomDownloader created here has a null session and is
                            // registered under the room id, replacing any earlier entry.
                            AddPendingRoom(room.Id);

							var downloader = new RoomDownloader(null, room, WCFServer.Instance.SyncRootPath);
							AddRoomDownloader(downloader);

                            if (dal.Rooms.RoomExists(syncServer, room.Id))
                            {
                                folderCreationRequired = false;
                                alreadySynced.Add(room.Id);
                            }
                            else
                            {
                                SyncMonitor.Instance.AddRoom(room.Name, room.Id);                              
								id = room.Id;
								name = room.Name;
                            }

                            // Rooms that are already synced are queued for the initial sync as
                            // well; only Inbox and Sent are left out of newDocsToSync.
                            newDocsToSync.Add(room);
                            roomID = room.Id;
                        }

                        // A folder is created only for a room that is not yet synced, when the
                        // caller did not ask to skip folder creation, and while not signed out.
                        if (folderCreationRequired && !skipFolderCreation && !IsSignedOut)
                        {
                            SyncMonitor.Instance.CreateUnmonitoredFolder(Path.Combine(WCFServer.Instance.SyncRootPath, roomName));
                        }
                        // The file-system id is read from the folder path whether or not this call
                        // created the folder.
                        var fsid = FileSysUtils.GetFileSystemID(new DirectoryInfo(folderPath));
                        // Inbox and Sent never enter alreadySynced, so a row and a SyncId are
                        // written for them every time they are added.
                        if (!alreadySynced.Contains(room.Id))
                        {
                            dal.Rooms.InsertRoom(syncServer, id, name, fsid, RoomCapabilitiesEx.Merge(room.Capabilities));
                            // The SyncId ties the room folder's file-system id to the room id as a
                            // Folder item, with the room id as its string key and an empty
                            // version.
                            var syncId = new SyncId(roomID.ToString(), String.Empty, roomID, Sessions.Instance.SyncServer, fsid, DalmeDex.Engine.ManagedInterfaces.ItemType.Folder, folderPath, DownloadType.Original);
                            syncId.Save();
                        }


                        // The icon is set after the row insert, and then the shell view of the
                        // room folder is refreshed.
                        UpdateRoomFolderIcon(session, roomName, roomID);
                        FileSysUtils.RefreshPath(Path.Combine(destinationPath, roomName), WCFServer.Instance.SyncRootPath);
                    }

                    foreach (IVDR room in removedRooms)
                    {
                        string roomName = room.Name; // override name from properties
                        if (roomName == Properties.Resources.SDSInboxText)
                        {
                            dal.Rooms.DeleteRoom(syncServer, Consts.INBOX_ID, roomName);
                            SyncMonitor.Instance.RemoveRoom(Properties.Resources.SDSInboxText);
                            DownloadManager.Instance.StopDownloading(Consts.INBOX_ID);
                            deletedRooms.Add(Consts.INBOX_ID);
                        }
                        else if (roomName == Properties.Resources.SDSSentText)
                        {
                            dal.Rooms.DeleteRoom(syncServer, Consts.SENT_ITEMS_ID, roomName);
                            SyncMonitor.Instance.RemoveRoom(Properties.Resources.SDSSentText);
                            DownloadManager.Instance.StopDownloading(Consts.SENT_ITEMS_ID);
                            deletedRooms.Add(Consts.SENT_ITEMS_ID);
                        }
                        else
                        {
                            var roomID = room.Id;
                            // A room that is both added and removed in one call, and already had a
                            // database row, is kept. Example: room 42 in both lists with an
                            // existing row is skipped here and stays synced.
                            if (alreadySynced.Contains(roomID))
                            {
                                continue;
                            }

                            dal.Rooms.DeleteRoom(syncServer, roomID, roomName);
                            SyncMonitor.Instance.RemoveRoom(roomName);
                            DownloadManager.Instance.StopDownloading(roomID);
							// Only server rooms stop their uploads; the Inbox and Sent branches
							// only stop downloads.
							UploadManager.Instance.StopUploadsToRoom(roomID);
                            deletedRooms.Add(roomID);
                        }

                        // remove the room from the list of already ignored null file entries
                        // and remove 'unlocked' entries
                        // and remove all SyncErrors
                        var path = Path.Combine(destinationPath, roomName);
                        // The path is built from the room name under the sync root. This cleanup
                        // runs for Inbox, Sent and server rooms alike.
                        UploadManager.Instance.RemoveIgnoredSubPath(path);
                        UploadManager.Instance.RemoveLockedSubPath(path);
                        SyncErrorHandler.Instance.ClearSubPathErrors(path);

                        // remove the room icon
                        GarriRex.Utils.FileSysUtils.RemoveFolderIcon(path);
                        GarriRex.Utils.FileSysUtils.RefreshPath(path, WCFServer.Instance.SyncRootPath);
                        if (syncWithFS)
                        {
                            // With syncWithFS the local folder is deleted with an empty keep-list,
                            // so every item that can be deleted is removed, including files
                            // changed locally.
                            DeleteLocalRoom(new List<string>(), new DirectoryInfo(path), roomName);
                        }
                    }

                    // Document ids are collected before their rows are deleted, because the
                    // license cleanup below still needs them.
                    var docIDs = new List<string>();
                    foreach (int roomId in deletedRooms)
                    {
                        // The document DataTable is already in memory, so its DOC_ID values can
                        // still be read after DeleteDocumentsByRoom removes the rows from the
                        // database.
                        var relevantDocuments = dal.SyncDocs.GetDocumentsByRoomId(roomId).AsEnumerable();
                        dal.SyncDocs.DeleteDocumentsByRoom(roomId);
                        dal.SyncDirs.DeleteFoldersByRoom(roomId);

                        //delete annotations
                        docIDs.AddRange(relevantDocuments.Select(r => (string)r["DOC_ID"]));

                        // delete emm annotations as well
                        SyncUtils.Instance.DeleteAnnotationsInRoom(roomId);
                    }
                    // The tray is re-enabled before the license cleanup and the server update,
                    // both of which can run longer.
                    Sessions.Instance.SystemTrayIconForm.SetDisableStatus(false);
                    // delete temp annotations
                    // and licenses too
                    foreach (var docId in docIDs)
                    {
                        // Each removed document's license is deleted from both the database and
                        // the in-memory license cache.
                        dal.Licenses.LicenseDelete(activeUser, docId, "");
                        RMS.LicenseCache.CacheManager.Instance.DeleteUserLicense(docId);
                    }
                    
                    try
                    {
                        // After the adds and removes, every room id now in the database is sent to
                        // the server. GetCurrentSyncedWorkspaces reads this list back on a first
                        // run. A failure is only logged, and the local changes stay.
                        var userRoomIDs = dal.Rooms.GetAllWorkspaces()
                                                   .AsEnumerable()
                                                   .Select(x => (int)((long) x["ROOM_ID"]));
                        session.SetUserRoomList(userRoomIDs);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.WarnException("Failed to save user room list to server", e);
                    }
                }
                // Runs after the DAL is disposed and starts a background thread, so this method
                // does not wait for the initial sync.
                InitialSyncNewRooms(newDocsToSync);
            }
            catch (Exception ex)
            { 
                Sessions.Instance.SystemTrayIconForm.SetDisableStatus(false);
                HandleDownloadError(ex);
            }
        }
		
		/// <summary>
		/// Queues the record, tells the status form if one is open, and increases the tray's
		/// downloading count by one. downloader_DownloadCompleted lowers the count again.
		/// </summary>
		public void AddCandidate(StatusRecord statusRecord)
		{
		    CurrentDownloadQueue.AddCandidate(statusRecord);
			if (DownLoadScreen != null)
			{
				DownLoadScreen.DocumentDownloadQueued(statusRecord);
			}

			Sessions.Instance.SystemTrayIconForm.SetDownloadingFiles(1, false);
		}

        /// <summary>
        /// Entry point of one download cycle, with a timer-handler signature. When offline it tests
        /// the connection settings once and returns without error if still disconnected. The
        /// session is checked only after that, so an offline cycle returns even with no session.
        /// Any later exception goes to HandleDownloadError.
        /// </summary>
        public void InitAutoDownload(object sender, EventArgs args)
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                if (!Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer))
                {
                    if (Sessions.Instance.TestConnectionSettings() == ConnectionError.Success) {
                        Sessions.Instance.ConnectionEstablished(Sessions.Instance.SyncServer);
                    }
                    if (!Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer))
                    {
                        Logger.Log.Warn("Skipping download cycle since we're not connected to the server");
                        return; // we are offline - skip
                    }
                }

                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                var newRooms = new List<IVDR>();
                string destinationPath = null;

                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    var localRooms = dal.Rooms.GetAllWorkspaces();

                    // Local rooms with no downloader go to newRooms and rooms with a placeholder
                    // downloader go to fakeDownloaders. Rooms with a real downloader are left out,
                    // so a room being downloaded is never renamed or deleted.
                    var fakeDownloaders = new List<RoomDownloader>();
                    foreach (var row in localRooms.Rows)
                    {
                        var localRoom = new VDR((DataRow)row);
                        RoomDownloader temp;
                        lock (m_RoomDownloaders)
                        {
                            m_RoomDownloaders.TryGetValue(localRoom.Id, out temp);
                        }
                        if (temp == null)
                        {
                            newRooms.Add(localRoom);
                        }
                        else if (temp.IsFake) {
                            fakeDownloaders.Add(temp);
                        }
                    }
                    destinationPath = WCFServer.Instance.SyncRootPath;

                    // The server list is fetched once per cycle and used for renaming, deleting,
                    // new-room detection and downloading.
                    var serverRooms = session.ListAvailableVDRs(null).ToList();
                    RenameAndDeleteRooms(newRooms, serverRooms, fakeDownloaders, destinationPath, dal, session);

					// The download thread pool is started before any room download begins.
					m_DownloadThreadPool.Start();

                    // The parameters carry this cycle's DAL. The DAL is disposed when the using
                    // block ends, so DownloadRooms must finish its database reads inside it.
                    var downloaderParams = new DownloaderParams();
                    downloaderParams.dal = dal;
                    downloaderParams.destinationPath = destinationPath;
                    downloaderParams.session = session;
                    downloaderParams.rooms = serverRooms;
                    DownloadRooms(downloaderParams);
                }
            }
            catch (Exception ex)
            {
                HandleDownloadError(ex);
            }
        }

        /// <summary>
        /// Any registered downloader, including a placeholder for a pending room, makes this return
        /// false.
        /// </summary>
        public bool AreQueuesEmpty()
        {
            lock (m_RoomDownloaders)
            {
                return m_RoomDownloaders.Count == 0;
            }
        }
       
        /// <summary>
        /// Trims a trailing separator and finds the downloader whose folder name equals the room
        /// name, ignoring case. Example: "C:\Sync\Docs\" becomes "C:\Sync\Docs"; if that equals the
        /// downloader's RoomPath the result is true. Deeper paths are answered by the room's own
        /// queues.
        /// </summary>
        public bool IsFolderInAnyQueue(string folderPath)
        {
            folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
            bool result = false;

            string roomName = FileSysUtils.ExtractRoomName(folderPath + Path.DirectorySeparatorChar, WCFServer.Instance.SyncRootPath);
            RoomDownloader room;
            lock (m_RoomDownloaders)
            {
                room = m_RoomDownloaders.Values.FirstOrDefault(rd => string.Equals(Path.GetFileName(rd.RoomPath), roomName, StringComparison.InvariantCultureIgnoreCase));
            }
            if (room != null)
            {
                if (string.Equals(folderPath, room.RoomPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                result  = room.IsFolderInAnyQueue(folderPath);
            }
            return result;
        }

        /// <summary>
        /// Checks whether any queued or running download lies under folderPath, ignoring case. The
        /// trailing separator keeps "Docs\A" from matching a file under "Docs\AB". Both candidate
        /// lists are checked first, then the room's queues that hold no candidates.
        /// </summary>
        public bool IsSubPathInAnyQueue(string folderPath) {
            bool result = false;
            if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderPath = folderPath + Path.DirectorySeparatorChar;
            }

            var folderPathLower = folderPath.ToLowerInvariant();
            if (CurrentDownloadQueue.GetUnstartedCandidates().Any(statusRecord => statusRecord.FullPath.ToLowerInvariant().StartsWith(folderPathLower)))
            {
                return true;
            }

            if (CurrentDownloadQueue.GetStartedCandidates().Any(statusRecord => statusRecord.FullPath.ToLowerInvariant().StartsWith(folderPathLower)))
            {
                return true;
            }

            var roomName = FileSysUtils.ExtractRoomName(folderPath, WCFServer.Instance.SyncRootPath);
            RoomDownloader room;
            lock (m_RoomDownloaders)
            {
                room = m_RoomDownloaders.Values.FirstOrDefault(rd => string.Equals(Path.GetFileName(rd.RoomPath), roomName, StringComparison.InvariantCultureIgnoreCase));
            }
            if (room != null)
            {
                //convert to short path relative to the sync root
                string shortpath = "/" + FileSysUtils.ExtractRelativePath(folderPath, WCFServer.Instance.SyncRootPath) + "/";
                result = room.IsSubPathInAnyNonCandidatesQueue(folderPathLower, shortpath);
            }
            return result;
        }

        /// <summary>
        /// Matches the exact file path, ignoring case, against the unstarted and started
        /// candidates, and then only against the room's queue of deleted files.
        /// </summary>
        public bool IsFileInAnyQueue(string filePath)
        {
            if (CurrentDownloadQueue.GetUnstartedCandidates().Any(statusRecord => string.Equals(statusRecord.FullPath, filePath, StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            
            if (CurrentDownloadQueue.GetStartedCandidates().Any(statusRecord => string.Equals(statusRecord.FullPath, filePath, StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }

            var roomName = FileSysUtils.ExtractRoomName(filePath, WCFServer.Instance.SyncRootPath);
            RoomDownloader room;
            lock (m_RoomDownloaders)
            {
                room = m_RoomDownloaders.Values.FirstOrDefault(rd => string.Equals(Path.GetFileName(rd.RoomPath), roomName, StringComparison.InvariantCultureIgnoreCase));
            }
            if (room != null && room.IsFileInDeletedQueue(filePath))
            {
                return true;
            }

            return false;
        }
        
        public void OpenNewAvailableWSScreen()
        {
            // Runs on its own thread, so the caller is not blocked by the server call, the message
            // box or the dialog marshalling.
            var newRoomsRefresh = new Thread(() =>
            {
                OpenNewAvailableWSScreenInner();
            });
            newRoomsRefresh.Start();
        }

        public int GetNewWSCount()
        {
            // Count of rooms that FindNewRooms has found and OpenNewAvailableWSScreenInner has not
            // yet taken.
            return m_NewAvailableRooms.Count;
        }

        // count and remainingBytes will contain the number of active downloads
        // and the total size remaining to download.
        public void GetRemainingCountAndSize(out int count, out long remainingBytes)
        {
            // Both outputs are set first, so they are defined even when the calculation throws,
            // and the log shows how far it got.
            count = 0;
            remainingBytes = 0;

            try
            {
                List<RoomDownloader> workingRoomDownloads;
                lock (m_RoomDownloaders)
                {
                    workingRoomDownloads = m_RoomDownloaders.Values.ToList();
                }
                var tmpCount = 0;
                // Counts are summed over a copy of the dictionary values, so downloaders added or
                // removed meanwhile do not affect this pass.
                workingRoomDownloads.ForEach(x => tmpCount += x.ActiveDownloads);
                count = tmpCount;
                
                var tmpRemainingBytes = (long)0;
                // The total is built in the lambda; Sum's own return value is not used. Example:
                // downloaders with 100 and 50 remaining bytes give 150.
                workingRoomDownloads.Sum(x => tmpRemainingBytes += x.RemainingBytes);
                remainingBytes = tmpRemainingBytes;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to calculate download count and size, current count: {0}, current bytes: {1}",
                                                        count, remainingBytes), ex);
                return;
            }
        }
    
        public void ShowSyncItemDetailsForm(string p)
        {
            // The details form gets its own STA thread with its own message loop through
            // Application.Run, so it stays open on its own and separate from the tray's UI thread.
            var formThread = new Thread(() =>
            {
                try
                {
                    // Only the first permanent error for the path is shown; null is passed when
                    // there is none.
                    var error = SyncErrorHandler.Instance.GetPermanentErrorsByPath(p, true).FirstOrDefault();
					var syncItem = new SyncItem(p);
                    Application.Run(new ItemDetailsForm(syncItem, error, p));
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to show sync details form", ex);
                    return;
                }
            });
            formThread.SetApartmentState(ApartmentState.STA);
            formThread.Start();
        }

        public string[] GetRecentDownloads()
        {
            // Returns a copy of the recent-downloads queue, which holds at most
            // RECENT_DOWNLOADS_QUEUE_SIZE paths.
            return m_RecentDownloads.ToArray();
        }



        /// <summary>
        /// Resyncs a room on a below-normal thread after the user confirms. Only the last path
        /// segment is used to find the room, and a missing room or id 0 is logged as not found. The
        /// permanent server-operation errors are collected before the room's errors are cleared and
        /// are passed to InitialSync. The room is pending while that sync runs.
        /// </summary>
        public void ReSyncWS(string roomName)
        {
            var reSyncThread = new Thread(() =>
            {
                try
                {
	                var room = SyncMonitor.Instance.GetRoomByName(Path.GetFileName(roomName));

					if (room != null && room.Id != 0)
					{
						if (WDMessageBox.Show(Properties.Resources.ResyncMessageText, Properties.Resources.SyncProductName, WDMBButton.YesNo, WDMBIcon.Question) == DialogResult.Yes)
						{
							if (ResyncStarted != null)
							{
								ResyncStarted(room);
							}

							PrepareForResync(roomName, room.Id, true);

							var roomPath = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + roomName;

							// Read before the Clear calls below, which would otherwise remove
							// these errors.
							var ErrorList = SyncErrorHandler.Instance.GetPermanentServerOpErrorsByRoom(roomPath);

							SyncErrorHandler.Instance.ClearDownloadError(roomPath);
							SyncErrorHandler.Instance.ClearSubPathDownloadErrors(roomPath);
							SyncErrorHandler.Instance.ClearSubPathServerOpErrors(roomPath);

							RoomDownloader oldDownloader = null;
							lock (m_RoomDownloaders)
							{
								m_RoomDownloaders.TryGetValue(room.Id, out oldDownloader);
							}
							if (oldDownloader != null)
							{
								Logger.Log.Warn("Not updating DB on room resync");
								// The old downloader is told not to update the database date, and
								// it is then replaced in the dictionary under the same id.
								oldDownloader.DontUpdateDBDate();
							}

							AddPendingRoom(room.Id);
							var downloader = new RoomDownloader(null, room, WCFServer.Instance.SyncRootPath);
							AddRoomDownloader(downloader);

							try
							{
								var initialSync = new InitialSync(false);
								initialSync.Sync(roomPath, room.Id, ErrorList);
							}
							finally
							{
								// Done in finally, so a failing initial sync still lets later
								// download cycles pick the room up.
								RemovePendingRoom(room.Id);
							}

							using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
							{
								// The room's update times are reset once its resync finishes.
								dal.Rooms.ResetUpdateTimes(Sessions.Instance.SyncServer, room.Id);
							}
						}
					}
					else
					{
						Logger.Log.Warn("Failed to find VDR for " + roomName);
					}
                }
                catch (Exception ex)
                {
					Logger.Log.ErrorException("Failed to initiate ReSync for " + roomName, ex);
				}                
            });
            reSyncThread.Priority = ThreadPriority.BelowNormal;
            reSyncThread.Start();
        }

        /// <summary>
        /// Adds the room's errors to the temporary error list. When a balloon is wanted it stores
        /// DateTime.MaxValue for the room; RemoveFromRoomIdDictionaryIfNeeded reads that as "resync
        /// running" and, on completion, replaces it with the completion time.
        /// </summary>
        public void PrepareForResync(string roomPath, int roomId, bool showBalloonWhenDone)
        {
		   	SyncErrorHandler.Instance.AddRangeToTempErrorList(roomPath);
            if (showBalloonWhenDone)
            {
                lock (m_ResyncRoomIdDictionaryLock)
                {
                    m_ResyncRoomIdDictionary[roomId] = DateTime.MaxValue;
                }
            }
        }

        public void AddRecentFile(string fullPath)
        {
            Logger.Log.Debug("Adding file to recent downloaded files: " + fullPath);
            // The queue is limited to RECENT_DOWNLOADS_QUEUE_SIZE entries.
            m_RecentDownloads.Enqueue(fullPath);
        }

        public bool IsRoomPending(int id)
        {
            bool result = false;
            lock (m_PendingRoomsLock)
            {
                // Pending rooms are those in UpdateWorkspacesInDB, ReSyncWS or InitialSyncNewRooms
                // whose initial sync has not yet finished.
                result = m_PendingRooms.Contains(id);
            }
            return result;
        }


        public bool AreRoomsPending()
        {
            bool result = false;
            lock (m_PendingRoomsLock)
            {
                result = m_PendingRooms.Count > 0;
            }
            return result;
        }

        public void Init()
        {
            // What DownloadLauncher.Download (the Explorer menu's "download") hands its rooms to.
            DownloadDelegate = Download;
        }

        /// <summary>
        /// Syncs the named workspaces (with force and no names: every workspace, Inbox and Sent).
        /// </summary>
        private void Download(HashSet<string> roomNames, bool force)
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }
                // A null name set is replaced by an empty one. Only additions are made here; this
                // path never removes a room.
                UpdateWorkspacesInDB(ExtractRoomsToDownload(session, force, roomNames ?? new HashSet<string>()), new List<IVDR>());
            }
            catch (Exception ex)
            {
                HandleDownloadError(ex);
            }
        }

        /// <summary>
        /// For each room in the database, reads the file-system id of its folder, saves a SyncId
        /// and stores the id in the room row. A failure for one room is logged and the loop
        /// continues with the next.
        /// </summary>
        public void SyncRoomIdsWithDB(DAL dal)
        {
            var rooms = dal.Rooms.GetAllWorkspaces().AsEnumerable();
            string server = Sessions.Instance.SyncServer;
            foreach (var room in rooms)
            {
                try
                {
                    string path = Path.Combine(WCFServer.Instance.SyncRootPath, room.Field<string>("ROOM_NAME"));
                    var fsid = FileSysUtils.GetFileSystemID(new DirectoryInfo(path));
                    var id = Convert.ToInt32(room.Field<long>("ROOM_ID"));
                    var syncId = new SyncId(id.ToString(), string.Empty, id, server, fsid, DalmeDex.Engine.ManagedInterfaces.ItemType.Folder, path, DownloadType.Original);
                    syncId.Save();
                    dal.Rooms.UpdateRoomFSID(server, id, fsid);
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to add ID to the room", e);
                }
            }
        }

        /// <summary>
        /// Writes SyncIds for every stored document and folder and stores the file-system id back
        /// in each row. A failing item is logged and skipped.
        /// </summary>
        public void SyncIdsWithDB(DAL dal)
        {
            var documents = dal.SyncDocs.GetAllDocuments().AsEnumerable();
            string server = Sessions.Instance.SyncServer;
            foreach (var doc in documents)
            {
                try
                {
                    // OnDisk maps the stored FULL_PATH to the path used on disk.
                    string path = RoomDownloader.OnDisk(doc.Field<string>("FULL_PATH"));
                    FileInfo fi = new FileInfo(path);
                    // The write time is captured here and restored after the save, so the file's
                    // modification time ends as it was before the id was saved.
                    DateTime oldDate = fi.LastWriteTimeUtc;
                    var fsid = FileSysUtils.GetFileSystemID(fi);
                    String docId = doc.Field<string>("DOC_ID");
                    String versionId = doc.Field<string>("VERSION_ID");
                    int roomId = (int)doc.Field<Int64>("ROOM_ID");
                    long state = doc.Field<Int64>("SYNC_STATE");
                    DownloadType type = (DownloadType)(int)doc.Field<Int64>("DOWNLOAD_TYPE");
                    var syncId = new SyncId(docId, versionId, roomId, server, fsid, DalmeDex.Engine.ManagedInterfaces.ItemType.File, path, type);
                    // A null annotations date means no annotations: HasAnnotations is false and
                    // the date is DateTime.MinValue.
                    var annotationsDate = doc.Field<DateTime?>("ANNOTATIONS_DATE");
                    syncId.HasAnnotations = annotationsDate.HasValue;
                    syncId.LastAnnotationsDate = annotationsDate.HasValue ? annotationsDate.Value : DateTime.MinValue;
                    syncId.Save();
                    dal.SyncDocs.SetLocalId(docId, fsid.ToString());
                    fi.LastWriteTimeUtc = oldDate;
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to add IDS to file", e);
                }
            }

            var folders = dal.SyncDirs.GetAllFolders().AsEnumerable();
            foreach (var folder in folders)
            {
                try
                {
                    string path = RoomDownloader.OnDisk(folder.Field<string>("FULL_PATH"));
                    var fsid = FileSysUtils.GetFileSystemID(new DirectoryInfo(path));
                    var folderId = folder.Field<Int64>("FOLDER_ID");
                    long roomId = folder.Field<Int64>("ROOM_ID");
                    long state = folder.Field<Int64>("SYNC_STATE");

                    // Folders are saved as SubFolder items with no version id, keyed by their
                    // folder id.
                    var syncId = new SyncId(folderId.ToString(), null, (int)roomId, server, fsid, DalmeDex.Engine.ManagedInterfaces.ItemType.SubFolder, path, DownloadType.Original);
                    syncId.Save();
                    dal.SyncDirs.SetLocalId((int)roomId, (int)folderId, fsid.ToString());
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to add IDS to folder", e);
                }
            }
        }

        /// <summary>
        /// Set by downloader_DownloadCompleted for each finished file. The lock keeps reads from
        /// other threads consistent.
        /// </summary>
        public string LastFileUploadedOrDownloaded
        {
            get
            {
                lock (m_LastFileUploadedOrDownloadedLock)
                {
                    return m_LastFileUploadedOrDownloaded;
                }
            }
            set
            {
                lock (m_LastFileUploadedOrDownloadedLock)
                {
                    m_LastFileUploadedOrDownloaded = value;
                }
            }
        }

        /// <summary>
        /// Brings back a workspace folder that exists locally. If the server has no room with that
        /// name (ignoring case), the folder is handed to UploadManager as a newly created room.
        /// Otherwise the room is added with folder creation skipped, because the folder is already
        /// on disk.
        /// </summary>
        public void UnHideWS(string path)
        {
            try
            {
                var roomName = Path.GetFileName(path);
                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }
                var vdr = session.ListAvailableVDRs(null).FirstOrDefault(r => string.Equals(r.Name, roomName, StringComparison.InvariantCultureIgnoreCase));
                if (vdr == null)
                {
                    UploadManager.Instance.RoomCreated(roomName);
                    return;
                }
                UpdateWorkspacesInDB(new List<IVDR>() { vdr }, new List<IVDR>(), true, false, false);
            }
            catch (Exception e)
            {
                Logger.Log.Error("Failed to unhide WS at: " + path);
                if (!HandleNameResolutionError(e))
                {
                    HandleDownloadError(e);
                }
            }
        }

        public void ClearAvailableWSs()
        {
            if (m_AvailableRooms != null)
            {
				// With the set back to null, the next FindNewRooms call uses the current server
				// list as its new baseline and raises no notification.
				m_AvailableRooms = null;
			}

            m_NewAvailableRooms.Clear();
        }

        public List<string> GetMonitoredRoomNames()
        {
            var result = new List<string>();
            try
            {
                // Any failure gives an empty list instead of an exception.
                result = SyncMonitor.Instance.GetSyncedRoomNames();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to retrieve rooms from monitor", ex);
            }
            return result;
        }

        /// <summary>
        /// Sets a room folder's icon, with the first match winning: Inbox, Sent, personal
        /// workspace, external repository, shared, and otherwise the icon is removed. Example: a
        /// room with an ExternalIdentifier that is also shared gets the external icon. A missing
        /// folder is left alone, and errors are only logged.
        /// </summary>
        public static void UpdateRoomFolderIcon(ApiSession session, string roomName, int roomID)
        {
            try
            {
                var roomPath = Path.Combine(WCFServer.Instance.SyncRootPath, roomName);
                if (!Directory.Exists(roomPath))
                {
                    Logger.Log.Debug("folder doesn't exist for " + roomPath);
                    return;
                }
                string globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconInboxSynced);
                if (roomID == Consts.INBOX_ID) // inbox folder
                {
                    FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    return;
                }

                globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconSentSynced);
                if (roomID == Consts.SENT_ITEMS_ID) // sent folder
                {
                    FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    return;
                }

                bool isPersonaWS = false;
                // The personal flag comes from the signed-in user's room list; a room not in that
                // list is treated as not personal. Only rooms past this check cost the GetRoomInfo
                // server call.
                var roomInfo = session.SignInManager.UserRooms.FirstOrDefault(x => x.Id == roomID);
                if (roomInfo != null)
                {
                    isPersonaWS = roomInfo.PersonalWorkspaceFlag;
                }
                if (isPersonaWS)
                {
                    globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconPersonalWSSynced);
                    FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    return;
                }

                var room = session.GetRoomInfo(roomID);
                var isWsShared = room.Shared;
                if (room.ExternalIdentifier != null)
                {
                    // The repository name is compared with the enum names, ignoring case. Any
                    // other value falls to the last branch's icon.
                    var SypString = ExternalRepository.Syp.ToString();
                    var GdriveString = ExternalRepository.Gdrive.ToString();
                    if (string.Equals(room.ExternalIdentifier.externalRepository, SypString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconSYPWSSynced);
                        FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    }
                    else if (string.Equals(room.ExternalIdentifier.externalRepository, GdriveString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconGdriveWSSynced);
                        FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    }
                    else
                    {
                        globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconSPWSSynced);
                        FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                    }
                }
                else if (isWsShared)
                {
                    globalWorkspaceIconFile = Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconSharedWSSynced);
                    FileSysUtils.SetFolderIcon(roomPath, globalWorkspaceIconFile);
                }
                else
                {
                    FileSysUtils.RemoveFolderIcon(roomPath);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Failed to update icon for room name: {0}, id: {1}", roomName, roomID), ex);
            }
        }

        /// <summary>
        /// Resets every icon under the sync root. It returns early when the root is empty or
        /// missing, or when there is no session. The root gets its icon and each database room gets
        /// its room icon. Any other top-level directory has its icon removed.
        /// </summary>
        public void UpdateRoomsIcons()
        {
            try
            {
                var rootPath = WCFServer.Instance.SyncRootPath;
                if (string.IsNullOrEmpty(rootPath))
                {
                    return;
                }

                var rootDirInfo = new DirectoryInfo(rootPath);
                if (!rootDirInfo.Exists)
                {
                    return;
                }

                var folders = new List<DirectoryInfo>(rootDirInfo.GetDirectories());
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    var session = Sessions.Instance.GetSyncUserSession();
                    if (session == null)
                    {
                        Logger.Log.Debug("Sync session is NULL. Do nothing.");
                        return;
                    }

                    // update the root icon
                    FileSysUtils.SetFolderIcon(WCFServer.Instance.SyncRootPath, Path.Combine(Sessions.Instance.InstallLocation, Properties.Resources.IconFileName));
                    // update rooms icons
                    var allRooms = dal.Rooms.GetAllWorkspaces();
                    foreach (DataRow ws in allRooms.Rows)
                    {
                        string roomName = (string)ws["ROOM_NAME"];
                        // FullName is compared with the combined path as an exact, case-sensitive
                        // string. A matched folder is removed from the list, so only non-room
                        // folders remain for the loop below.
                        DirectoryInfo folder = folders.Find(di => di.FullName == Path.Combine(WCFServer.Instance.SyncRootPath, roomName));
                        if (folder != null)
                        {
                            folders.Remove(folder);
                        }
                        var roomId = (int)((long)ws["ROOM_ID"]);
                        UpdateRoomFolderIcon(session, roomName, roomId);
                    }
                    // remove icons from folders that are not workspaces
                    foreach (DirectoryInfo folder in folders)
                    {
                        GarriRex.Utils.FileSysUtils.RemoveFolderIcon(folder.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Fail to update folders icons", e);
            }
        }

        #region Private Methods

        /// <summary>
        /// Set in FirstTimeDownload so the intro form appears at most once per process.
        /// </summary>
        private bool m_IntroWasAlreadyDisplayed = false;

        /// <summary>
        /// Maps a room id to its downloader: either a real one registered by DownloaderIfNecessary
        /// or a placeholder added for a pending or resynced room. Every access locks on the
        /// dictionary itself.
        /// </summary>
        private Dictionary<int, RoomDownloader> m_RoomDownloaders = new Dictionary<int, RoomDownloader>();

        /// <summary>
        /// Per the SmartThreadPool constructor, the first argument is the idle timeout in
        /// milliseconds and the second is the maximum number of worker threads.
        /// </summary>
        private  SmartThreadPool m_DownloadThreadPool = new SmartThreadPool(1000, Settings.Default.MaxConcurrentDownloads);

        /// <summary>
        /// Shared status records of queued and running downloads. The tray, the status form and the
        /// queue lookups all read from it.
        /// </summary>
        private DownloadQueue m_DownloadQueue = new DownloadQueue();

        private DalmeDex.Engine.ManagedInterfaces.IBaseForm m_CurrentScreen;

        /// <summary>
        /// Progress totals for the status form; both are reset to zero when the form closes.
        /// </summary>
        private int m_TotalProgress;
        private int m_CurrentFileIndex;

        private DateTime m_LastNoSessionFoundMessageTime = DateTime.MinValue;

        /// <summary>
        /// Rooms whose initial sync is still running. This set has its own lock object, separate
        /// from the downloader dictionary.
        /// </summary>
        private HashSet<int> m_PendingRooms = new HashSet<int>();
        private object m_PendingRoomsLock = new object();

        /// <summary>
        /// Server room ids seen in the last cycle. It is null until the first FindNewRooms call and
        /// after ClearAvailableWSs; FindNewRooms announces no new rooms while it is null.
        /// </summary>
        private HashSet<int> m_AvailableRooms;
        
        /// <summary>
        /// New rooms waiting to be shown, keyed by id, so the same room found twice is stored once.
        /// </summary>
        private Dictionary<int, IVDR> m_NewAvailableRooms = new Dictionary<int, IVDR>();
        
        private LimitedSizeQueue<string> m_RecentDownloads = new LimitedSizeQueue<string>(RECENT_DOWNLOADS_QUEUE_SIZE);
        /// <summary>
        /// A static initializer runs before any instance is created, so the queue above already
        /// gets this size even though it appears later in the text.
        /// </summary>
        private static int RECENT_DOWNLOADS_QUEUE_SIZE = 10;
        
        private object m_LastFileUploadedOrDownloadedLock = new object();
        private string m_LastFileUploadedOrDownloaded;

        /// <summary>
        /// Per resyncing room: DateTime.MaxValue while the resync runs, then the time its first
        /// completion was seen.
        /// </summary>
        private Dictionary<int, DateTime> m_ResyncRoomIdDictionary = new Dictionary<int,DateTime>();
        private object m_ResyncRoomIdDictionaryLock = new object();

        /// <summary>
        /// Servers older than this version are subject to the cloud-shared room filter in
        /// IsCloudSharedWS.
        /// </summary>
        private static readonly System.Version MIN_CACHE_VERSION = new Version("4.5.0.0");
        /// <summary>
        /// Used as the "updated since" date to request a room's full folder list.
        /// </summary>
        internal static readonly DateTime MIN_DATE = new DateTime(1970, 1, 1);
        /// <summary>
        /// A null or empty cloud status counts as valid. Any other value except exactly "OK" (the
        /// comparison is case-sensitive) marks the room invalid.
        /// </summary>
        internal bool IsInvalidCloudWS(IVDR room)
        {
            return !string.IsNullOrEmpty(room.externalRepositoryCloudStatus)
                && room.externalRepositoryCloudStatus != "OK";
        }
        
        
        /// <summary>
        /// Applies only to servers older than MIN_CACHE_VERSION. On those, a room in the Gdrive
        /// repository that the active sync user did not create counts as cloud-shared and is
        /// excluded. Example: an older server and a creator other than the user gives true.
        /// </summary>
        internal bool IsCloudSharedWS(IVDR room, ApiSession session)
        {
            if (session.SignInManager.ServerVersion < MIN_CACHE_VERSION)
            {
                if (room.ExternalIdentifier != null
                    && string.Equals(room.ExternalIdentifier.externalRepository, ExternalRepository.Gdrive.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return !string.Equals(room.Creator.Address, SyncUtils.Instance.GetActiveSyncUserEmail(), StringComparison.InvariantCultureIgnoreCase);
                }
            }
            return false;
        }
        
        /// <summary>
        /// Reconciles local rooms with the server list. A room missing on the server or with an
        /// invalid cloud status is deleted locally. A renamed room is renamed locally, and changed
        /// capabilities are written to the database. A room that needed none of that has its stale
        /// download error cleared. Placeholders for rooms gone from the server are deleted and
        /// unregistered, and then new rooms are looked for.
        /// </summary>
        private void RenameAndDeleteRooms(List<IVDR> localRooms, List<IVDR> serverRooms,
                                                List<RoomDownloader> fakeDownloaders, string localSyncPath, DAL dal, ApiSession session)
        {
            // The loop walks a copy because deleted rooms are removed from localRooms while it
            // runs.
            var localRoomsArray = localRooms.ToArray();
            for (int i = 0; i < localRoomsArray.Length; i++)
            {
                IVDR room = localRoomsArray[i];
                // Inbox and Sent are never renamed or deleted here.
                if (room.Id == Consts.INBOX_ID || room.Id == Consts.SENT_ITEMS_ID)
                {
                    continue;
                }

                IVDR serverRoom = serverRooms.FirstOrDefault(vdr => vdr.Id == room.Id);
                bool handled = false;
                if (serverRoom == null || IsInvalidCloudWS(serverRoom))
                {
                    handled = true;
                    DeleteLocalWorkspace(localSyncPath, dal, session, room);
                    localRooms.Remove(room);
                }
                else
                {
                    // Names are compared in lower case, so "Docs" against "docs" is not a rename.
                    // A rename waits while the room has upload candidates and is tried again on a
                    // later cycle.
                    if (serverRoom.Name.ToLower() != room.Name.ToLower()
                        && UploadManager.Instance.GetRoomCandidatesCount(room.Id) == 0)
                    {
                        handled = true;
                        RenameLocalWorkspace(localSyncPath, dal, session, room, serverRoom);
                        // The local object takes the server name so that later uses of this room
                        // see the new name.
                        room.Name = serverRoom.Name;
                    }

                    // handle workspace capability updates
                    if (!RoomCapabilitiesEx.AreEqual(room.Capabilities, serverRoom.Capabilities))
                    {
                        // Capability changes are stored even when the room was renamed in this
                        // pass.
                        dal.Rooms.UpdateRootCapabilities(room.Id, Sessions.Instance.SyncServer, RoomCapabilitiesEx.Merge(serverRoom.Capabilities));
                    }
                }

                if (!handled)
                {
                    // clear a stale room error unless it is a metadata retrieval failure
                    var roomPath = localSyncPath + Path.DirectorySeparatorChar + room.Name;
                    // A metadata failure error is kept so that HandleMetadataError can keep
                    // counting attempts across cycles.
                    var downloadError = SyncErrorHandler.Instance.GetDownloadError(roomPath);
                    if (downloadError != null && !(downloadError.InternalError is FailedMetaDataRequestException))
                    {
                        SyncErrorHandler.Instance.ClearDownloadError(roomPath);
                    }
                }
            }

            foreach (RoomDownloader fakeRoom in fakeDownloaders)
            {
                // A placeholder whose room no longer exists on the server has its local workspace
                // deleted and is taken out of the dictionary.
                if (serverRooms.FirstOrDefault(vdr => vdr.Id == fakeRoom.RoomId) == null)
                {
                    DeleteLocalWorkspace(localSyncPath, dal, session, fakeRoom.Room);
                    lock (m_RoomDownloaders)
                    {
                        m_RoomDownloaders.Remove(fakeRoom.RoomId);
                    }
                }
            }

            // FindNewRooms always runs last, after any local room changes, so its baseline
            // reflects this cycle's server list.
            FindNewRooms(serverRooms, session); 
        }

        private void FindNewRooms(List<IVDR> serverRooms, ApiSession session)
        {
            // find "new" server rooms and notify the user
            if (m_AvailableRooms != null)
            {
				// A room counts as new when its id was not in the previous cycle's set, the
				// current user did not create it, its ExplicitRoom is not "false", its path is
				// valid, and it is neither cloud-shared nor invalid. Example: a room shared with
				// the user since the last cycle qualifies.
				foreach (var room in serverRooms.Where(x =>
					!m_AvailableRooms.Contains(x.Id)
					// ignore rooms created by the current user
					&& (!string.Equals(x.Creator.Address, session.ActiveEmail, StringComparison.InvariantCultureIgnoreCase))
					// exclude explicitRoom / WSsColon
					&& (!string.Equals(x.ExplicitRoom, "false", StringComparison.InvariantCultureIgnoreCase))))
				{
					// ignore non-synchronizable names - WSsColon
                    if (SyncErrorHandler.Instance.IsPathValid(WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + room.Name, ItemType.Folder, String.Empty, true)
                        // exclude explicitRoom / WSsColon
                        && (!string.Equals(room.ExplicitRoom, "false", StringComparison.InvariantCultureIgnoreCase))
                        // Exclude invalid cloud shared rooms
                        && !IsCloudSharedWS(room, session)
                        && !IsInvalidCloudWS(room))
                    {
                        m_NewAvailableRooms[room.Id] = room;
                        // The balloon appears only when the first new room arrives. Later rooms
                        // add no balloon until the collection is cleared.
                        if (m_NewAvailableRooms.Count == 1)
                        {
                            Sessions.Instance.SystemTrayIconForm.PopNewWorkspacesBalloon();
                        }
                    }
                }
			}
            // The baseline is replaced on every call, so a room is announced as new at most once
            // unless the baseline is reset.
            m_AvailableRooms = new HashSet<int>(serverRooms.Select(x => x.Id));
        }

        // change the local room name according to the name on the server
        private void RenameLocalWorkspace(string localSyncPath, DAL dal, ApiSession session, IVDR room, IVDR serverRoom)
        {
			// Renames the local folder to the server name when the destination path is valid. If
			// only the source folder exists, it is moved, and the database and document names are
			// updated. If only the destination exists, only the database is updated. If neither
			// exists, the room is removed through UpdateWorkspacesInDB. In every case the plan is
			// refreshed and the sync monitor renames the room.
			DirectoryInfo sourceRoomDir = null;
			var desPath = localSyncPath + Path.DirectorySeparatorChar + serverRoom.Name; // path of server room name
            var sourcePath = Path.Combine(localSyncPath, room.Name);// path of room name is currently on file system

            if(!SyncErrorHandler.Instance.IsPathValid(desPath, ItemType.Folder, sourcePath, true))
            {
                Logger.Log.Warn("Renaming room: {0} with invalid path: {1}", room.Id, desPath);
                return;
            }

		    try
		    {
				sourceRoomDir = new DirectoryInfo(sourcePath);
				if (sourceRoomDir.Exists)
                {   // on rename - update sync monitor ignore list to avoid locks
                    Logger.Log.Debug(String.Format("About to move {0} to {1}", sourcePath, desPath));
                    SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(desPath);
                    sourceRoomDir.MoveTo(desPath);

                    // remove error from sync bar
                    SyncErrorHandler.Instance.ClearDownloadError(sourcePath); 

				    dal.Rooms.UpdateRoomName(Sessions.Instance.SyncServer, room.Id, serverRoom.Name);
					UploadManager.Instance.ChangeDocumentsRoomName(dal, room.Id, room.Name, serverRoom.Name, session.Connection.ServerHostName);
				}
				else if (new DirectoryInfo(desPath).Exists) // small timing window that this call was executed at, 
                                                            // during sync monitor rename operation.
                                                            // Update the DB as well
				{
					// The folder is already renamed - only update the DB
					dal.Rooms.UpdateRoomName(Sessions.Instance.SyncServer, room.Id, serverRoom.Name);
                    UploadManager.Instance.ChangeDocumentsRoomName(dal, room.Id, room.Name, serverRoom.Name, session.Connection.ServerHostName);
				}
				else
				{
				    // Neither the old nor the new folder exists, so the room is treated as removed
				    // and its database data is cleaned up.
				    UpdateWorkspacesInDB(new List<IVDR>(), new List<IVDR>() { room });
				}
				session.RefreshLoggedUserPlan();
				// Runs after any of the three branches, so the monitor always learns the new name.
				SyncMonitor.Instance.RenameRoom(room.Name, serverRoom.Name, room.Id);
			}
			catch (Exception e)
			{
				Logger.Log.ErrorException("Failed to rename room" + room.Name, e);
			}
		}

		private void DeleteLocalWorkspace(string localSyncPath, DAL dal, ApiSession session, IVDR room)
		{
		    var roomName = room.Name;
            try
            {
                // The flag is reset first and can be set either by locally modified files or by a
                // delete that fails with IOException. DeleteLocalRoom compares each item's
                // lower-cased full path with the collected FULL_PATH values, so a stored path
                // keeps a file only when it equals that lower-cased form.
                ShouldShowLocalWSDeleteWarnMsg = false;
                // check whether there are any local changes not synced to the server
                var localChangedFiles = dal.SyncDocs.GetDocumentsByRoomId(room.Id).AsEnumerable()
                                      .Where(docRow => (long) docRow["SYNC_STATE"] == SyncState.MODIFIED_LOCALLY.GetHashCode())
                                      .Select(docRow => docRow["FULL_PATH"] as string).ToList();
                // If there are local files to keep, show the message : 
                // "Warning - This workspace was deleted on the server and will no longer be synchronized. However, you have local changes in this workspace not synchronized to the Server. This unsaved data will not be deleted, but any changes will not be synced to the server.
                bool keptLocalFiles = localChangedFiles.Count > 0;
                
                // Clean DB
                UpdateWorkspacesInDB(new List<IVDR>(), new List<IVDR>() { room });
                
                if (keptLocalFiles)
                {
                    ShouldShowLocalWSDeleteWarnMsg = true;
                    Logger.Log.Debug("Ignoring file because room is not synced: " + roomName);
                }

                // delete the unchecked-out documents within the path recursively
                // sanity check - if no room folder path exists - do nothing
                string fullPath = localSyncPath + Path.DirectorySeparatorChar + roomName;
                // If no folder exists under the database name, the name the sync monitor holds for
                // this room id is tried instead.
                if (!Directory.Exists(fullPath))
                {
                    fullPath = localSyncPath + Path.DirectorySeparatorChar + SyncMonitor.Instance.GetRoomByID(room.Id).Name;
                }

                DirectoryInfo dir = new DirectoryInfo(fullPath);
                if (dir.Exists)
                {
                    // Items that are kept also keep their parent folders, because a folder that is
                    // not empty cannot be deleted.
                    DeleteLocalRoom(localChangedFiles, dir, roomName);
                }
                
                if (ShouldShowLocalWSDeleteWarnMsg)
                {
                    ShouldShowLocalWSDeleteWarnMsg = false;
                    Logger.Log.Debug("Showing WorkspaceGoneAnyFileText msg. roomName=" + roomName);
                    // The warning is shown on this thread and the flag is cleared, so the message
                    // appears once per deleted workspace.
                    WDMessageBox.Show(String.Format(DalmeDex.Engine.ContentModule.Properties.Resources.WorkspaceGoneAnyFileText, roomName), Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.None);
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Failed to delete room " + room.Name, e);
            }
		}

        private void DeleteLocalRoom(List<string> localChangedFiles, FileSystemInfo fsi, string roomName)
        {
            // Attributes are set to Normal so read-only items can be deleted.
            fsi.Attributes = FileAttributes.Normal;
            DirectoryInfo dirInfo = fsi as DirectoryInfo;
            if (dirInfo != null)
            {
                // Children are deleted before their parent, so a folder is empty by the time its
                // own Delete runs. A failure in one child does not stop its siblings.
                foreach (var child in dirInfo.GetFileSystemInfos())
                {
                    try
                    {
                        DeleteLocalRoom(localChangedFiles, child, roomName);
                    }
                    catch (Exception)
                    {
                        Logger.Log.Debug("DeleteLocalRoom failed for dirInfo.FullName = " + child.FullName);
                    }
                }
            }
            try
            {
                // A kept file leaves its parent folder non-empty, so the parent's Delete throws
                // IOException and sets the warning flag as well.
                if (fsi == null || !localChangedFiles.Contains(fsi.FullName.ToLowerInvariant()))
                {
                    // Don't DELETE the file/folder if it's in the "ChangedLocally"-List
                    fsi.Delete();
                }
            }
            catch (IOException)
            {
                ShouldShowLocalWSDeleteWarnMsg = true;
                Logger.Log.Debug("fsi.Delete failed with IOException (file is open) for fsi.FullName = " + fsi.FullName);
            }
            catch (Exception)
            {
                Logger.Log.Debug("fsi.Delete failed for fsi.FullName = " + fsi.FullName);
            }
        }
        
        /// <summary>
        /// Works out what each room needs and starts its download. Synced and new rooms from the
        /// database are filtered, excluding ids of 0 or less, rooms already syncing and rooms in
        /// permanent error, and then matched to server rooms. Updates since the earliest synced
        /// time, minus five minutes, are fetched for all synced rooms in one call. Rooms the server
        /// marks Reset get a full listing as new rooms. Inbox and Sent are handled last, with no
        /// server lists.
        /// </summary>
        private void DownloadRooms(DownloaderParams dparams)
        {
            DateTime minDate = DateTime.MinValue;

			var db = dparams.dal.Rooms.GetAlreadySyncedWorkspaces().AsEnumerable();
			var newdb = dparams.dal.Rooms.GetNewWorkspaces().AsEnumerable();
            var syncedRooms = db.Where(syncedRow =>
				{
                    // if not our "special" workspaces, 
                    // and not already in download queue,
                    // and not awaiting re-sync
                    // and not in any permanent error list
					if((long)syncedRow["ROOM_ID"] > 0 
                            && !AlreadySyncing((int)((long)syncedRow["ROOM_ID"])) 
                            && !SyncErrorHandler.Instance.IsWSInPermanentDownloadError(syncedRow["ROOM_NAME"] as string))
					{
						return true;
					}

					return false;
				})
				.Select(syncedRow => dparams.rooms.First(x => x.Id == (int)(Int64)syncedRow["ROOM_ID"]))
				.ToList();

			var newRooms = newdb.Where(newRow =>
				{
                    // if not our "special" workspaces, 
                    // and not already in download queue,
                    // and not awaiting re-sync
                    // and not in any permanent error list
                    if((long)newRow["ROOM_ID"] > 0 
                            && !AlreadySyncing((int)((Int64)newRow["ROOM_ID"]))
                            && !SyncErrorHandler.Instance.IsWSInPermanentDownloadError(newRow["ROOM_NAME"] as string))
					{
						return true;
					}

					return false;
				})
				.Select(newRow => dparams.rooms.First(x => x.Id == (int)(Int64)newRow["ROOM_ID"]))
				.ToList();
            
            if (db != null && db.Count() > 0)
            {
                // The earliest LAST_UPDATE_TIME among all synced rows is used, including rows
                // filtered out above. Example: 10:00 and 09:30 give 09:30, and then 09:25 after
                // the adjustment below.
                minDate = db.Select(x => (DateTime)x["LAST_UPDATE_TIME"]).Aggregate((a, b) => DateTime.Compare(a, b) < 0 ? a : b);
            }

            DataRow Inbox;
            DataRow DbSent;
            lock (m_RoomDownloaders)
            {
                // Inbox and Sent are taken only from synced rows and only when they have no
                // registered downloader. They are read under the lock, so the check and the read
                // agree.
                Inbox  = db.FirstOrDefault(x => (int)((Int64)x["ROOM_ID"]) == Consts.INBOX_ID && !m_RoomDownloaders.ContainsKey((int)((Int64)x["ROOM_ID"])));
                DbSent = db.FirstOrDefault(x => (int)((Int64)x["ROOM_ID"]) == Consts.SENT_ITEMS_ID && !m_RoomDownloaders.ContainsKey((int)((Int64)x["ROOM_ID"])));
            }
            if (minDate != DateTime.MinValue)
            {
                //to compensate for latency of the clock on the client side and on the server side, 
                // and bugs 3336, we go back 5 minutes and re-check
                minDate = minDate.AddMinutes(-5);
            }

            dparams.minLastUpdateDate = minDate;
            dparams.startTime = DateTime.Now;
            IEnumerable<IRoomFolder> updatedFolders = null;
            IEnumerable<IUpdateLists> updatedDocuments = null;

            // only search for updated hierarchy if we have an actual recorded date
            if (minDate != DateTime.MinValue)
            {
                // find "updated" rooms
                var currentRoomIds = from x in syncedRooms select x.Id;
                // Both results are materialized once and shared by every synced room;
                // CheckAndDownloadRoom picks each room's entry by id.
                updatedFolders = dparams.session.MultiListFoldersIfUpdated(currentRoomIds, minDate).ToList();
                updatedDocuments = dparams.session.MultiListUpdateDocuments(currentRoomIds, minDate).ToList();
                // A room marked Reset moves from the synced list to the new list and gets a full
                // listing. Except uses VDREqualityComparer to remove it from syncedRooms.
                var resetRooms = from x in updatedDocuments where x.Reset select syncedRooms.FirstOrDefault(y => y.Id == x.RoomId);
                newRooms.AddRange(resetRooms);
                syncedRooms = syncedRooms.Except(resetRooms, new VDREqualityComparer()).ToList();
            }
            
            IEnumerable<IRoomFolder> newFolders = null;
            IEnumerable<IUpdateLists> newDocuments = null;

            if (newRooms != null)
            {
                foreach (IVDR room in newRooms)
                {
                    if (IsSignedOut)
                    {
                        break;
                    }
                    var path = WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + room.Name;

                    var roomsIds = new List<int>() { room.Id };
                    try
                    {
                        // Each new room is queried on its own with MIN_DATE, so its whole folder
                        // tree and its paged document list are fetched.
                        newFolders   = dparams.session.MultiListFoldersIfUpdated(roomsIds, MIN_DATE);
                        newDocuments = dparams.session.ListDocumentsInRoomsPaged(roomsIds);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException("Failed to get metadata for room: " + room.Id, e);
                        // A metadata failure skips this room for the cycle and is counted toward
                        // removing its placeholder.
                        HandleMetadataError(path, room.Id);
                        continue;
                    }
					CheckAndDownloadRoom(dparams, newFolders, newDocuments, room, true);
                }
            }

			foreach (IVDR room in syncedRooms)
			{
				if (IsSignedOut)
				{
					break;
				}
				CheckAndDownloadRoom(dparams, updatedFolders, updatedDocuments, room, false);
			}

            if (Inbox != null)
            {
                // Inbox and Sent get no server lists, so their downloader must gather its
                // information by itself.
                CheckAndDownloadRoom(dparams, null, null, new VDR(Inbox), true);
            }

            if (DbSent != null)
            {
                CheckAndDownloadRoom(dparams, null, null, new VDR(DbSent), true);
            }
            Logger.Log.Debug("Finished Retrieving download info");
        }

        /// <summary>
        /// Records a metadata failure for the room path and counts the attempts. Once the count
        /// reaches MaxDownloadAttempts the room's placeholder is removed. Example: with a limit of
        /// 3, the third failure unregisters it.
        /// </summary>
        private void HandleMetadataError(String roomPath, int roomId)
        {
            var ex = new FailedMetaDataRequestException();
            var error = new SyncError(roomPath, ex, OperationType.Download, true);
            var errorCount = SyncErrorHandler.Instance.AddToDownloadErrorCounter(error);
            Logger.Log.Error("Failed {0} attempt to retrieve metadata for {1}", errorCount, roomPath);
            if (errorCount >= Settings.Default.MaxDownloadAttempts)
            {
                Logger.Log.Info(string.Format("Stopping {0} attempts for {1}", error.Action, roomPath));
                RemoveFakeDownloader(roomId);
            }
        }

        /// <summary>
        /// True when the room is pending or has a real downloader. A placeholder alone, on a room
        /// that is not pending, returns false, so the room is picked up in this cycle.
        /// </summary>
        private bool AlreadySyncing(int roomId)
        {
            RoomDownloader roomDownloader;
            lock (m_RoomDownloaders)
            {
                m_RoomDownloaders.TryGetValue(roomId, out roomDownloader);
            }

            if (!IsRoomPending(roomId))
            {
                if (roomDownloader == null || roomDownloader.IsFake) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a session-backed downloader for one room and gives it that room's update entries.
        /// A null folder or document list passes null. Any failure is logged, and the room is
        /// skipped until the next cycle.
        /// </summary>
        private void CheckAndDownloadRoom(DownloaderParams dparams, IEnumerable<IRoomFolder> updatedFolders, IEnumerable<IUpdateLists> updatedDocuments, 
                                                                                                              IVDR room, bool isNew)
        {
            try
            {
                var downloader = new RoomDownloader(dparams.session, room, dparams.destinationPath);

				IUpdateLists updatedDocs = null;
				if (updatedDocuments != null)
                {
                    updatedDocs = updatedDocuments.FirstOrDefault(x => x.RoomId == room.Id);
                }
                IServerFolder rootFolder = null;
				if (updatedFolders != null)
                {
                    // A room with no entry in the folder list has no folder changes; its
                    // documents are still checked.
                    var roomFolders = updatedFolders.FirstOrDefault(x => x.WorkspaceId == room.Id);
                    rootFolder = roomFolders == null ? null : roomFolders.Folders;
				}

                // RetrieveDownloadInfo decides whether the room has anything to fetch.
                var willDownload = downloader.RetrieveDownloadInfo(dparams, updatedDocs, rootFolder, isNew);
                DownloaderIfNecessary(ref dparams.roomCounter, downloader, willDownload);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to retrieve download info for room: " + room, ex);
            }
        }

        /// <summary>
        /// A downloader that will fetch files gets event handlers and replaces the room's
        /// placeholder. Otherwise the placeholder is removed, RoomDownloadFinished is raised and
        /// the resync entry is updated. DownloadRoom is still called in both cases unless signed
        /// out. A failure reports the room as completed unsuccessfully.
        /// </summary>
        private void DownloaderIfNecessary(ref int i, RoomDownloader downloader, bool willDownload)
		{
            if (willDownload)
			{
                RegisterToDownloaderEvents(downloader);
				AddRoomDownloader(downloader);
			}
			else
			{
				RemoveFakeDownloader(downloader.RoomId);
			    if (RoomDownloadFinished != null)
				{
				    RoomDownloadFinished(downloader.Room);
				}
				RemoveFromRoomIdDictionaryIfNeeded(downloader);				
			}
			// The counter is passed by ref from dparams.roomCounter, so it counts rooms across the
			// whole cycle.
			Logger.Log.Debug("Retrieved download info for " + (++i));

            try
            {
                if (!IsSignedOut)
                {
                    downloader.DownloadRoom();
                }
            }
            catch (Exception ex)
            {
				Logger.Log.ErrorException("Failed to download workspace " + downloader.RoomId, ex);
                downloader.ReportRoomDownloadCompleted(false);
            }
		}

        /// <summary>
        /// Moves a room's resync entry forward. The first completion turns DateTime.MaxValue into
        /// the current time and may show the balloon. A later completion removes the entry, and the
        /// room's temporary error path, once more than WAIT_FOR_UPLOADS_DELAY_SEC have passed and
        /// the upload queues are empty. Example: resync done at 10:00:00; a completion at 10:00:30
        /// keeps the entry, and one at 10:01:05 with no uploads removes it.
        /// </summary>
        private void RemoveFromRoomIdDictionaryIfNeeded(RoomDownloader downloader, bool showBalloon = false)
        {
            lock (m_ResyncRoomIdDictionary)
            {
                if (m_ResyncRoomIdDictionary.ContainsKey(downloader.RoomId))
                {
                    if (m_ResyncRoomIdDictionary[downloader.RoomId] == DateTime.MaxValue)
                    {   //This is downloader that was told that once it is done downloading, a balloon should be shown. Only update dictionary for now
                        m_ResyncRoomIdDictionary[downloader.RoomId] = DateTime.Now;
                        if (showBalloon)
                        {
                            Sessions.Instance.SystemTrayIconForm.DisplayBalloon(Properties.Resources.BaloonTextResyncDone, 7);
                        }
                    }
                    else if ((DateTime.Now - m_ResyncRoomIdDictionary[downloader.RoomId]).TotalSeconds > WAIT_FOR_UPLOADS_DELAY_SEC
                             && UploadManager.Instance.AreQueuesEmpty()) //more than 60 seconds after the resync was done. Resync no longer pending, remove
                    {
                        SyncErrorHandler.Instance.RemovePathFromTempErrorList(downloader.RoomPath);
                        m_ResyncRoomIdDictionary.Remove(downloader.Room.Id);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only a placeholder is removed; a real downloader under the same id stays registered. The
        /// room folder's shell view is refreshed when a placeholder is removed.
        /// </summary>
        private void RemoveFakeDownloader(int roomId)
        {
            RoomDownloader room;
            lock (m_RoomDownloaders)
            {
                m_RoomDownloaders.TryGetValue(roomId, out room);

                if (room != null && room.IsFake) {
                    m_RoomDownloaders.Remove(roomId);
                    FileSysUtils.RefreshPath(room.RoomPath, WCFServer.Instance.SyncRootPath);
                }
            }
        }

        private void RegisterToDownloaderEvents(RoomDownloader downloader)
        {
            // The handlers stay attached until downloader_RoomDownloadCompleted removes all four.
            downloader.DocumentDownloadCompleted        += downloader_DownloadCompleted;
            downloader.DocumentDownloadFailed           += downloader_DownloadFailed;
            downloader.DocumentDownloadProgressChanged  += downloader_DownloadProgressChanged;
            downloader.RoomDownloadCompleted            += downloader_RoomDownloadCompleted;
        }

        /// <summary>
        /// Logs the failure and closes the status form if one is open. When time tampering has been
        /// detected it returns after logging, and the form stays open.
        /// </summary>
        private void HandleDownloadError(Exception ex)
        {
            Logger.Log.ErrorException("Failed download operation", ex);
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                Logger.Log.Error("Exiting function HandleDownloadError due to Time Tampering");
                return;
            }
            if (DownLoadScreen != null) {
                DownLoadScreen.Close();
            }
        }
        
        /// <summary>
        /// Turns room names into rooms. Server rooms are first filtered by valid path characters,
        /// the cloud-shared test and the cloud status. When force is set with no names, every
        /// server room plus Inbox and Sent is chosen. Names match exactly, so "docs" does not
        /// select "Docs". Inbox and Sent are built locally with their fixed ids.
        /// </summary>
        private List<IVDR> ExtractRoomsToDownload(ApiSession session, bool force, HashSet<string> roomNames)
        {
            List<IVDR> syncedRooms = new List<IVDR>();
            List<IVDR> rooms = session.ListAvailableVDRs(null).Where(v => FileSysUtils.HasValidPathChars(v.Name)
                                                                           && !IsCloudSharedWS(v, session)
                                                                           && !IsInvalidCloudWS(v))
                                .ToList();
            if (force && roomNames.Count == 0)
            {
                foreach (IVDR room in rooms)
                {
                    roomNames.Add(room.Name);
                }
                roomNames.Add(DalmeDex.Engine.ContentModule.Properties.Resources.SDSInboxText);
                roomNames.Add(DalmeDex.Engine.ContentModule.Properties.Resources.SDSSentText);
            }
            rooms = rooms.OrderBy(room => room.Id).ToList();
            foreach (string roomName in roomNames)
            {
                // The list is sorted by id, so when names are duplicated Find returns the lowest
                // id.
                IVDR serverRoom = rooms.Find((vdr) => (vdr.Name == roomName));
                if (serverRoom != null) {
                    syncedRooms.Add(serverRoom);
                }
                if (roomName == DalmeDex.Engine.ContentModule.Properties.Resources.SDSInboxText
                    || roomName == DalmeDex.Engine.ContentModule.Properties.Resources.SDSSentText)
                {
                    VDR sdsRoom = new VDR();
                    sdsRoom.Id = roomName == DalmeDex.Engine.ContentModule.Properties.Resources.SDSInboxText ? Consts.INBOX_ID : Consts.SENT_ITEMS_ID;
                    sdsRoom.Name = String.Copy(roomName);
                    syncedRooms.Add(sdsRoom);
                }
            }
            return syncedRooms;
        }


        #endregion

        #region Properties

        /// <summary>
        /// Set by Init to the private Download method.
        /// </summary>
        public DownloadManager.StartDownload DownloadDelegate;

        public string ServerUrl
        {
            get
            {
                return Sessions.Instance.SyncServer;
            }
        }

        internal SmartThreadPool DownloadThreadPool
        {
            get
            {
                return m_DownloadThreadPool;
            }
        }

        public bool SimultanousDownloads
        {
            get
            {
                return DownloadThreadPool.MaxThreads > 1;
            }
            set
            {
                DownloadThreadPool.MaxThreads = value ? 1 : Settings.Default.MaxConcurrentDownloads;
            }
        }

        /// <summary>
        /// The setter requires a StatusForm. It subscribes to that form's FormClosed through
        /// DownLoadScreen, clears the queue when no downloader is registered, and loads the form
        /// with the started and unstarted candidates.
        /// </summary>
        public IBaseForm CurrentScreen
        {
            get
            {
                return m_CurrentScreen;
            }
            set
            {
                m_CurrentScreen = value;
                DownLoadScreen.FormClosed += m_DownloadScreen_FormClosed;
                bool noDownloaders;
                lock (m_RoomDownloaders)
                {
                    noDownloaders = m_RoomDownloaders.Count == 0;
                }
                if (noDownloaders)
                {
                    CurrentDownloadQueue.Clear();
                }
                (m_CurrentScreen as StatusForm).SetInitialDownloadState(CurrentDownloadQueue.GetStartedCandidates(), CurrentDownloadQueue.GetUnstartedCandidates());
            }
        }

        public DownloadQueue CurrentDownloadQueue
        {
            get
            {
                return m_DownloadQueue;
            }
        }

        /// <summary>
        /// Null when no screen is set or when the screen is not a StatusForm.
        /// </summary>
        private StatusForm DownLoadScreen
        {
            get
            {
                return m_CurrentScreen as StatusForm;
            }
        }

        // Flag for showing local ws delete warning
        private bool ShouldShowLocalWSDeleteWarnMsg { get; set; }

        #endregion

        #region Event-Handlers

        /// <summary>
        /// Detaches the handler, disposes the form and resets the progress counters, so the next
        /// screen starts from zero.
        /// </summary>
        private void m_DownloadScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DownLoadScreen != null)
            {
                DownLoadScreen.FormClosed -= m_DownloadScreen_FormClosed;
                DownLoadScreen.Dispose();
                m_CurrentScreen = null;
                m_CurrentFileIndex = 0;
                m_TotalProgress = 0;
            }
        }

        private void AddRoomDownloader(RoomDownloader downloader)
        {
            lock (m_RoomDownloaders)
            {
                // The indexer overwrites any entry for the same id, which is how a real downloader
                // replaces a placeholder.
                m_RoomDownloaders[downloader.RoomId] = downloader;
            }
        }

        private void InitialSyncNewRooms(List<IVDR> rooms)
        {
            // Runs on a below-normal thread and shares one InitialSync for all the rooms.
            var initSyncNewRooms = new Thread(() =>
            {
                try
                {
                    InitialSync initSync = new InitialSync(true);
                    foreach (IVDR room in rooms)
                    {
                        try
                        {
                            initSync.Sync(Path.Combine(WCFServer.Instance.SyncRootPath, room.Name), room.Id, new List<ISyncError>());
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.ErrorException("Failed to initial sync room " + room, ex);
                        }
                        // The pending mark is removed after each room, even when its sync failed,
                        // so later cycles can download it.
                        RemovePendingRoom(room.Id);
                    }

                    // if some room were synced, reset the "downloads skip cycle" count
                    if (rooms != null && rooms.Count > 0)
                    {
                        // The skip-cycle reset happens only when at least one room was passed in.
                        WCFServer.Instance.ResetDownloadSkipCycles();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to init sync on new rooms", ex);
                    return;
                }
            });
            initSyncNewRooms.Priority = ThreadPriority.BelowNormal;
            initSyncNewRooms.Start();
        }

        private void downloader_DownloadProgressChanged(object sender, DownloadEventArgs args)
        {
            // A progress of zero marks the start of a download: the candidate moves to the started
            // list and the status form is told about it.
            if (args.Progress == 0)
            {
                CurrentDownloadQueue.CandidateDownloadStarted(args.ID);
            }
            m_TotalProgress += (int)args.Progress;
            if (DownLoadScreen != null && args.Progress == 0)
            {
                DownLoadScreen.DocumentDownloadStarted(CurrentDownloadQueue.GetStartedCandidate(args.ID));
            }
        }

        /// <summary>
        /// Records a failed document or annotation download. Server codes for DRM violation, and
        /// "no file locator" on items that are not real files, become permanent errors; other
        /// failures are counted. Real files are keyed by the record's ToolTip, and other items by
        /// FullPath. Example: code 601 on an annotation is permanent, but on a real file it is
        /// counted.
        /// </summary>
        private void downloader_DownloadFailed(object sender, DownloadEventArgs args)
        {
            Logger.Log.ErrorException("Failed to download " + args.DocumentName, args.Error);
            
            var documentName = String.Empty;
            bool bypassErrorCounter = false;
            var serverEx = args.Error as ServerException;
            if (serverEx != null) {
                documentName = serverEx.ServerMessage;
                bypassErrorCounter = serverEx.Code == DRM_PROTECTION_VIOLATION_CODE
                                     || (!args.RealFile 
                                        && serverEx.Code == NO_FILE_LOCATOR_FOUND_CODE);
            }
            else if (args.Error != null)
            {
                documentName = args.Error.Message;
            }
            
            StatusRecord statusRecord = null;
            if (args.RealFile)
            {
                statusRecord = CurrentDownloadQueue.GetStartedCandidate(args.ID);
            }

            if (bypassErrorCounter)
            {
                if (args.RealFile)
                {
                    SyncErrorHandler.Instance.AddPermanentDownloadError(statusRecord.ToolTip, args.Error);
                }
                else
                {
                    SyncErrorHandler.Instance.AddPermanentAnnotationsError(args.FullPath, args.Error);
                }
            }
            else
            {
                if (args.RealFile)
                {
                    SyncErrorHandler.Instance.AddDownloadError(statusRecord.ToolTip, args.Error);
                }
                else
                {
                    SyncErrorHandler.Instance.AddAnnotationError(args.FullPath, args.Error);
                }
            }

            if (args.RealFile)
            {
                // Only real files are in the queue, so only they are removed from it.
                CurrentDownloadQueue.CandidateDownloadFailed(args.ID);
            }

			// If we are currently not downloading other docs, stop the spinner images ...
			if (CurrentDownloadQueue.Count == 0)
			{
				// A count of zero with true stops the tray's downloading animation once nothing is
				// queued.
				Sessions.Instance.SystemTrayIconForm.SetDownloadingFiles(0, true);
			}

            if (DownLoadScreen != null && args.RealFile)
            {
                DownLoadScreen.DocumentDownloadFinished(statusRecord);
            }
        }
        
        /// <summary>
        /// Finishes a completed download: clears the path's error, completes the candidate, lowers
        /// the tray count and updates the recent and last-file records. Each step's duration is
        /// logged. Any exception is logged with the path when it is known.
        /// </summary>
        private void downloader_DownloadCompleted(object sender, DownloadEventArgs args)
        {
			StatusRecord statusRecord = null;
			try
			{
				m_CurrentFileIndex++;
				DateTime startedOperaion = DateTime.Now;
				statusRecord = CurrentDownloadQueue.GetStartedCandidate(args.ID);
				int getCandidateMs = (int) (DateTime.Now - startedOperaion).TotalMilliseconds;
				startedOperaion = DateTime.Now;
				
				SyncErrorHandler.Instance.SetDownloadSuccess(statusRecord.ToolTip);
				
				int setSuccessMs = (int)(DateTime.Now - startedOperaion).TotalMilliseconds;
				startedOperaion = DateTime.Now;
				
				CurrentDownloadQueue.CandidateDownloadFinished(args.ID);
				
				int candidateFinishedMs = (int)(DateTime.Now - startedOperaion).TotalMilliseconds;
				startedOperaion = DateTime.Now;
				
				Sessions.Instance.SystemTrayIconForm.SetDownloadingFiles(-1, false);
				
				// If we are currently not downloading other docs, stop the spinner images ...
				if (CurrentDownloadQueue.Count == 0)
				{
					Sessions.Instance.SystemTrayIconForm.SetDownloadingFiles(0, true);
				}

				int trayInvokeMs = (int)(DateTime.Now - startedOperaion).TotalMilliseconds;
				Logger.Log.Debug("performance stats, getCandidate: {0} ms, setSuccess: {1} ms, candidateFinished: {2}, trayInvoke: {3} ms", getCandidateMs, setSuccessMs, candidateFinishedMs, trayInvokeMs);
				// The downloaded path is removed from UploadManager's ignore list.
				UploadManager.Instance.RemoveFromIgnorePath(statusRecord.FullPath);

				AddRecentFile(statusRecord.FullPath);
			    
			    // Update Sync Details window if it's open
			    LastFileUploadedOrDownloaded = statusRecord.FullPath;
				if (DownLoadScreen != null)
				{
				    DownLoadScreen.DocumentDownloadFinished(statusRecord);
				}
			}
			catch (Exception ex)
			{
                Logger.Log.ErrorException("Error completing download of file " + (statusRecord == null ? "" : statusRecord.FullPath), ex);
			}
        }

        /// <summary>
        /// Detaches the handlers added by RegisterToDownloaderEvents and raises
        /// RoomDownloadFinished. It then unregisters the room by args.RoomId and updates its resync
        /// entry, with the balloon allowed.
        /// </summary>
        private void downloader_RoomDownloadCompleted(object sender, DownloadEventArgs args, bool success)
        {
            RoomDownloader downloader = sender as RoomDownloader;
            if (downloader != null)
            {
                downloader.DocumentDownloadCompleted -= downloader_DownloadCompleted;
                downloader.DocumentDownloadFailed -= downloader_DownloadFailed;
                downloader.DocumentDownloadProgressChanged -= downloader_DownloadProgressChanged;
                downloader.RoomDownloadCompleted -= downloader_RoomDownloadCompleted;

                if (RoomDownloadFinished != null)
                {
                    RoomDownloadFinished(downloader.Room);
                }
            }
            lock (m_RoomDownloaders)
            {
                m_RoomDownloaders.Remove(args.RoomId);
            }
            RemoveFromRoomIdDictionaryIfNeeded(downloader, true);
        }

        private void AddPendingRoom(int id)
        {
            lock (m_PendingRoomsLock)
            {
                m_PendingRooms.Add(id);
            }
        }

        private void RemovePendingRoom(int id)
        {
            lock (m_PendingRoomsLock)
            {
                m_PendingRooms.Remove(id);
            }
        }
        


        #endregion

        /// <summary>
        /// Created on first access without a lock. The new instance registers itself with Sessions
        /// and with PreferencesDialog.
        /// </summary>
        public static DownloadManager Instance {
			get {
				if (m_Instance == null) {
					m_Instance = new DownloadManager();

                    Sessions.Instance.DownloadManager = m_Instance;
                    PreferencesDialog.DownloadManager = m_Instance;
                }
				
				return m_Instance;
			}
		}

		private static DownloadManager m_Instance;
    
        #region Delete OLD Shortcuts

        /// <summary>
        /// Removes shortcuts under the old name, plus the old guide file in the sync root.
        /// </summary>
        private void DeleteOldShortcuts()
        {
            string oldshortcutfilename = Properties.Resources.DesktopShortcutOldName;

            DeleteShortcuts(oldshortcutfilename);

            DeleteOldQSGFileFromSyncRoot();          
        }

        /// <summary>
        /// Deletes the desktop shortcut, after first deleting its database flag so that
        /// CreateFolderAndShortcuts makes it again. Any failure there is logged. The Links-folder
        /// deletion is outside that try, so an exception there reaches the caller.
        /// </summary>
        private void DeleteShortcuts(string shortcutfilename)
        {
            // Delete Shortcut from Desktop
            string ShortcutFileNameOnDesktop = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), shortcutfilename);

            if (File.Exists(ShortcutFileNameOnDesktop))
            {
                try
                {
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.UserFlags.DeleteUserFlag("CreatedDesktopShortcut");
                    }
                    File.Delete(ShortcutFileNameOnDesktop);
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("failed to reset the DB flag for the desktop shortcut", e);
                }
            }
            

            // Delete Shortcut from Explorer (Links folder)
            string shortcutFileNameInLinksFolder = Path.Combine(Path.Combine(Sessions.Instance.UserProfileFolder, "Links"), shortcutfilename);

            if (File.Exists(shortcutFileNameInLinksFolder))
            {
                File.Delete(shortcutFileNameInLinksFolder);
            }
        }

        #endregion
    

        /// <summary>
        /// Takes the found new rooms and clears the collection first. It then checks them against a
        /// fresh server list, filtered like ExtractRoomsToDownload, using VDREqualityComparer. If
        /// none remain, a message is shown. Otherwise the preferences dialog is updated on its own
        /// thread, or created and shown on the tray's thread.
        /// </summary>
        private void OpenNewAvailableWSScreenInner()
        {
            try
            {
                var newRooms = new List<IVDR>(m_NewAvailableRooms.Values);
                m_NewAvailableRooms.Clear();

                var session = Sessions.Instance.GetSyncUserSession();
                if (session == null)
                {
                    throw new NoSessionFoundException("Could not find session for sync");
                }

                var availableRooms = session.ListAvailableVDRs(null)
                                            .Where(v => FileSysUtils.HasValidPathChars(v.Name)
                                                        && !IsCloudSharedWS(v, session)
                                                        && !IsInvalidCloudWS(v))
                                            .ToList();
                var verifiedRooms = availableRooms.Intersect(newRooms, new VDREqualityComparer()).ToList();
                if (verifiedRooms.Count == 0)
                {
                    WDMessageBox.Show(DalmeDex.Engine.ContentModule.Properties.Resources.NoNewAvailableWSsText,
                                      DalmeDex.Engine.ContentModule.Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Info);                
                    return;
                }
                else
                {
                    if (PreferencesDialog.Exists)
                    {
                        // Parameters are set from this thread, and only the display update goes
                        // through Invoke.
                        PreferencesDialog.Instance.SetRoomsParameters(true, false, verifiedRooms);
                        PreferencesDialog.Instance.Invoke((MethodInvoker)(() => 
                        {
                            PreferencesDialog.Instance.UpdateRoomDisplayWithNewRooms(verifiedRooms);
                        }));
                    }
                    else
                    {
                        Action a = () =>
                        {
                            PreferencesDialog.Instance.SetRoomsParameters(true, false, verifiedRooms);
                            PreferencesDialog.Instance.ActiveTab = PreferencesDialog.PreferenceTabs.WorkspacesSelection;
                            PreferencesDialog.Instance.Show();
                        };

                        // A new dialog is created and shown on the tray form's thread so that it
                        // belongs to that UI thread.
                        if (SystemTrayIconForm.Instance.InvokeRequired)
                        {
                            SystemTrayIconForm.Instance.Invoke(a);
                        }
                        else
                        {
                            a();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception caught", ex);
            }
        }
        #region Local File System Folder Stuff
        /// <summary>
        /// Deletes the guide PDF from the sync root when the root is known and the file exists. A
        /// failed delete is logged.
        /// </summary>
        private static void DeleteOldQSGFileFromSyncRoot()
        {
            // delete the older QSG file from the Sync directory root
            string SyncRootFolder = WCFServer.Instance.GetSyncRootFolder();
            if (!string.IsNullOrEmpty(SyncRootFolder))
            {
                string fileName = Path.Combine(SyncRootFolder, "Quick Start Guide.pdf");
                if (File.Exists(fileName))
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.ErrorException("Failed to copy quick start guide", e);
                    }
                }
            }
        }
        #endregion
    }
}
