/*
 * Reconciles the local sync folder with the local SQLite records and the server at start-up, and
 * turns the differences into work for the sync monitor. The parameterless Sync maps each top-level
 * folder to a configured room and flags rooms whose folder is missing. It then runs the per-room
 * Sync on each mapped folder. A per-room pass always runs in the same order: scan the disk into
 * the file-system maps, load the room's database rows into the local-database maps, compare them
 * into the four candidate sets, and report those sets. These maps and sets are instance fields
 * shared between the steps, so each step depends on the one before it having filled them.
 */
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using LeanManagedUtils;
using SQLiteDal;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utils=GarriRex.Utils;
using System.Web;
using DalmeDex.Engine.ContentModule.Properties;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Licenses;
using ZetaLongPaths;
using DataTable=System.Data.DataTable;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Most collections are cleared by the step that fills them and are then reused for the next
    /// room. m_SkipOnDelete and m_PathToRoomID are not cleared anywhere in this class, so their
    /// entries last for the life of the instance.
    /// </summary>
    class InitialSync
    {
        #region members
        /// <summary>
        /// A static initializer resolves this once, when the class is first used, from the WCF
        /// server singleton. A null or empty value makes the full Sync stop early.
        /// </summary>
        private static string m_SyncRootPath = ContentModule.WCFServer.Instance.GetSyncRootFolder();
        /// <summary>
        /// Guard for the parameterless Sync: a call made while this is set returns without doing
        /// anything.
        /// </summary>
        bool m_SyncRunning;
        /// <summary>
        /// When true, CompareWithDB queues unchanged Protected and RMSProtected files for license
        /// sync.
        /// </summary>
        bool m_FirstTime;
        /// <summary>
        /// Disk files of the current room, keyed by full path, each with its UTC last-write time.
        /// The comparer ignores case, so these keys still match the lowercased database paths.
        /// </summary>
        Dictionary<string, FileKey> m_FileSystemFilesDictionary = new Dictionary<string, FileKey>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Lowercased full paths of the room's non-ignored folders on disk.
        /// </summary>
        HashSet<string> m_FileSystemFoldersDictionary = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Database documents of the current room, keyed by lowercased full path. Rows with
        /// download type NoDownload are left out.
        /// </summary>
        Dictionary<string, FileKey> m_LocalDbFilesDictionary = new Dictionary<string, FileKey>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// The same FileKey objects as m_LocalDbFilesDictionary, keyed by DOC_ID, so a file that
        /// carries a SyncId is looked up by its server id instead of its path.
        /// </summary>
        Dictionary<string, FileKey> m_LocalDbIdsDictionary = new Dictionary<string, FileKey>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Lowercased full paths of the room's folders known to the database.
        /// </summary>
        HashSet<string> m_LocalDbFoldersDictionary = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Database folder rows keyed as "ROOM_ID:FOLDER_ID", for example "7:42".
        /// FindFileSystemNewFolders builds the same form from a folder's SyncId.
        /// </summary>
        Dictionary<string, DataRow> m_LocalDbFoldersIdsDictionary = new Dictionary<string, DataRow>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Output of the comparison. These four sets hold paths to hand to the sync monitor as
        /// created or changed (files, folders) or as deleted (files, folders).
        /// </summary>
        HashSet<string> m_UploadFilesCandidates = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        HashSet<string> m_UploadFoldersCandidates = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        HashSet<string> m_DeletedFilesCandidates = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        HashSet<string> m_DeletedFoldersCandidates = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Old paths of items now seen under a new path or identity. StartUpload and the check for
        /// files that exist only in the database skip deleting them.
        /// </summary>
        HashSet<string> m_SkipOnDelete = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Rooms configured in the database whose folder under the sync root does not exist, each
        /// with the time this was noticed.
        /// </summary>
        Dictionary<string, DateTime> m_DeletedRoomsDictionary = new Dictionary<string, DateTime>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps a top-level folder path to its room id. It is filled only for visible folders whose
        /// name equals a configured room name, and Sync does not clear it.
        /// </summary>
        Dictionary<string, int> m_PathToRoomID = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        #endregion members

        #region ctor
        /// <summary>
        /// firstTime only controls license queueing for unchanged protected files in CompareWithDB.
        /// </summary>
        public InitialSync(bool firstTime)
        {
            m_FirstTime = firstTime;
        }
        #endregion ctor

        #region public
        /// <summary>
        /// Full start-up pass over every room. A call that finds a sync running returns before the
        /// try, so it touches neither the flag nor the tray icon. Otherwise the finally block tells
        /// the tray icon the sync has finished, even if a step throws.
        /// </summary>
        public void Sync()
        {
            if(m_SyncRunning)
			{
				return;
			}
            try
            {
				Logger.Log.Info("Starting full initial sync");

                // The early returns below reset the flag themselves, and the finally block also
                // resets it, so an escaping exception does not block later calls.
                m_SyncRunning = true;
                Sessions.Instance.SystemTrayIconForm.InitialSyncStarted();

				// Rebuilt on each run, so only rooms missing on this run are reported to the
				// monitor.
				m_DeletedRoomsDictionary.Clear();

                DataTable roomsTable = null;

                Dictionary<string, int> roomArrayByName = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

                // Rooms are read before the root-path check, so the database is queried even when
                // the run stops at that check.
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    roomsTable = dal.Rooms.GetAllWorkspaces();
                }

                if (string.IsNullOrEmpty(m_SyncRootPath))
                {
					Logger.Log.Error("Sync failed - failed to find sync root folder ({0})", m_SyncRootPath);
					m_SyncRunning = false;

                    return;
                }

				// This runs before the room check, so stray files at the root are reported even
				// when no rooms are configured. The error handler's RemoveRootErrorsFromTempList
				// is called straight after.
				FindRootFiles(m_SyncRootPath);
				SyncErrorHandler.Instance.RemoveRootErrorsFromTempList();

                if (roomsTable == null || roomsTable.Rows.Count==0)
				{
					Logger.Log.Info("Sync failed no sync rooms were configured");
                    m_SyncRunning = false;

					return;
				}

                foreach(DataRow row in roomsTable.Rows)
                {
                    var name = (string)row["ROOM_NAME"];
                    // ROOM_ID comes back boxed as a 64-bit integer, so it must be unboxed as long
                    // before narrowing to int. Unboxing it straight to int would throw
                    // InvalidCastException.
                    var id = (int)(long)row["ROOM_ID"];
                    // A later row with the same name, apart from case, overwrites the earlier id.
                    roomArrayByName[name] = id; 
                }

                // Directory.GetDirectories below throws on a missing root, so
                // CreateFolderAndShortcuts is called first.
                if (!Directory.Exists(m_SyncRootPath))
                {
                    Sessions.Instance.DownloadManager.CreateFolderAndShortcuts();
                }

                foreach (var dir in Directory.GetDirectories(m_SyncRootPath))
                {

                    var dirName = Path.GetFileName(dir);
                    // Only visible folders whose name matches a room name, ignoring case, become
                    // rooms. The two folder names taken from resources are skipped even if they
                    // match.
                    if (!IgnoreRoom(dir) && roomArrayByName.ContainsKey(dirName))
                    {
                        m_PathToRoomID[dir] = roomArrayByName[dirName];
                    }
                }

                // add a deleted room
                foreach (var roomNameAndId in roomArrayByName)
                {
                    // Example: root C:\Sync and room "Alpha" give C:\Sync\Alpha. If that folder is
                    // absent, the room is recorded as deleted.
                    var fullDir = m_SyncRootPath + Path.DirectorySeparatorChar + roomNameAndId.Key;
                    if (!Directory.Exists(fullDir))
                    {
                        m_DeletedRoomsDictionary[fullDir] = DateTime.Now;
                    }
                }

                // Deleted rooms are reported before any room is reconciled.
                SyncRooms();
								
				foreach(KeyValuePair<string,int> kvp in m_PathToRoomID)
				{
					// PrepareForResync runs right before each room's own pass. An empty error list
					// is passed, so IsParentInError never holds back a deletion on this path.
					DownloadManager.Instance.PrepareForResync(kvp.Key, kvp.Value, false);
					Sync(kvp.Key, kvp.Value, new List<ISyncError>());
				}

                m_SyncRunning = false;
            }
            finally
            {
                m_SyncRunning = false;
                Sessions.Instance.SystemTrayIconForm.InitialSyncFinished();
                Logger.Log.Info("Finished full initial sync");
            }
        }

        /// <summary>
        /// Reconciles one room folder, and a missing folder is a no-op. Any exception from the four
        /// steps, including NoSessionFoundException when there is no sync session, goes to
        /// HandleUploadError. It ends only this room's pass, so the caller's loop moves on to the
        /// next room.
        /// </summary>
        public void Sync(string roomPath, int roomId, List<ISyncError> roomErrors)
        {
            Logger.Log.Debug("Starting initial sync for " + roomPath);            

            try
            {
                if (!Directory.Exists(roomPath))
                {
                    return;
                }

                // The order matters: the comparison reads both sets of maps, and StartUpload reads
                // the candidate sets that the comparison fills.
                GetFileSystemFiles(roomPath);
                GetDataBaseFiles(roomPath);
                FindFileSystemChanges(roomId);
                StartUpload(roomErrors);
            }
            catch(Exception ex)
            {
				UploadManager.Instance.HandleUploadError(ex);
            }

            Logger.Log.Debug("Finished initial sync for " + roomPath);            
        }
        #endregion public

        #region private
       
 
        /// <summary>
        /// Files directly under the sync root belong to no room, and subfolders are not looked at
        /// here. Each root file that IgnoreFile does not filter is reported through PathIgnored
        /// with an UPLOAD error wrapping FileNotInWSException. The exception is a file with the
        /// exact, case-sensitive name Quick Start Guide.pdf.
        /// </summary>
        private void FindRootFiles(string root)
        {
            DirectoryInfo di = new DirectoryInfo(root);
            if(di.Exists)
            {
                foreach (FileInfo fileInfo in di.GetFiles())
                {
                    if (fileInfo.Name != "Quick Start Guide.pdf")
                    {
                        if (!SyncMonitor.Instance.IgnoreFile(fileInfo.Name, OperationType.USER_ACTION, true))
                        {
                            UploadManager.Instance.PathIgnored(fileInfo.FullName, new ServerOperationError(fileInfo.FullName, OperationType.UPLOAD, new FileNotInWSException()));
                        }
                    }
                        
                }
            }

        }

        /// <summary>
        /// Passes each missing room's path to the sync monitor. The recorded time is not used here.
        /// </summary>
        private void SyncRooms()
        {
            foreach (var roomPathAndTime in m_DeletedRoomsDictionary)
            {
                SyncMonitor.Instance.AddDeletedRoom(roomPathAndTime.Key);
            }
        }

        /// <summary>
        /// The hidden attribute is checked first; after that, the lowercased folder name is
        /// compared with the two lowercased resource texts. File.GetAttributes throws if the path
        /// no longer exists.
        /// </summary>
        private bool IgnoreRoom(string path)
        {
            if ((File.GetAttributes(path) & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                return true;
            }

            if (Path.GetFileName(path).ToLower() == Resources.SDSSentText.ToLower() ||
                Path.GetFileName(path).ToLower() == Resources.SDSInboxText.ToLower())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears and refills both file-system maps for one room. Folders are walked first, then
        /// the room's own top-level files, which the recursion does not cover.
        /// </summary>
        private void GetFileSystemFiles(string rootPath)
        {
            Logger.Log.Debug("About to retrieve all files and folders under " + rootPath);

            m_FileSystemFoldersDictionary.Clear();
            m_FileSystemFilesDictionary.Clear();

            GetFsDirectories(rootPath);
            GetFsFiles(rootPath);
        }

        private void GetFsDirectories(string path)
        {
            GetFsDirectories(new ZlpDirectoryInfo(path));
        }

        /// <summary>
        /// Depth-first walk. An ignored folder is neither recorded nor descended into, so nothing
        /// beneath it is synced. A kept folder's files are collected before the folder itself is
        /// added, and its subfolders are walked only when the child count is non-zero.
        /// </summary>
        private void GetFsDirectories(ZlpDirectoryInfo root)
        {
            var dirInfos = root.GetDirectories();

            foreach (var dirInfo in dirInfos)
            {
                var fullName = dirInfo.FullName;
                if (!SyncMonitor.Instance.IgnoreFolder(fullName, OperationType.USER_ACTION, true))
                {
                    int childDirCount = dirInfo.GetDirectories().Length;
                    int childFileCount = dirInfo.GetFiles().Length;
                    if (childFileCount != 0)
                    {
                        GetFsFiles(fullName);
                    }

                    // HashSet.Add returns false on a repeated path instead of throwing. The path
                    // is lowercased even though the set already ignores case.
                    m_FileSystemFoldersDictionary.Add(fullName.ToLower());

                    if (childDirCount != 0)
                    {
                        GetFsDirectories(dirInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Each file that IgnoreFile does not filter is stored with its UTC last-write time.
        /// ZetaLongPaths lets paths longer than the classic MAX_PATH limit be listed.
        /// </summary>
        private void GetFsFiles(string path)
        {
            var fileInfos = ZlpIOHelper.GetFiles(path);
            foreach (var fileInfo in fileInfos)
            {
                if (!SyncMonitor.Instance.IgnoreFile(fileInfo, OperationType.USER_ACTION, true))
                {
                    var key = new FileKey(fileInfo.LastWriteTimeUtc,
                                    fileInfo.FullName);
                    // The indexer is used instead of Add, so a file seen twice keeps the last
                    // entry instead of throwing.
                    m_FileSystemFilesDictionary[fileInfo.FullName] = key;
                }
            }
        }

         /// <summary>
         /// Clears the four database maps, then loads the room's rows. The room is looked up by
         /// sync server host and folder name. When it is unknown the maps stay empty, so every disk
         /// file is treated as unknown to the database and nothing as deleted.
         /// </summary>
         private void GetDataBaseFiles(string path)
        {
            Logger.Log.Debug("About to retrieve all data from DB for path: " + path);

            m_LocalDbFilesDictionary.Clear();
            m_LocalDbIdsDictionary.Clear();
            m_LocalDbFoldersDictionary.Clear();
            m_LocalDbFoldersIdsDictionary.Clear();
            DataTable localDocs, localFolders;

            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                var host = Sessions.Instance.SyncServer;
                var roomName = Path.GetFileName(path);
                var roomId = dal.Rooms.GetRoomId(host, roomName);
                if (roomId == null)
                {
                    return;
                }

                localDocs = dal.SyncDocs.GetDocumentsByRoomId(roomId.Value);
                localFolders = dal.SyncDirs.GetFoldersByRoomId(roomId.Value);
            }

            if (localDocs != null)
            {
                foreach (DataRow row in localDocs.Rows)
                {
					// NoDownload rows are left out, so such documents never become deletion
					// candidates and never match a disk file through these maps.
					if((int)(long)row["DOWNLOAD_TYPE"] == (int)DownloadType.NoDownload)
					{
						continue;
					}

                    // Field<T> throws on a null column for non-nullable types; only PERMISSIONS is
                    // read as nullable.
                    var lastUpdated = row.Field<DateTime>("LAST_VERSION_TIME_UTC");
                    var fullPath = row.Field<string>("FULL_PATH");
                    var hash = row.Field<string>("LOCAL_HASH");
                    var id = row.Field<string>("DOC_ID");
                    var permissions = row.Field<long?>("PERMISSIONS");
                    var downloadType = (DownloadType)row.Field<long>("DOWNLOAD_TYPE");
                    var syncState = (SyncState)row.Field<long>("SYNC_STATE");

                    var fileKey = new FileKey(lastUpdated, fullPath, hash, id, permissions,
                        downloadType, syncState);


                    // The path map gets a lowercased key and the id map a server-id key; both
                    // point to the same FileKey.
                    m_LocalDbFilesDictionary[fullPath.ToLower()] = fileKey;
                    m_LocalDbIdsDictionary[id] = fileKey;
                }
            }

            if (localFolders != null)
            {
                foreach (DataRow folderRow in localFolders.Rows)
                {
                    m_LocalDbFoldersDictionary.Add(((string)folderRow["FULL_PATH"]).ToLower());
                    // Both columns must be 64-bit integers in the row, or these unboxing casts
                    // throw.
                    string k = (long)folderRow["ROOM_ID"] + ":" + (long)folderRow["FOLDER_ID"];
                    m_LocalDbFoldersIdsDictionary[k] = folderRow;
                }
            }
        }
        
        /// <summary>
        /// New files and folders are found first, because those passes add old paths to
        /// m_SkipOnDelete, which the deleted-file check below reads. Anything in the database but
        /// not on disk becomes a deletion candidate when GetRoom returns a room with a non-zero id.
        /// Otherwise it is reported as ignored with a DELETE error.
        /// </summary>
        private void FindFileSystemChanges(int roomId)
        {
            m_UploadFilesCandidates.Clear();
            m_UploadFoldersCandidates.Clear();
            m_DeletedFilesCandidates.Clear();
            m_DeletedFoldersCandidates.Clear();

			FindFileSystemNewFiles(roomId);
			FindFileSystemNewFolders(roomId);

            Logger.Log.Debug("Mapping deleted files/folder in WS: " + roomId);

            foreach (var kvp in m_LocalDbFilesDictionary)
            {
                // The database key is lowercase while the disk key keeps its case. The comparer
                // ignores case, so they still match.
                if (!m_FileSystemFilesDictionary.ContainsKey(kvp.Key))
                {
                    var room = UploadManager.Instance.GetRoom(kvp.Key);
                    if(room == null || room.Id == 0)
                    {
                        // Unlike folders, a missing file whose old path is in m_SkipOnDelete is
                        // not reported.
                        if(!m_SkipOnDelete.Contains(kvp.Key))
                        {
                            UploadManager.Instance.PathIgnored(kvp.Key, new ServerOperationError(kvp.Key, OperationType.DELETE, new FileNotInWSException(), null));
                        }
                    }
                    else
                        m_DeletedFilesCandidates.Add(kvp.Key);
                }
            }

            foreach (var dbFolder in m_LocalDbFoldersDictionary)
            {
                if (!m_FileSystemFoldersDictionary.Contains(dbFolder))
                {
                    var room = UploadManager.Instance.GetRoom(dbFolder);

                    if(room == null || room.Id == 0)
                    {
						UploadManager.Instance.PathIgnored(dbFolder, new ServerOperationError(dbFolder, OperationType.DELETE, new FileNotInWSException(), null));
                    }
                    else
                        m_DeletedFoldersCandidates.Add(dbFolder);
                }
            }
        }

        /// <summary>
        /// For each disk file, decides whether it is in step with the database, matches a server
        /// document, or must be uploaded. A missing sync session throws before any file is
        /// examined. Each file has its own try/catch, so a failure is logged and the remaining
        /// files still run.
        /// </summary>
        private void FindFileSystemNewFiles(int roomId)
        {
            Logger.Log.Debug("Looking for changed files in WS: " + roomId);

            var session = Sessions.Instance.GetSyncUserSession();
            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            string roomName = null;
            string roomRoot = null;
            List<IDocumentInfo> docInfos = null;


            foreach (var file in m_FileSystemFilesDictionary)
            {
                try
                {
                    var room = UploadManager.Instance.GetRoom(file.Key);
                    var id = SyncId.CreateFromFile(file.Key);
                    ValidationResult vr;
                    string oldPath;

                    // True means the file has a database record, and the comparison helpers have
                    // already queued or reported it as needed. Only files without one go on to the
                    // server.
                    if (CompareWithDB(roomId, session, file, room, id, out vr, out oldPath))
                    {
                        continue;
                    }

                    // init room stuff
                    if (roomName == null)
                    {
                        roomName = Utils.FileSysUtils.ExtractRoomName(file.Key, ContentModule.WCFServer.Instance.SyncRootPath);
                        roomRoot = Path.Combine(ContentModule.WCFServer.Instance.SyncRootPath, roomName);
                        docInfos = session.ListDocumentsInRoom(roomId, "");
                        room = session.GetRoomInfo(roomId);
                    }

                    // Example: room root C:\Sync\Alpha and file C:\Sync\Alpha\Docs\a.txt give
                    // "\Docs", then "/Docs". A file directly in the room gives an empty string,
                    // which AddLeadingSlash turns into "/".
                    var relativePath = Path.GetDirectoryName(file.Key).Substring(roomRoot.Length).Replace(Path.DirectorySeparatorChar, '/');

                    List<IDocumentInfo> matchingDocInfosByName = null;

                    // A SyncId that did not validate is matched by server guid; otherwise the file
                    // is matched by name and folder. With an extension, the server name takes the
                    // extension of the server filename. So name "Report" with filename
                    // "Report.docx" matches a local Report.docx.
                    if (vr != ValidationResult.OK)
                    {
                        matchingDocInfosByName = docInfos.Where((x) => string.Equals(x.guid, id.ServerId, StringComparison.InvariantCultureIgnoreCase)).ToList();
                    }
                    else if (!string.IsNullOrEmpty(Path.GetExtension(file.Key)))
                    {
                        matchingDocInfosByName = docInfos.Where((doc) => (string.Equals(Path.ChangeExtension(doc.name, Path.GetExtension(doc.filename)), Path.GetFileName(file.Key), StringComparison.OrdinalIgnoreCase)
                            && string.Equals(doc.folder, AddLeadingSlash(relativePath), StringComparison.OrdinalIgnoreCase))).ToList();
                    }
                    else
                    {
                        matchingDocInfosByName = docInfos.Where((doc) => (string.Equals(doc.name, Path.GetFileName(file.Key), StringComparison.OrdinalIgnoreCase))
                            && string.Equals(doc.folder, AddLeadingSlash(relativePath), StringComparison.OrdinalIgnoreCase)).ToList();
                    }

                    // No server document matched: the file is reported when there is no room or
                    // the room policy rejects it, and queued for upload otherwise.
                    if (matchingDocInfosByName == null || matchingDocInfosByName.Count == 0)
                    {
                        BaseException exc = null;
                        if (room == null || room.Id == 0)
                        {
                            UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.UPLOAD, new FileNotInWSException()));
                        }
                        else if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                        {
                            ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                            UploadManager.Instance.PathIgnored(file.Key, err);

                            Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);
                        }
                        else
                        {
                            m_UploadFilesCandidates.Add(file.Key);
                        }

                        continue;
                    }

                    // NEW_ID with a matching server document: a supported file is queued for
                    // upload and its old path is spared from deletion. The old path's row is then
                    // rewritten as Synced with the SyncId's server and version ids and this file's
                    // index and time.
                    if (vr == ValidationResult.NEW_ID)
                    {
                        if (room == null)
                        {
                            UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.UPLOAD, new FileNotInWSException()));
                        }
                        else
                        {
                            BaseException exc;
                            // replace it - add to deleted and added files 
                            if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                            {
                                ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                                UploadManager.Instance.PathIgnored(file.Key, err);
                                Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);
                            }
                            else
                            {
                                m_SkipOnDelete.Add(oldPath);
                                m_UploadFilesCandidates.Add(file.Key);
                                SaveVersionAndLicense(oldPath, roomId, id.ServerId, id.VersionID, id.DownloadType, session, file.Value.FileIndex, file.Value.LastUpdateTime, string.Empty, null);
                            }    
                        }

                        continue;
                    }


                    bool foundTimeMatchWithServer = false;
                    DownloadType dt = DownloadType.NoDownload;
                    DateTime docLastUpdatedTimeOnServerUtc = DateTime.MinValue;
                    IDocumentInfo docInfo = null;

                    // The SyncId is passed only on HASH_OR_TIME_MISMATCH. Then MatchWithServer
                    // takes the download type from it and accepts only its version id.
                    MatchWithServer(matchingDocInfosByName, vr == ValidationResult.HASH_OR_TIME_MISMATCH ? id : null, file, room, session, ref docInfo, ref dt, ref docLastUpdatedTimeOnServerUtc, ref foundTimeMatchWithServer);



                    // No time match: the file is recorded as LocalChanges against the last server
                    // document tried, using the server time from the first pass, and then queued
                    // for upload. The version id comes from the SyncId on a hash or time mismatch,
                    // and is a new GUID otherwise.
                    if (!foundTimeMatchWithServer)
                    {
                        if (room == null || room.Id == 0)
                        {
                            UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.UPLOAD, new FileNotInWSException()));
                            continue;
                        }

                        BaseException exc;
                        if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                        {
                            ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                            UploadManager.Instance.PathIgnored(file.Key, err);

                            Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);

                            continue;
                        }

                        using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            dal.SyncDocs.InsertOrUpdateDocument(file.Key, roomId, 
                                docInfo.guid, (int)SyncState.LocalChanges, docLastUpdatedTimeOnServerUtc, vr == ValidationResult.HASH_OR_TIME_MISMATCH? id.VersionID:Guid.NewGuid().ToString(), (int)dt, string.Empty, file.Value.FileIndex.ToString(), string.Empty, PermissionUtils.EncodePermissions(docInfo.permissionsJson));
                        }

                        m_UploadFilesCandidates.Add(file.Key);
                    }
                }
                catch(Exception ex)
                {
                    Logger.Log.ErrorException("Failed initial sync for file: " + file.Key, ex);
                }
            }
        }

        /// <summary>
        /// Returns true when the file has a database record, looked up by server id if the file
        /// carries a SyncId and by path otherwise. A file whose SyncId is not in the id map returns
        /// false and goes on to server matching, even if its path is in the database. vr stays OK
        /// when there is no SyncId.
        /// </summary>
        private bool CompareWithDB(int roomId, ApiSession session, KeyValuePair<string, FileKey> file, IVDR room, SyncId id, out ValidationResult vr, out string oldPath)
        {
            bool ret = false, compareTimeOK = false;
            vr = ValidationResult.OK;
            FileKey dbKey = null;
            oldPath = null;

            if (id != null)
            {
                vr = id.Validate(roomId, file.Value.FileIndex, Sessions.Instance.SyncServer, file.Key, out oldPath);

                if (m_LocalDbIdsDictionary.TryGetValue(id.ServerId, out dbKey))
                {
                    compareTimeOK = CompareIDWithDB(roomId, session, file, room, id, dbKey, vr, oldPath);
                    ret = true;
                }
            }
            else if (m_LocalDbFilesDictionary.TryGetValue(file.Key, out dbKey))
            {
                compareTimeOK = ComparePathWithDB(file, room, dbKey);
                ret = true;
            }

            // compareTimeOK is true only when the helper found no change. So only unchanged
            // protected files are queued for licenses, and only on a first-time run.
            if (compareTimeOK && m_FirstTime)
            {
                if (dbKey.DownloadType == DownloadType.Protected || dbKey.DownloadType == DownloadType.RMSProtected)
                {
                    LicenseSynchronizer.Instance.AddToLicenseQueue(dbKey.ServerId, dbKey.Permissions, dbKey.DownloadType==DownloadType.RMSProtected);
                }
            }

            // check if file was in error state
            // and is not added to upload list
            if (dbKey != null && dbKey.SyncState == SyncState.LocalChanges && !m_UploadFilesCandidates.Contains(file.Key))
            {
                // If the file is not locked for edit, its state is reset to Synced, and a database
                // failure there is only logged. If it is locked, the file is queued for upload
                // instead.
                if(!Utils.FileSysUtils.IsFileLockedForEdit(file.Key))
                {
                    try
                    {
                        using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            dal.SyncDocs.SetSyncStateById(dbKey.ServerId, (int)SyncState.Synced);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to update sync state in DB for: " + file.Key, ex);
                    }
                }
                else
                {
                    m_UploadFilesCandidates.Add(file.Key);
                }
            }

            return ret;
        }

        /// <summary>
        /// Makes two passes over the candidate documents. The first compares the local UTC write
        /// time with each document's modified date, or with the parsed lastUpdated string when that
        /// date is unset. The second makes one server call per document and searches its versions
        /// for one created or updated at that same instant. The first hit is saved as Synced; with
        /// no hit, the ref values are left from the last document tried.
        /// </summary>
        private void MatchWithServer(List<IDocumentInfo> docInfos, SyncId id, KeyValuePair<string, FileKey> file, IVDR room, ApiSession session, ref IDocumentInfo docInfo, ref DownloadType dt, ref DateTime docLastUpdatedTimeOnServerUtc, ref bool foundTimeMatchWithServer)
        {
            foreach (var doc in docInfos)
            {

                docInfo = doc;
                dt = id != null ? id.DownloadType : DownloadTypeExtensions.GetDownloadType(doc, room);
                // DateTime.Parse gives a local or unspecified time, and ToUniversalTime treats an
                // unspecified time as local.
                docLastUpdatedTimeOnServerUtc = ((docInfo.modifiedDate == default(DateTime)) ? DateTime.Parse(docInfo.lastUpdated) : docInfo.modifiedDate).ToUniversalTime();

                Logger.Log.Debug($"comparing local time stamp {m_FileSystemFilesDictionary[file.Key].LastUpdateTime} " + 
                                 $"with server time stamp {docLastUpdatedTimeOnServerUtc} for file {file.Key}");
               
                // DateTime.Equals compares ticks only, so the times must agree to the tick; Kind
                // is not checked.
                if (DateTime.Equals(m_FileSystemFilesDictionary[file.Key].LastUpdateTime, docLastUpdatedTimeOnServerUtc))
                {
                    SaveVersionAndLicense(file.Key, room.Id, docInfo.guid, docInfo.documentCurrentVersion.currentVersionUuid, dt, session, file.Value.FileIndex, file.Value.LastUpdateTime, docInfo.viewerUrl, PermissionUtils.EncodePermissions(docInfo.permissionsJson));
                    foundTimeMatchWithServer = true;
                    break;
                }
            }

            if (!foundTimeMatchWithServer)
            {
                //foreach doc find current version match by time
                foreach (var doc in docInfos)
                {
                    docInfo = doc;
                    dt = id != null ? id.DownloadType : DownloadTypeExtensions.GetDownloadType(docInfo, room);
                    var docVersions = session.GetDocumentVersions(docInfo.guid);
                    IDocumentVersion currVersion = null;

                    if (id != null)
                    {
                        // With a SyncId, only its own version id counts, and only if that
                        // version's creation or update time matches.
                        currVersion = docVersions.FirstOrDefault((x) => string.Equals(x.VersionUuid, id.VersionID, StringComparison.InvariantCultureIgnoreCase) && (DateTime.Equals(x.CreationDate.ToUniversalTime(), m_FileSystemFilesDictionary[file.Key].LastUpdateTime) || DateTime.Equals(x.UpdateDate.ToUniversalTime(), m_FileSystemFilesDictionary[file.Key].LastUpdateTime)));
                    }
                    else
                    {
                        currVersion = docVersions.FirstOrDefault((x) => DateTime.Equals(x.CreationDate.ToUniversalTime(), m_FileSystemFilesDictionary[file.Key].LastUpdateTime) || DateTime.Equals(x.UpdateDate.ToUniversalTime(), m_FileSystemFilesDictionary[file.Key].LastUpdateTime));
                    }

                    if (currVersion != null)
                    {
                        Logger.Log.Debug(string.Format("Found matching version {0} to for document {1}", currVersion.VersionUuid, file.Key));

                        SaveVersionAndLicense(file.Key, room.Id, docInfo.guid, currVersion.VersionUuid, dt, session, file.Value.FileIndex, file.Value.LastUpdateTime, docInfo.viewerUrl, PermissionUtils.EncodePermissions(docInfo.permissionsJson));
                        foundTimeMatchWithServer = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True when the disk write time equals the database time, and any difference returns
        /// false. With no room, or when the room policy rejects the file, it is reported only if
        /// the database has a hash and the hashes differ. A supported file in a real room is queued
        /// for upload.
        /// </summary>
        private bool ComparePathWithDB(KeyValuePair<string, FileKey> file, IVDR room, FileKey dbKey)
        {
            FileKey fileKey = m_FileSystemFilesDictionary[file.Key];
            
            if (fileKey.LastUpdateTime != dbKey.LastUpdateTime)
            {
                if (room == null || room.Id == 0)
                {
                    if (!string.IsNullOrEmpty(dbKey.MD5Hash) &&
                        !string.Equals(fileKey.MD5Hash, dbKey.MD5Hash, StringComparison.InvariantCultureIgnoreCase))
                    {
                        UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key,
                            OperationType.UPLOAD, new FileNotInWSException()));
                    }
                }
                else
                {
                    BaseException exc;
                    if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                    {
                        if (!string.IsNullOrEmpty(dbKey.MD5Hash) &&
                            !string.Equals(fileKey.MD5Hash, dbKey.MD5Hash, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                            UploadManager.Instance.PathIgnored(file.Key, err);

                            Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);
                        }
                    }
                    else
                    {
                        m_UploadFilesCandidates.Add(file.Key);
                    }
                }

                return false;
            }
            else
            {
                
                return true;
            }
        }

        /// <summary>
        /// Compares a file found by server id, driven by the validation result. NEW_ID returns
        /// false after either reporting the file or queuing it and sparing oldPath from deletion.
        /// Any other non-OK result, or a changed write time, returns false after reporting or
        /// queuing. Only OK with an equal write time returns true.
        /// </summary>
        private bool CompareIDWithDB(int roomId, ApiSession session, KeyValuePair<string, FileKey> file, IVDR room, SyncId id, FileKey dbKey, ValidationResult vr, string oldPath)
        {
            FileKey fileKey = file.Value;

            if (vr == ValidationResult.NEW_ID)
            {
                if (room == null || room.Id == 0)
                {
                    // Without a room, a copy in the same folder as oldPath is reported as COPY and
                    // the original is spared from deletion. A copy in another folder is reported
                    // as UPLOAD and the original can still be deleted.
                    if (string.Equals(ZlpPathHelper.GetDirectoryName(oldPath), ZlpPathHelper.GetDirectoryName(file.Key), StringComparison.InvariantCultureIgnoreCase))
                    {
                        UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.COPY, new FileNotInWSException()));
                        m_SkipOnDelete.Add(oldPath);
                    }
                    else
                    {
                        UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.UPLOAD, new FileNotInWSException()));
                    }
                }
                else
                {
                    BaseException exc;
                    if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                    {
                        ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                        UploadManager.Instance.PathIgnored(file.Key, err);

                        Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);
                    }
                    else
                    {
                        m_SkipOnDelete.Add(oldPath);
                        m_UploadFilesCandidates.Add(file.Key);
                    }
                }

                return false;
            }
            else if (vr != ValidationResult.OK || fileKey.LastUpdateTime != dbKey.LastUpdateTime)
            {
                if (room == null || room.Id == 0)
                {
                    // && binds tighter than ||, so the file is reported when its hash is known and
                    // differs, or whenever its path differs from oldPath.
                    if (!string.IsNullOrEmpty(dbKey.MD5Hash) &&
                        !string.Equals(fileKey.MD5Hash, dbKey.MD5Hash, StringComparison.InvariantCultureIgnoreCase) ||
                        !string.Equals(file.Key, oldPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        UploadManager.Instance.PathIgnored(file.Key, new ServerOperationError(file.Key, OperationType.UPLOAD, new FileNotInWSException()));
                    }
                }
                else
                {
                    BaseException exc;
                    if (!SyncUtils.Instance.IsFileSupported(room.WSSyncPolicy, file.Key, out exc))
                    {
                        if (!string.IsNullOrEmpty(dbKey.MD5Hash) &&
                            !string.Equals(fileKey.MD5Hash, dbKey.MD5Hash, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ServerOperationError err = new ServerOperationError(file.Key, OperationType.UPLOAD, exc);
                            UploadManager.Instance.PathIgnored(file.Key, err);

                            Logger.Log.Debug("Ignoring file {0} - doesn't match with org policies", file.Key);
                        }
                    }
                    else
                    {
                        m_UploadFilesCandidates.Add(file.Key);
                    }
                }

                return false;
            }
            else
            {
                
                return true;
            }
        }

        /// <summary>
        /// Upserts the document row as Synced with the given version, file-system id and time. It
        /// then queues Protected and RMSProtected documents for license sync, with the flag set for
        /// RMSProtected.
        /// </summary>
        private void SaveVersionAndLicense(
            string file, int roomId, string docId, string matchingVersionId,
            DownloadType dt, ApiSession session, ulong fsid, DateTime lastUpdate, string docurl, long? permissions)
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dal.SyncDocs.InsertOrUpdateDocument(file, roomId, docId, (int)SyncState.Synced, lastUpdate, matchingVersionId, (int)dt, string.Empty, fsid.ToString(), docurl, permissions, null);
            }

            if (dt == DownloadType.Protected || dt == DownloadType.RMSProtected)
            {
                LicenseSynchronizer.Instance.AddToLicenseQueue(docId, permissions, dt==DownloadType.RMSProtected);
            }
        }
        /// <summary>
        /// Example: "" becomes "/", and "/Docs" stays as it is, the form compared with the server
        /// folder.
        /// </summary>
        private string AddLeadingSlash(string path)
        {
            if (path.StartsWith("/"))
            {
                return path;
            }
            else
            {
                return "/" + path;
            }
        }
	    
        /// <summary>
        /// A folder with a SyncId found in the database id map is handled from the stored row and
        /// never reaches the server. A folder without a SyncId whose path is in the database is
        /// skipped. For the rest, the server folder tree is fetched once, flattened and searched.
        /// There is no per-folder try/catch, so any exception ends the room's pass and reaches
        /// HandleUploadError.
        /// </summary>
        private void FindFileSystemNewFolders(int roomId)
		{
			Logger.Log.Debug("Looking for changed folders in WS: " + roomId);

            var session = Sessions.Instance.GetSyncUserSession();
            if (session == null)
            {
                throw new NoSessionFoundException("Could not find session for sync");
            }

            List<IServerFolder> serverRootFolders = null;
            List<IServerFolder> flattrenedFolders = null;

            string roomName = null;
		    string roomRoot = null;

			foreach (var folder in m_FileSystemFoldersDictionary)
            {
				var room = UploadManager.Instance.GetRoom(folder);
				var id = SyncId.CreateFromFile(folder);
                IServerFolder syncWSFolder;

			    // roomRoot is taken from the first folder and reused for every later folder of
			    // this room.
			    if (roomName == null)
			    {
			        roomName = Utils.FileSysUtils.ExtractRoomName(folder, ContentModule.WCFServer.Instance.SyncRootPath);
			        roomRoot = ContentModule.WCFServer.Instance.SyncRootPath + Path.DirectorySeparatorChar + roomName;
			    }

                if (id != null)
                {
                    string k = id.RoomId + ":" + id.ServerId;
                    DataRow row = null;

                    if (m_LocalDbFoldersIdsDictionary.TryGetValue(k, out row))
                    {
                        string oldPath = null;
                        UInt64 wsFolderId = UInt64.Parse(row["LOCAL_ID"] as string);
                        int folderId = (int)(long)row["FOLDER_ID"];
                        string rowCapabilities = row["CAPABILITIES"] as string;

                        // NEW_ID against the stored LOCAL_ID: with a room, the folder is queued as
                        // new and its old path is spared from deletion. The old path's row is
                        // rewritten as Synced from the stored values. Any other result means the
                        // folder is already known, so nothing is queued.
                        if (id.Validate(roomId, wsFolderId, Sessions.Instance.SyncServer,
                                        folder, out oldPath) == ValidationResult.NEW_ID)
                        {
                            if(room == null || room.Id == 0)
                            {
                                UploadManager.Instance.PathIgnored(folder, new ServerOperationError(folder, OperationType.UPLOAD, new FileNotInWSException()));
                                continue;
                            }
                            else
                            {
                                m_SkipOnDelete.Add(oldPath);
                                m_UploadFoldersCandidates.Add(folder);
                                DateTime lastChange = (DateTime)row["LAST_UPDATE_TIME_UTC"];

                                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                                {
                                    dal.SyncDirs.InsertOrUpdateFolder(oldPath, roomId, folderId, (int)SyncState.Synced, lastChange, wsFolderId.ToString(), rowCapabilities);
                                }

                                continue;
                            }
                        }

                        continue;
                    }
                }
                else if (m_LocalDbFoldersDictionary.Contains(folder))
                    continue;

				if (serverRootFolders == null)
				{
					serverRootFolders = session.ListAvailableFoldersForVDR(roomId);
					flattrenedFolders = new List<IServerFolder>();
                    FlattenFolders(serverRootFolders, flattrenedFolders);
				}

				// Example: room root C:\Sync\Alpha and folder C:\Sync\Alpha\docs\sub give
				// "/docs/sub". The folder keys are lowercased, so the comparison below ignores
				// case.
				var relativePath = folder.Substring(roomRoot.Length).Replace(Path.DirectorySeparatorChar, '/');
				syncWSFolder = null;

				if (id == null)
				{
					syncWSFolder = flattrenedFolders.FirstOrDefault((doc) => (string.Equals(doc.Name, Path.GetFileName(folder), StringComparison.OrdinalIgnoreCase)
							&& string.Equals(doc.FullPath, relativePath, StringComparison.OrdinalIgnoreCase)));
				}
				else
				{
					// The id match requires the server folder id, the SyncId's room id and the
					// sync server host to agree.
					syncWSFolder = flattrenedFolders.FirstOrDefault((x) => x.Id.ToString() == id.ServerId && roomId == id.RoomId && string.Equals(id.ServerHost, Sessions.Instance.SyncServer, StringComparison.InvariantCultureIgnoreCase));
				}

                if (syncWSFolder == null)
				{
					if(room == null || room.Id == 0)
					{
						UploadManager.Instance.PathIgnored(folder, new ServerOperationError(folder, OperationType.UPLOAD, new FileNotInWSException()));
					}
					else
						m_UploadFoldersCandidates.Add(folder);
				}
				else
				{
                    // The folder's file-system id is what Validate checks and what is written with
                    // the folder row.
                    UInt64 fsid = Utils.FileSysUtils.GetFileSystemID(new DirectoryInfo(folder));

					if (id != null)
					{
                        string oldPath;
						if (id.Validate(roomId, fsid, Sessions.Instance.SyncServer, folder, out oldPath) == ValidationResult.NEW_ID)
						{
							if(room == null || room.Id == 0)
							{
								UploadManager.Instance.PathIgnored(folder, new ServerOperationError(folder, OperationType.UPLOAD, new FileNotInWSException()));
							}
							else
							{
								m_SkipOnDelete.Add(oldPath);
								m_UploadFoldersCandidates.Add(folder);
								using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
								{
									dal.SyncDirs.InsertOrUpdateFolder(oldPath, roomId,
									syncWSFolder.Id, (int)SyncState.Synced, syncWSFolder.UpdateDate.ToUniversalTime(), fsid.ToString(), RoomCapabilitiesEx.Merge(syncWSFolder.Capabilities));
								}
							}
						}
                        else
                        {
                            // A SyncId that validates keeps its path, so the row for the current
                            // path is upserted as Synced from the server folder.
                            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
						    {
                                dal.SyncDirs.InsertOrUpdateFolder(folder, roomId,
                                    syncWSFolder.Id, (int)SyncState.Synced, syncWSFolder.UpdateDate.ToUniversalTime(), fsid.ToString(), RoomCapabilitiesEx.Merge(syncWSFolder.Capabilities));

						    }
					    
                        }
    					
					}
				}
            }
        }

        /// <summary>
        /// Pre-order, depth-first: A with children B and C, where C has child D, gives A, B, C, D.
        /// A null or empty child list ends the descent.
        /// </summary>
        private static void FlattenFolders(List<IServerFolder> serverFolders, List<IServerFolder> flattenedFolders)
        {
            foreach (var folder in serverFolders)
            {
                flattenedFolders.Add(folder);

                if (folder.Children != null && folder.Children.Count != 0)
                {
                    FlattenFolders(folder.Children, flattenedFolders);
                }
            }
        }

        /// <summary>
        /// True when path is an error path or lies beneath one. The separator is appended before
        /// the prefix test, so an error at C:\x\a covers C:\x\a\f but not C:\x\ab. A null list
        /// means there are no errors.
        /// </summary>
        private bool IsParentInError(List<ISyncError> roomErrors, string path)
        {
            if (roomErrors == null)
            {
                return false;
            }

            var root = roomErrors.FirstOrDefault((x) => { return path.Equals(x.FullPath, StringComparison.InvariantCultureIgnoreCase) || path.StartsWith(x.FullPath + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase); });

            if (root != null)
            {
                Logger.Log.Debug("Will not delete {0} since error exist in path: {1}", path, root.InternalError);
            }

            return root != null;
        }

        /// <summary>
        /// Hands the candidate sets to the sync monitor in a fixed order: deleted folders, created
        /// folders, deleted files, then changed files. Deletions are dropped when their path is in
        /// m_SkipOnDelete or lies under an error path. Additions are always passed on, with the
        /// room name from ExtractRoomName as the second argument.
        /// </summary>
        private void StartUpload(List<ISyncError> roomErrors)
        {
            Logger.Log.Debug("Reporting all changes to sync monitor");

            foreach (var deletedFolder in m_DeletedFoldersCandidates)
            {
                if(!m_SkipOnDelete.Contains(deletedFolder) && !IsParentInError(roomErrors, deletedFolder))
                {
                    SyncMonitor.Instance.AddDeletedFolder(deletedFolder);
                }
            }

            foreach (var addedFolder in m_UploadFoldersCandidates)
            {
                string localRelPath = Utils.FileSysUtils.ExtractRoomName(addedFolder, ContentModule.WCFServer.Instance.SyncRootPath);
                SyncMonitor.Instance.AddCreatedFolder(addedFolder, localRelPath);
            }

            foreach (var deletedFile in m_DeletedFilesCandidates)
            {
                if(!m_SkipOnDelete.Contains(deletedFile) && !IsParentInError(roomErrors, deletedFile))
                {
                    SyncMonitor.Instance.AddDeleted(deletedFile);
                }
            }            

            foreach (var addedFile in m_UploadFilesCandidates)
            {
                string localRelPath = Utils.FileSysUtils.ExtractRoomName(addedFile, ContentModule.WCFServer.Instance.SyncRootPath);
                SyncMonitor.Instance.FileChanged(addedFile, localRelPath);
            }
        }
        #endregion private
    }
}
