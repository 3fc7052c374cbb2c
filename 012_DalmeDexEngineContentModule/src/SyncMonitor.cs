using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Threading;
using System.IO.IsolatedStorage;
using System.Diagnostics;
using SQLiteDal;
using DalmeDex.UI.Common;
using System.Timers;
using Amib.Threading;
using DalmeDex.Engine;
using GarriRex.Utils;
using DalmeDex.Engine.ManagedInterfaces;
using WELSAVO.Interfaces;
using GarriRex;
using DalmeDex.Engine.ServerInterop;
using System.Security.AccessControl;

namespace DalmeDex.Engine.ContentModule
{
    class SyncMonitor
    {
        private FileSystemWatcher m_FilesWatcher;
        private FileSystemWatcher m_FoldersWatcher;

        const int MAX_CONCURRENT_EVENT_THREADS = 4;

        /// <summary>
        /// Timer releasing pending changes once their safety intervals have elapsed
        /// </summary>
        private System.Timers.Timer m_Timer;

        /// <summary>
        /// Indicates whether the exchange message is currently open
        /// </summary>
        private bool m_IsExchangeMessageOpen;

        /// <summary>
        /// Indicates whether the root message is currently open
        /// </summary>
        private bool m_IsRootMessageOpen;

        /// <summary>
        /// Opened files that are added on create or update events.
        /// Removed in a timer once the opened safety interval has elapsed
        /// </summary>
        private Dictionary<ulong, FileData> m_Opened = new Dictionary<ulong, FileData>();

        /// <summary>
        /// Created folders that are added on create folder events events.
        /// Removed in a timer once the created opened safety interval has elapsed
        /// </summary>
        private Dictionary<ulong, FileData> m_CreatedFolders = new Dictionary<ulong, FileData>();

        /// <summary>
        /// Deleted files pending deletion that are added on delete events and renamed events.
        /// removed in a timer once the delete safety interval has elapsed
        /// </summary>
        private Dictionary<string, DateTime> m_Deleted = new Dictionary<string, DateTime>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Dedeleted folders that are added on rename or delete folder events.
        /// created folders will take precedence over deleted ones.
        /// </summary>
        private Dictionary<string, DateTime> m_DeletedFolders = new Dictionary<string, DateTime>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Renamed files that are added on renamed events that are removed in 
        /// safety interval
        /// </summary>
        private List<RenamedFile> m_Renamed = new List<RenamedFile>();

        /// <summary>
        /// Renamed files that are added on rename folder events that are removed in 
        /// safety interval
        /// </summary>
        private List<RenamedFile> m_RenamedFolders = new List<RenamedFile>();

        /// <summary>
        /// Deleted rooms that are added to the dictionary on delete room event
        /// Removed after safety interval or if room has been created again.
        /// </summary>
        private Dictionary<string, DateTime> m_DeletedRooms = new Dictionary<string, DateTime>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Root path of sync folders
        /// </summary>
        private static string m_SyncRootPath = WCFServer.Instance.GetSyncRootFolder();

        /// <summary>
        /// Queue of folders that are allowed to change on the local machine, 
        /// and will not be reverted on the server
        /// </summary>
        private IgnoreOnceQueue m_IgnoreOnceFolders = new IgnoreOnceQueue();

        /// <summary>
        /// Queue of files that are allowed to change on the local machine, 
        /// and will not be reverted on the server
        /// </summary>
        private IgnoreOnceQueue m_IgnoreOnceFiles = new IgnoreOnceQueue();

        /// <summary>
        /// Object protecting the deleted files collection
        /// </summary>
        private object m_DeletedLock = new object();

        /// <summary>
        /// Object protecting the opened files collection
        /// </summary>
        private object m_OpenedLock = new object();

        /// <summary>
        /// Object protecting the timer creation
        /// </summary>
        private object m_TimerLock = new object();

        /// <summary>
        /// Object protecting the Renamed vector
        /// </summary>
        private object m_RenamedLock = new object();

        /// <summary>
        /// Object protecting the deleted folders collection
        /// </summary>
        private object m_DeletedFoldersLock = new object();

        /// <summary>
        /// Object protecting the created folders collection
        /// </summary>
        private object m_CreatedFoldersLock = new object();

        /// <summary>
        /// Object protecting the renamed folders collection
        /// </summary>
        private object m_RenamedFoldersLock = new object();

        /// <summary>
        /// Object protecting the sync rooms dictionaries
        /// </summary>
        private object m_SyncRoomsLock = new object();

        /// <summary>
        /// Object protecting the exchange message flags
        /// </summary>
        private object m_ExchangeMessageLock = new object();

        /// <summary>
        /// the last time an exchange message was opened
        /// </summary>
        private DateTime m_LastExchangeMessageTime = DateTime.MinValue;

        /// <summary>
        /// Object protecting the root message flags
        /// </summary>
        private object m_RootMessageLock = new object();

        /// <summary>
        /// the last time an root message was opened
        /// </summary>
        private DateTime m_LastRootMessageTime = DateTime.MinValue;

        /// <summary>
        /// Sync rooms dictionary (name -> id)
        /// </summary>
        private Dictionary<string, int> m_SyncRooms = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Sync rooms dictionary (id -> name)
        /// </summary>
        private Dictionary<int, string> m_SyncRoomSByID = new Dictionary<int,string>();

        /// <summary>
        /// Singleton instance field
        /// </summary>
        private static SyncMonitor m_Instance;

        /// <summary>
        /// The date time of the last file delete
        /// </summary>
        private DateTime m_LastDeleteTime = DateTime.MinValue;
        private object m_LastDeleteTimeLock = new object();

        /// <summary>
        /// Lock to object protecting deleted rooms
        /// </summary>
        private object m_DeletedRoomsLock = new object();

        /// <summary>
        /// A thread pool used to handle filesystem events
        /// </summary>
        private SmartThreadPool m_EventsPool = new SmartThreadPool(1000, MAX_CONCURRENT_EVENT_THREADS);

        /// <summary>
        /// Singleton field lock
        /// </summary>
        private static object m_InstanceLock = new object();

        /// <summary>
        /// Gets the singleton instance of the monitor.
        /// </summary>
        public static SyncMonitor Instance
        {
            get
            {
                lock (m_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new SyncMonitor();
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Private CTor.
        /// </summary>
        private SyncMonitor()
        {
        }

        /// <summary>
        /// Indicates whether file watchers are enabled or not.
        /// </summary>
        public bool EnableRaisingEvents
        {
            get
            {
                // Reports true only when both watchers exist and both are raising events.
                if (m_FilesWatcher == null || m_FoldersWatcher == null)
                {
                    return false;
                }
                return m_FilesWatcher.EnableRaisingEvents && m_FoldersWatcher.EnableRaisingEvents;
            }

            set
            {
                if (m_FilesWatcher != null)
                {
                    m_FilesWatcher.EnableRaisingEvents = value;
                }
                if (m_FoldersWatcher != null)
                {
                    m_FoldersWatcher.EnableRaisingEvents = value;
                }
            }
        }

        /// <summary>
        /// Starts monitoring the sync root folder
        /// </summary>
        public void StartMonitoring(bool firstTime)
        {
            PopulateRooms();

            // The initial sync runs on its own below-normal thread. The watchers below start
            // without waiting for it, so live events and the initial sync can overlap.
            Thread t = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        DalmeDex.Engine.ServerInterop.Sessions.Instance.GetSyncUserSession().ListAvailableVDRs(null);

                        InitialSync sync = new InitialSync(firstTime);
                        sync.Sync();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to run initial sync", ex);
                    }
                }));

            t.Priority = ThreadPriority.BelowNormal;
            t.Start();

            // Watchers are built only when they are not already running. A repeated call just
            // re-arms the timer.
            if (m_FilesWatcher == null || m_FoldersWatcher == null || !EnableRaisingEvents)
            {
                Logger.Log.Info("Starting monitoring service");

                if (string.IsNullOrEmpty(m_SyncRootPath))
                {
                    m_SyncRootPath = WCFServer.Instance.GetSyncRootFolder();
                    if (string.IsNullOrEmpty(m_SyncRootPath))
                    {
                        Logger.Log.Error("Sync root path is empty or null!");
                        throw new Exception("Sync root path is empty or null!");
                    }
                }

                //if the root folder does not exist - create it!
                if (!Directory.Exists(m_SyncRootPath))
                {
                    // Goes through CreateUnmonitoredFolder so that the creation is registered as
                    // ignore-once.
                    CreateUnmonitoredFolder(m_SyncRootPath);
                }

                m_FilesWatcher = new FileSystemWatcher(m_SyncRootPath);

                m_FilesWatcher.IncludeSubdirectories = true;
                // The buffer is 64 KB (65536) in VDI installs and 2.5 MB (2621440 = 2.5 × 1048576)
                // otherwise. When the buffer overflows, the watcher raises Error and events are
                // lost.
                m_FilesWatcher.InternalBufferSize = LeanManagedUtils.RegUtils.IsInstalledInVDI() ? 65536 : 2621440; //2.5 MB
                m_FilesWatcher.Changed += new FileSystemEventHandler(FileChangedAsync);
                m_FilesWatcher.Created += new FileSystemEventHandler(FileChangedAsync);
                m_FilesWatcher.Deleted += new FileSystemEventHandler(FileDeletedAsync);
                m_FilesWatcher.Renamed += new RenamedEventHandler(FileRenamedAsync);
                m_FilesWatcher.Error += new ErrorEventHandler(m_Watcher_Error);
                // The file watcher listens only for name and last-write changes, and the folder
                // watcher only for directory names. Directory events that reach the file handlers
                // are filtered out by IsDirectory.
                m_FilesWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;

                m_FoldersWatcher = new FileSystemWatcher(m_SyncRootPath);

                m_FoldersWatcher.IncludeSubdirectories = true;
                m_FoldersWatcher.InternalBufferSize = LeanManagedUtils.RegUtils.IsInstalledInVDI() ? 65536 : 2621440; //2.5 MB
                m_FoldersWatcher.Created += new FileSystemEventHandler(FolderCreatedAsync);
                m_FoldersWatcher.Deleted += new FileSystemEventHandler(FolderDeletedAsync);
                m_FoldersWatcher.Renamed += new RenamedEventHandler(FolderRenamedAsync);
                m_FoldersWatcher.Error += new ErrorEventHandler(m_Watcher_Error);
                m_FoldersWatcher.NotifyFilter = NotifyFilters.DirectoryName;

                EnableRaisingEvents = true;
                Logger.Log.Info("Monitoring service started");
            }

            SetTimer();
        }

        /// <summary>
        /// Fills the rooms in the watch list
        /// </summary>
        public void PopulateRooms()
        {
            lock (m_SyncRoomsLock)
            {
               
                DataRowCollection rowCollection;
                using (SQLiteDal.DAL dal = new SQLiteDal.DAL(DalmeDex.Engine.ServerInterop.Sessions.Instance.DatabasePath))
                {
                    rowCollection = dal.Rooms.GetAllWorkspaces().Rows;
                }

                foreach (DataRow row in rowCollection)
                {
                    // ROOM_ID is stored as a 64-bit integer and must be unboxed as long before
                    // narrowing to int.
                    m_SyncRooms[(string)row["ROOM_NAME"]] = (int)(long)row["ROOM_ID"];
                    m_SyncRoomSByID[Convert.ToInt32((long)row["ROOM_ID"])] = row["ROOM_NAME"] as string;
                }
            }
        }

        /// <summary>
        /// Adds a room to the sync list. 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="id"></param>
        public void AddRoom(string name, int id)
        {
            lock (m_SyncRoomsLock)
            {
                m_SyncRooms[name] = id;
                m_SyncRoomSByID[id] = name;
            }
        }

        /// <summary>
        /// Removes a room from sync list
        /// </summary>
        /// <param name="name"></param>
        public void RemoveRoom(string name)
        {
            lock (m_SyncRoomsLock)
            {
                // The name must be present: the dictionary indexer throws KeyNotFoundException for
                // an unknown name. The id map is cleared first, using the id looked up by name.
                m_SyncRoomSByID.Remove(m_SyncRooms[name]);
                m_SyncRooms.Remove(name);
            }

        }

        /// <summary>
        /// Renames a room in the sync list
        /// </summary>
        /// <param name="oldName">The name before renaming</param>
        /// <param name="newName">The name after renaming</param>
        /// <param name="roomId">The room id</param>
        internal void RenameRoom(string oldName, string newName, int roomId)
        {
            lock (m_SyncRoomsLock)
            {
                // Both maps are updated under one lock, so readers never see the id and name out
                // of step.
                m_SyncRooms.Remove(oldName);
                m_SyncRooms[newName] = roomId;
                m_SyncRoomSByID[roomId] = newName;
            }
        }


        /// <summary>
        /// Indicates whether a room is synced or not
        /// </summary>
        /// <param name="room">Room to test</param>
        /// <returns>True if room is synced</returns>
        public bool IsRoomSynced(string room)
        {
            lock (m_SyncRoomsLock)
            {
                return m_SyncRooms.ContainsKey(room);
            }
        }

        public IVDR GetRoomByID(int roomID)
        {
            string roomName;
            lock (m_SyncRoomsLock)
            {
                m_SyncRoomSByID.TryGetValue(roomID, out roomName);
            }

            // Returns null for an unknown id.
            return roomName != null ? new VDR(roomName, roomID) : null;
        }

        public IVDR GetRoomByName(string roomName)
        {
            int roomId;
            bool found;
            lock (m_SyncRoomsLock)
            {
                found = m_SyncRooms.TryGetValue(roomName, out roomId);
            }

            return found ? new VDR(roomName, roomId) : null;
        }

        /// <summary>
        /// Stops monitoring the sync root folder
        /// </summary>
        public void StopMonitoring()
        {
            m_SyncRooms.Clear();
            m_SyncRoomSByID.Clear();

            EnableRaisingEvents = false;
            if (m_FilesWatcher != null)
            {
                Logger.Log.Info("Stopping monitoring service");

                m_FilesWatcher.Changed -= new FileSystemEventHandler(m_Watcher_FileChanged);
                m_FilesWatcher.Created -= new FileSystemEventHandler(m_Watcher_FileChanged);
                m_FilesWatcher.Deleted -= new FileSystemEventHandler(m_Watcher_FileDeleted);
                m_FilesWatcher.Renamed -= new RenamedEventHandler(m_Watcher_FileRenamed);
                m_FilesWatcher.Error -= new ErrorEventHandler(m_Watcher_Error);
                m_FilesWatcher = null;
                Logger.Log.Info("File monitoring service stopped");
            }

            if (m_FoldersWatcher != null)
            {
                Logger.Log.Info("Stopping monitoring service");

                m_FoldersWatcher.Created -= new FileSystemEventHandler(m_Watcher_FolderCreated);
                m_FoldersWatcher.Deleted -= new FileSystemEventHandler(m_Watcher_FolderDeleted);
                m_FoldersWatcher.Renamed -= new RenamedEventHandler(m_Watcher_FolderRenamed);
                m_FoldersWatcher.Error -= new ErrorEventHandler(m_Watcher_Error);
                m_FoldersWatcher = null;
                Logger.Log.Info("Folder monitoring service stopped");
            }
        }

        /// <summary>
        /// Handles folders creation by adding them to the created folders queue
        /// </summary>
        /// <param name="path">Path of the created folders</param>
        /// <param name="roomName">The folder's room</param>
        public void AddCreatedFolder(string path, string roomName)
        {
            var di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                Logger.Log.Warn("Couldn't find file " + path);
                return;
            }

            var fsid = FileSysUtils.GetFileSystemID(di);
            SyncId id = SyncId.CreateFromFile(path);
            string newPath = null;
            IVDR room = GetRoomByName(roomName);
            // Validation runs only when the folder carries an id and its room is known with a
            // non-zero id. Otherwise the folder is handled as a mismatch and gets a fresh id.
            ValidationResult result = id != null && room != null && room.Id != 0 ? id.Validate(room.Id, fsid, Sessions.Instance.SyncServer, path, out newPath) : ValidationResult.Mismatch;

            if (result == ValidationResult.Mismatch)
            {
                id = new SyncId(null, null, 0, Sessions.Instance.SyncServer, fsid, ItemType.Folder, path, DownloadType.Original);
            }
            else if (result == ValidationResult.Dirty)
            {
                id.Save();
                lock (m_DeletedFoldersLock)
                {
                    UploadManager.Instance.FolderOperationCanceled(newPath);
                    m_DeletedFolders.Remove(newPath);
                }

                lock (m_RenamedFoldersLock)
                {
                    UploadManager.Instance.FolderOperationStarted(newPath, OperationType.Rename);
                    m_RenamedFolders.Add(new RenamedFile(newPath, path, DateTime.Now, id));
                }

                return;
            }
            
            lock (m_CreatedFoldersLock)
            {
                // Keyed by file system id, so a repeated create event replaces the entry and
                // restarts its interval.
                m_CreatedFolders[fsid] = new FileData(path, DateTime.Now, id);

            }
        }

        /// <summary>
        /// Handles file changed by adding them to the opened files queue
        /// </summary>
        /// <param name="filePath">Path of the updated folders</param>
        public void FileChanged(string filePath, string roomName)
        {
            try
            {
                FileInfo fi = new FileInfo(filePath);
                if (!fi.Exists)
                {
                    Logger.Log.Warn("Couldn't find file " + filePath);
                    return;
                }

                SyncId id = SyncId.CreateFromFile(filePath);
                var fsid = FileSysUtils.GetFileSystemID(fi);
                string newPath = null;
                var room = GetRoomByName(roomName);
                // room.Id is read without a null check, so roomName must name a synced room.
                // Callers check IsRoomSynced first.
                ValidationResult result = id != null ? id.Validate(room.Id, fsid, Sessions.Instance.SyncServer, filePath, out newPath) : ValidationResult.Mismatch;

                if (result == ValidationResult.Clean)
                {
                    // Private data cannot be written to a file that is locked for editing.
                    // IsSavePending defers the write to ChangedTimerFunc.
                    if(!FileSysUtils.IsFileLockedForEdit(filePath))
                    {
                        FileSysUtils.SetFilePrivateData(filePath, m_IgnoreOnceFiles, fi.LastWriteTimeUtc, id);
                    }
                    else
                    {
                        id.IsSavePending = true;
                    }
                }
                else if (result == ValidationResult.Mismatch)
                {
                    id = new SyncId(null, null, 0, Sessions.Instance.SyncServer, fsid, ItemType.File, filePath, DownloadType.Original);
                }
                else if (result == ValidationResult.Dirty)
                {
                    FileSysUtils.SetFilePrivateData(filePath, m_IgnoreOnceFiles, fi.LastWriteTimeUtc, id);
                    lock (m_DeletedLock)
                    {
                        m_Deleted.Remove(newPath);
                    }

                    lock (m_RenamedLock)
                    {
                        m_Renamed.Add(new RenamedFile(newPath, filePath, DateTime.Now, id));
                    }

                    UploadManager.Instance.FileCreatedOrUpdated(newPath);
                    return;
                }


                UploadManager.Instance.FileCreatedOrUpdated(filePath);

                lock (m_OpenedLock)
                {
                    // Keyed by file system id, so a burst of writes leaves one entry, timed by the
                    // latest event. The upload waits ChangedSafetyIntervalMS after the last write.
                    m_Opened[fsid] = new FileData(filePath, DateTime.Now, id);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("An exception was caught in FileChanged: ", ex);
                // Rethrown so that callers (the event handler or ScanFolder in the timer) log it
                // in their own context.
                throw;           
            }
        }

        /// <summary>
        /// Handles File deletes event
        /// </summary>
        /// <param name="path">The file's path</param>
        public void AddDeleted(string path)
        {
            lock (m_DeletedLock)
            {
                // A repeated delete of the same path resets its time. Keys compare
                // case-insensitively.
                m_Deleted[path] = DateTime.Now;
            }
        }

        /// <summary>
        /// Handles folder deletes event
        /// </summary>
        /// <param name="path">The folder's path</param>
        public void AddDeletedFolder(string path)
        {
            lock (m_DeletedFoldersLock)
            {
                m_DeletedFolders[path] = DateTime.Now;
            }
        }

        /// <summary>
        /// Handles folder deletes event
        /// </summary>
        /// <param name="path">The folder's path</param>
        public void AddDeletedRoom(string path)
        {
            lock (m_DeletedRoomsLock)
            {
                m_DeletedRooms[path] = DateTime.Now;
            }
        }

        /// <summary>
        /// Determines whether a folder should be ignored
        /// </summary>
        /// <param name="path">Path of folder</param>
        /// <param name="opType">The operation that should be ignored</param>
        /// <returns>True iff folder should be ignored</returns>
        public bool IgnoreFolder(string path, OperationType opType, bool printLogs = true)
        {
            var ignore = false;
            switch (opType)
            {
                case OperationType.Create:
                    ignore = m_IgnoreOnceFolders.CheckCreatedPath(path);
                    break;

                case OperationType.Delete:
                    ignore = m_IgnoreOnceFolders.CheckDeletedPath(path);
                    break;

                case OperationType.Rename:
                    ignore = m_IgnoreOnceFolders.CheckRenamedPath(path);
                    break;
            }

            if (ignore)
            {
                if (printLogs)
                {
                    Logger.Log.Debug("Ignoring folder " + path);
                }
                return true;
            }

            if (Directory.Exists(path))
            {
                try
                {
                    // A hidden folder is skipped. If its attributes cannot be read, it is logged
                    // and treated as not hidden.
                    if ((File.GetAttributes(path) & FileAttributes.Hidden) != 0)
                    {
                        if (printLogs)
                        {
                            Logger.Log.Debug("Ignoring hidden folder " + path);
                        }
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.WarnException("Could not find directory " + path, ex);
                }

            }
            return false;
        }

        /// <summary>
        /// Gets the queue of allowed folder changes
        /// </summary>
        public IgnoreOnceQueue IgnoreOnceFolders
        {
            get
            {
                return m_IgnoreOnceFolders;
            }
        }

        /// <summary>
        /// Determines whether a file should be ignored
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <param name="opType">The operation associated with the file</param>
        /// <returns>True iff the file should be ignored</returns>
        public bool IgnoreFile(string filePath, OperationType opType, bool printLogs = true)
        {
            return IgnoreFile(new ZetaLongPaths.ZlpFileInfo(filePath), opType, printLogs);
        }

        /// <summary>
        /// Determines whether a file should be ignored
        /// </summary>
        /// <param name="fi">file. must not be null</param>
        /// <param name="opType">The operation associated with the file</param>
        /// <returns>True iff the file should be ignored</returns>
        public bool IgnoreFile(ZetaLongPaths.ZlpFileInfo fi, OperationType opType, bool printLogs = true)
        {
            var path = fi.FullName;
            string currFolder = Path.GetDirectoryName(path);

            // A file in an ignored or hidden folder is ignored whatever its own name is.
            if (IgnoreFolder(currFolder, OperationType.ItemChange))
            {
                return true;
            }

            // An existing empty file is always skipped. It is picked up once a later write gives
            // it content.
            if (fi.Exists && fi.Length == 0)
            {
                Logger.Log.Debug("ignoring empty file: " + path);
                return true;
            }

            var ignore = false;
            switch (opType)
            {
                case OperationType.Create:
                    ignore = m_IgnoreOnceFiles.CheckCreatedPath(path);
                    break;

                case OperationType.Delete:
                    ignore = m_IgnoreOnceFiles.CheckDeletedPath(path);
                    break;

                case OperationType.Rename:
                    ignore = m_IgnoreOnceFiles.CheckRenamedPath(path);
                    break;
            }

            if (ignore)
            {
                if (printLogs)
                {
                    Logger.Log.Debug("Ignoring file " + path);
                }
                return true;
            }

            var ext = Path.GetExtension(path).ToLower();
            var name = Path.GetFileName(path).ToLower();
            // These are substring tests, so extensions that merely contain "tmp", "url", "partial"
            // or "tbd" are skipped too, as is any name starting with "~".
            if (ext.Contains("partial") || ext.Contains("tmp") || ext.Contains("url") || name.StartsWith("~") || ext.Contains("tbd"))
            {
                if (printLogs)
                {
                    Logger.Log.Debug("Ignoring file because of its extension. " + path);
                }
                return true;
            }

            if (name.Equals("desktop.ini", StringComparison.InvariantCultureIgnoreCase) ||
                name.Equals("thumbs.db", StringComparison.InvariantCultureIgnoreCase))
            {
                if (printLogs)
                {
                    Logger.Log.Debug("Ignoring file because of its name. " + path);
                }
                return true;
            }

            //Temporary workaround - adding AD to hidden handling (SBQ not supporting it)
            try
            {
                // If the attributes cannot be read, the error is swallowed and the file is not
                // treated as hidden.
                if (fi.Exists && (fi.Attributes & ZetaLongPaths.Native.FileAttributes.Hidden) != 0)
                {
                    if (printLogs)
                    {
                        Logger.Log.Debug("Ignoring hidden file " + path);
                    }
                    return true;
                }
            }
            catch { }
            
            return false;
        }

        /// <summary>
        /// Gets the queue of allowed file changes
        /// </summary>
        public IgnoreOnceQueue IgnoreOnceFiles
        {
            get
            {
                return m_IgnoreOnceFiles;
            }
        }

        /// <summary>
        /// Creates a monitored folder with the provided path
        /// </summary>
        /// <param name="fullPath">The full physical path of the folder</param>
        public void CreateUnmonitoredFolder(string fullPath)
        {
            if (System.IO.Directory.Exists(fullPath))
                return;

            string parentPath = System.IO.Path.GetDirectoryName(fullPath);
            if (!System.IO.Directory.Exists(parentPath))
                CreateUnmonitoredFolder(parentPath);

            // The ignore-once entry is added before the directory exists, so the watcher's create
            // event is skipped. Parents are created first through recursion.
            IgnoreOnceFolders.AddCreationIgnore(fullPath);
            Directory.CreateDirectory(fullPath);
        }

        /// <summary>
        /// Gets an array containing all syncronized room names
        /// </summary>
        /// <returns></returns>
        public List<string> GetSyncedRoomNames()
        {
            lock (m_SyncRoomsLock)
            {
                return m_SyncRooms.Keys.ToList();
            }
        }

        /// <summary>
        /// Gets\Sets the date and time of the last delete event from file system
        /// (including files, folders and rooms)
        /// </summary>
        private DateTime LastDeleteTime
        {
            get
            {
                lock (m_LastDeleteTimeLock)
                {
                    return m_LastDeleteTime;
                }
            }

            set
            {
                lock (m_LastDeleteTimeLock)
                {
                    m_LastDeleteTime = value;
                }
            }
        }

        #region Events handling

        /// <summary>
        /// Queues a folder rename event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">RenamedEventArgs describing the event</param>
        private void FolderRenamedAsync(object sender, RenamedEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {                
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling folder rename event, old path: {0}, new path: {1}", args.OldFullPath, args.FullPath);
                m_Watcher_FolderRenamed(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling folder rename event, took {0} ms", processTime);
                               
                return null;
            }));
        }

        /// <summary>
        /// Queues a folder deleted event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void FolderDeletedAsync(object sender, FileSystemEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling folder delete event, path: {0}", args.FullPath);
                m_Watcher_FolderDeleted(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling folder delete event, took {0} ms", processTime);

                return null;
            }));
        }

        /// <summary>
        /// Queues a folder created event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void FolderCreatedAsync(object sender, FileSystemEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling folder create event, path: {0}", args.FullPath);
                m_Watcher_FolderCreated(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling folder create event, took {0} ms", processTime);
                             
                return null;
            }));
        }

        /// <summary>
        /// Queues a file rename event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">RenamedEventArgs describing the event</param>
        private void FileRenamedAsync(object sender, RenamedEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling file rename event, old path: {0}, new path: {1}", args.OldFullPath, args.FullPath);
                m_Watcher_FileRenamed(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling file rename event, took {0} ms", processTime);
              
                return null;
            }));
        }

        /// <summary>
        /// Queues a folder deleted event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void FileDeletedAsync(object sender, FileSystemEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling file delete event, path: {0}", args.FullPath);
                m_Watcher_FileDeleted(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling file delete event, took {0} ms", processTime);
                
                return null;
            }));
        }

        /// <summary>
        /// Queues file changed event for processing
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void FileChangedAsync(object sender, FileSystemEventArgs e)
        {
            // Handle event asynchronously
            var args = e;
            m_EventsPool.QueueWorkItem(new WorkItemCallback(x =>
            {
                DateTime start = DateTime.Now;
                Logger.Log.Debug("Start handling file {1} event, path: {0}", args.FullPath, args.ChangeType);
                m_Watcher_FileChanged(sender, args);
                int processTime = (int)(DateTime.Now - start).TotalMilliseconds;
                Logger.Log.Debug("Finished handling file {1} event, took {0} ms", processTime, args.ChangeType);
                
                return null;
            }));
        }

        #endregion
        #region Watcher Event Handlers

        /// <summary>
        ///Function which releases the fileDeleted event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemfilesEventArgs describing the event</param>
        private void m_Watcher_FileDeleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                var roomName = FileSysUtils.ExtractRoomName(e.FullPath, WCFServer.Instance.SyncRootPath);
                // The ignore state is taken before RemoveFromIgnorePath and before the room
                // checks, so an ignore-once entry for this delete is consumed even when the event
                // is then dropped.
                var ignore = IgnoreFile(e.FullPath, OperationType.Delete);
                UploadManager.Instance.RemoveFromIgnorePath(e.FullPath);

                if (roomName == null)
                {
                    if (!ignore)
                    {
                        ShowRootMessageIfRequired(e.ChangeType);
                        Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                    }
                    return;
                }

                if (!IsRoomSynced(roomName))
                {
                    Logger.Log.Debug("Ignoring room deletion since room is not synced: " + e.FullPath);
                    return;
                }

                if (ignore)
                {
                    return;
                }

                //check if the deleted file is a part of an exchange folder:
                if (IsInExchangePath(e.FullPath))
                {
                    ShowExchangeMessageIfRequired();
                    Logger.Log.Debug("Ignoring file {0} event since it is in Exchange folder: {1}", e.ChangeType, e.FullPath);
                    return;
                }

                // Only real file deletes inside synced rooms push back the delete quiet period.
                LastDeleteTime = DateTime.Now;
                Logger.Log.Debug("File {0} was {1}", e.FullPath, e.ChangeType);
                AddDeleted(e.FullPath);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to process file deleted event for " + e.FullPath, ex);
            }
        }

        /// <summary>
        ///Function which releases the fileDeleted event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemfilesEventArgs describing the event</param>
        private void m_Watcher_FolderDeleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                var isRoom = FileSysUtils.IsRoom(e.FullPath, WCFServer.Instance.SyncRootPath);
                // A room path gets a trailing separator so that ExtractRoomName treats the folder
                // itself as the room, not as an item in the root.
                var roomName = FileSysUtils.ExtractRoomName(isRoom ? e.FullPath + Path.DirectorySeparatorChar : e.FullPath, WCFServer.Instance.SyncRootPath);
                var ignore = IgnoreFile(e.FullPath, OperationType.Delete);
                UploadManager.Instance.RemoveFromIgnorePath(e.FullPath);

                if (!isRoom && roomName == null)
                {
                    if (!ignore)
                    {
                        ShowRootMessageIfRequired(e.ChangeType);
                        Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                    }
                    return;
                }

                if (isRoom && !IsRoomSynced(roomName))
                {
                    Logger.Log.Debug("Ignoring room deletion since room is not synced: " + e.FullPath);
                    return;
                }

                DirectoryDeleted(e);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to process file deleted event for " + e.FullPath, ex);
            }
        }

        /// <summary>
        /// Function which releases the FileChanged event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void m_Watcher_FileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                //Ignore directories events
                if (FileSysUtils.IsDirectory(e.FullPath))
                {
                    return;
                }

                var ignore = IgnoreFile(e.FullPath, OperationType.Create);
                var roomName = FileSysUtils.ExtractRoomName(e.FullPath, WCFServer.Instance.SyncRootPath);

                if (roomName == null)
                {
                    if (!ignore && System.IO.File.Exists(e.FullPath))
                    {
                        UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new FileNotInWSException(), null));
                        ShowRootMessageIfRequired(e.ChangeType);
                        Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                    }
                    return;
                }

                if (!IsRoomSynced(roomName))
                {
                    Logger.Log.Debug("Ignoring file because room is not synced: " + e.FullPath);
                    return;
                }

                //Checking for Nexus desktop.ini files
                if (e.ChangeType == WatcherChangeTypes.Created)
                {
                    //ignore case since we have seen cases where the file is named "Desktop.ini"
                    string parentPath = Path.GetDirectoryName(e.FullPath);
                    // A desktop.ini created two or more levels below the sync root (inside a
                    // workspace subfolder) is handed to TentativeRemoveDesktopIni instead of being
                    // synced. At the root or workspace level it falls through to the normal
                    // checks.
                    if (parentPath != m_SyncRootPath && Path.GetDirectoryName(parentPath) != m_SyncRootPath && string.Equals(Path.GetFileName(e.FullPath), "desktop.ini", StringComparison.InvariantCultureIgnoreCase))
                    {
                        FileSysUtils.TentativeRemoveDesktopIni(e.FullPath);
                        return;
                    }
                }

                //check in case it is an office temp file
                var fname = Path.GetFileName(e.FullPath);
                // An office temp file is never uploaded itself. It only marks that its companion
                // files may have changed.
                if (fname.StartsWith(Settings.Default.OfficeFileTempPrefix) && !IsInExchangePath(e.FullPath))
                {
                    // The pattern is "*" plus the name without the prefix. For example, if the
                    // prefix were "P", "Preport.docx" would match every file ending in
                    // "report.docx" in the folder, and each is re-queued as changed.
                    foreach (string f in Directory.GetFiles(Path.GetDirectoryName(e.FullPath), "*" + fname.Substring(Settings.Default.OfficeFileTempPrefix.Length)))
                    {
                        // Skips the temp file itself and any match that IgnoreFile rejects.
                        if (Path.GetFileName(f) == fname || IgnoreFile(f, OperationType.Create))
                            continue;

                        FileChanged(f, roomName);
                    }

                    return;
                }

                if (ignore)
                {
                    return;
                }

                if (IsInExchangePath(e.FullPath))
                {
                    UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new ChangeInExchangeFolderException(), null));
                    ShowExchangeMessageIfRequired();
                    Logger.Log.Debug("Ignoring file {0} event since it is in Exchange folder: {1}", e.ChangeType, e.FullPath);
                    return;
                }

                

                Logger.Log.Debug("File {0} was {1}", e.FullPath, e.ChangeType);
                FileChanged(e.FullPath, roomName);

            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to process file changed event for " + e.FullPath, ex);
            }
        }

   

        /// <summary>
        /// Function which releases the FileChanged event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemEventArgs describing the event</param>
        private void m_Watcher_FolderCreated(object sender, FileSystemEventArgs e)
        {
            try
            {
                var ignore = IgnoreFile(e.FullPath, OperationType.Create);
                var roomName = FileSysUtils.ExtractRoomName(e.FullPath, WCFServer.Instance.SyncRootPath);

                // A new workspace folder directly under the root skips the root and synced-room
                // checks, since it is not yet in the sync list.
                if (!FileSysUtils.IsRoom(e.FullPath, WCFServer.Instance.SyncRootPath))
                {
                    if (roomName == null)
                    {
                        if (!ignore)
                        {
                            UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new FileNotInWSException(), null));
                            ShowRootMessageIfRequired(e.ChangeType);
                            Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                        }
                        return;
                    }

                    if (!IsRoomSynced(roomName))
                    {
                        Logger.Log.Debug("Ignoring file because room is not synced: " + e.FullPath);
                        return;
                    }
                }

                DirectoryCreated(e, roomName);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to process file changed event for " + e.FullPath, ex);
            }
        }
        
        /// <summary>
        /// Function which releases the FileRename event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemRenameEvenrArgs describing the event</param>
        private void m_Watcher_FileRenamed(object sender, RenamedEventArgs e)
        {
            try
            {
                var roomName = FileSysUtils.ExtractRoomName(e.FullPath, WCFServer.Instance.SyncRootPath);
                var ignore = IgnoreFile(e.FullPath, OperationType.Rename);

                if (roomName == null)
                {
                    if (!ignore)
                    {
                        UploadManager.Instance.RemoveFromIgnorePath(e.OldFullPath);
                        UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new FileNotInWSException(), null));
                        ShowRootMessageIfRequired(e.ChangeType);
                        Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                    }

                    return;
                }

                if (!IsRoomSynced(roomName))
                {
                    Logger.Log.Debug("Ignoring file rename because its room is not synced: " + e.OldFullPath + " => " + e.Name);
                    return;
                }
                               
                if (ignore)
                {
                    return;
                }

                if (IsInExchangePath(e.FullPath))
                {
                    UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Rename, new ChangeInExchangeFolderException(), null));
                    ShowExchangeMessageIfRequired();
                    Logger.Log.Debug("Ignoring file rename event since it is in Exchange folder: {0} => {1}", e.OldFullPath, e.FullPath);
                    return;
                }
                
                // A rename from an ignored name (such as a temp file being renamed over the real
                // one) becomes a change of the target, not a rename.
                if (IgnoreFile(e.OldFullPath, OperationType.Rename) || IsExcelTempFileRename(e))
                {
                    FileChanged(e.FullPath, roomName);
                    return;
                }

                FileRenamed(e, roomName);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(String.Format("Failed to process file rename event from {0} to {1}", e.OldFullPath, e.FullPath), ex);
            }
        }

        /// <summary>
        /// Checks if a rename event is O12 temp file rename
        /// </summary>
        /// <param name="args">The event args</param>
        /// <returns>True if and only if it is an O12 rename</returns>
        private bool IsExcelTempFileRename(RenamedEventArgs args)
        {
            // Matches an old name of exactly 8 characters with no extension that becomes an .xls*
            // file, for example "A1B2C3D4" renamed to "book.xlsx". Any pending operation on the
            // old path is cancelled.
            if(ZetaLongPaths.ZlpPathHelper.GetFileName(args.OldFullPath).Length == 8 &&
                string.IsNullOrEmpty(ZetaLongPaths.ZlpPathHelper.GetExtension(args.OldFullPath)) &&
                ZetaLongPaths.ZlpPathHelper.GetExtension(args.FullPath).StartsWith(".xls", StringComparison.InvariantCultureIgnoreCase))
            {
                UploadManager.Instance.FileOperationCanceled(args.OldFullPath);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Function which releases the FolderRename event 
        /// </summary>
        /// <param name="sender">FileSystemWatcher raising the event</param>
        /// <param name="e">FileSystemRenameEvenrArgs describing the event</param>
        private void m_Watcher_FolderRenamed(object sender, RenamedEventArgs e)
        {
            try
            {
                var roomName = FileSysUtils.ExtractRoomName(e.FullPath, WCFServer.Instance.SyncRootPath);
                var ignore = IgnoreFile(e.FullPath, OperationType.Rename);
                var room = FileSysUtils.IsRoom(e.FullPath, WCFServer.Instance.SyncRootPath);
                if (!room && roomName == null)
                {
                    if (!ignore)
                    {
                        UploadManager.Instance.RemoveFromIgnorePath(e.OldFullPath);
                        UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new FileNotInWSException(), null));
                        ShowRootMessageIfRequired(e.ChangeType);
                        Logger.Log.Debug("Ignoring file {0} event since it is in root folder: {1}", e.ChangeType, e.FullPath);
                    }

                    return;
                }

                // Workspace folders themselves skip the synced check, so renaming a room that is
                // not yet known still reaches DirectoryRename.
                if (!room && !IsRoomSynced(roomName))
                {
                    Logger.Log.Debug("Ignoring file rename because its room is not synced: " + e.OldFullPath + " => " + e.Name);
                    return;
                }

                DirectoryRename(e, roomName);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException(String.Format("Failed to process file rename event from {0} to {1}", e.OldFullPath, e.FullPath), ex);
            }
        }

        /// <summary>
        /// A timer function that releases pending changes that exceed the safety interval
        /// </summary>
        /// <param name="sender">The timer</param>
        /// <param name="e">The event args</param>
        private void m_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                
                // Created folders are released before the folder renames on purpose.
                // CheckFolderRename takes a matching entry out of m_RenamedFolders, so a folder
                // that was created and then renamed within the interval is uploaded once, at its
                // new path. If the renames ran first, the server would get a rename of a folder it
                // never received.
                CreatedFoldersTimerFunc();
                DeleteRoomTimerFunc();

                RenameFolderTimerFunc();
                RenameTimerFunc();
                ChangedTimerFunc();
                
                // Deletes run last in each tick, after renames and changes. By then a rename or an
                // edit that brought a path back has already been seen, and DeleteTimerFunc drops
                // any file that exists again.
                DeleteTimerFunc();
                DeleteFoldersTimerFunc();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Caught exception in one of the timer funcs", ex);
            }
            // This call sits outside the try. The timer is one-shot, so a tick that throws still
            // re-arms it, and processing goes on.
            SetTimer();
        }

        /// <summary>
        /// An error handler for the file system watcher
        /// </summary>
        /// <param name="sender">The watcher that raised the exception</param>
        /// <param name="e">The event args contains the exception</param>
        private void m_Watcher_Error(object sender, ErrorEventArgs e)
        {
            Logger.Log.ErrorException("Error in SyncMonitor", e.GetException());
            // After a watcher error, events may be missing, so a full initial sync is forced in
            // order to reconcile.
            WCFServer.Instance.ForceInitialSync = true;
        }

        /// <summary>
        /// Pops an exchange message iff enough time has passed and the message is not open
        /// </summary>
        private void ShowExchangeMessageIfRequired()
        {
            lock (m_ExchangeMessageLock)
            {
                // Throttled. For example, with PermissionsMessagePopIntervalInMinutes = 10, a
                // message shown at 12:00 blocks the next one until after 12:10, and never while
                // one is open.
                if ((DateTime.Now - m_LastExchangeMessageTime).TotalMinutes > 
                    Settings.Default.PermissionsMessagePopIntervalInMinutes
                                     && !m_IsExchangeMessageOpen)
                {
                    m_LastExchangeMessageTime = DateTime.Now;
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                            m_IsExchangeMessageOpen = true;

                            WDMessageBox.Show(Properties.Resources.ExchangeChangeMessage,
                                Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
                            
                            m_IsExchangeMessageOpen = false;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.ErrorException("Failed to pop up message box", ex);
                        }
                    }));
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Pops a message iff required.
        /// Message for file changes directly under a synced VDR
        /// Message blocked for ACLs permissions and shortcuts creation
        /// </summary>
        /// <param name="path"></param>
        /// <param name="opType"></param>
        private void ShowRootMessageIfRequired(WatcherChangeTypes changeType)
        {
            // When time tampering has been detected, no message is shown.
            if (TimeTamperingUtils.Instance.TimeTamperingDetected)
            {
                //The whole UI process should be terminated so this function is probably here not relevant
                Logger.Log.Error("Exiting function ShowRootMessageIfRequired due to Time Tampering");
                return;
            }

            lock (m_RootMessageLock)
            {
                if ((DateTime.Now - m_LastRootMessageTime).TotalMinutes > 
                    Settings.Default.PermissionsMessagePopIntervalInMinutes
                                     && !m_IsRootMessageOpen)
                {
                    string messageText = null;
                    switch (changeType)
                    {
                        case WatcherChangeTypes.Created:
                        case WatcherChangeTypes.Changed:
                        case WatcherChangeTypes.Renamed:
                            messageText = Properties.Resources.FileInRootChangedText;
                            break;
                    }

                    // The time is updated even when there is no text (for example on delete), so
                    // such an event also restarts the throttle.
                    m_LastRootMessageTime = DateTime.Now;
                    if (!string.IsNullOrEmpty(messageText))
                    {
                        var thread = new Thread(new ThreadStart(() =>
                        {
                            try
                            {
                                m_IsRootMessageOpen = true;

                                WDMessageBox.Show(messageText, Properties.Resources.SyncProductName,  WDMBButton.OK, WDMBIcon.Warning);

                                m_IsRootMessageOpen = false;
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.ErrorException("Failed to pop up message box", ex);
                            }
                        }));
                        thread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether a path is in the Exchange Root Folder
        /// </summary>
        /// <param name="fullPath">Full file path</param>
        /// <returns>True iff path is in the Exchange Root Folder</returns>
        private bool IsInExchangePath(string fullPath)
        {
            var inboxPath = Path.Combine(m_SyncRootPath, Properties.Resources.SDSInboxText);
            var sentPath = Path.Combine(m_SyncRootPath, Properties.Resources.SDSSentText);

            //If the path is the dafult inbox or boxsent path, return false as it is exchange future file
            //The of the future file are here on order to scan the inbox/sent path and prompt a message
            if(string.Equals(fullPath, inboxPath, StringComparison.OrdinalIgnoreCase) || string.Equals(fullPath, sentPath, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return fullPath.ToLower().StartsWith(Path.Combine(m_SyncRootPath, Properties.Resources.SDSInboxText).ToLower()) ||
                   fullPath.ToLower().StartsWith(Path.Combine(m_SyncRootPath, Properties.Resources.SDSSentText).ToLower());
        }

        /// <summary>
        /// A timer function that upload file renaming after the safety interval,
        /// if the original file has not been created.
        /// </summary>
        private void RenameTimerFunc()
        {
            lock (m_RenamedLock)
            {
                // Works on a copy sorted by event time, so older renames reach the server first
                // and items can be removed from m_Renamed during the loop.
                List<RenamedFile> cpy = m_Renamed.ToList();
                cpy.Sort(delegate(RenamedFile a, RenamedFile b)
                {
                    return a.dateTime.CompareTo(b.dateTime);
                });

                foreach (var item in cpy)
                {
                    // For example, with RenamedSafetyIntervalMS = 2000, an entry queued 1500 ms
                    // ago stays for a later tick.
                    if ((DateTime.Now - item.dateTime).TotalMilliseconds > Settings.Default.RenamedSafetyIntervalMS)
                    {
                        var oldPath = item.oldPath;
                        // If a file exists again at the old name, the event is not a rename, so no
                        // rename is sent. The entry is still removed below.
                        if (!System.IO.File.Exists(oldPath))
                        {
                            Logger.Log.Debug("Renaming file {0} => {1}", oldPath, item.newPath);

                            UploadManager.Instance.FileRenamed(item.ID, oldPath, item.newPath);
                        }
                        else
                        {
                            Logger.Log.Debug("Ignoring renamed file {0} since the original name exists", oldPath);

                            //check if we need to create a message
                            var syncId = SyncId.CreateFromFile(item.oldPath);
                            if (syncId != null)
                            {
                                string newPath;
                                var valUID = syncId.Validate(syncId.RoomId, syncId.FileSystemId, syncId.ServerHost, syncId.LocalPath, out newPath);

                                //if valUid==1 then this event was created by a move action
                                var newDir = UploadManager.Instance.GetRoom(item.newPath);
                                // Moved means the file's stored id points to a different place. If
                                // the target is not inside a known workspace, the move is reported
                                // as ignored.
                                if (valUID == ValidationResult.Moved)
                                {
                                    if (newDir == null || newDir.Id == 0)
                                    {
                                        UploadManager.Instance.PathIgnored(item.newPath, new ServerOperationError(item.newPath, OperationType.Rename, new FileNotInWSException(), null));
                                    }
                                }
                               
                            }                            
                        }
                        
                        m_Renamed.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// A timer function that upload folder renaming after the safety interval,
        /// if the original folder has not been created.
        /// </summary>
        private void RenameFolderTimerFunc()
        {
            lock (m_RenamedFoldersLock)
            {
                List<RenamedFile> cpy = m_RenamedFolders.ToList();
                cpy.Sort(delegate(RenamedFile a, RenamedFile b)
                {
                    return a.dateTime.CompareTo(b.dateTime);
                });

                foreach (var item in cpy)
                {
                    if ((DateTime.Now - item.dateTime).TotalMilliseconds > Settings.Default.RenamedSafetyIntervalMS)
                    {
                        var oldPath = item.oldPath;
                        if (!System.IO.Directory.Exists(oldPath))
                        {
                            // A folder directly under the sync root is a workspace (room), so its
                            // rename goes through the room API, not FolderRenamed.
                            if (System.IO.Path.GetDirectoryName(oldPath) == m_SyncRootPath)
                            {
                                Logger.Log.Debug("Renaming room {0} => {1}", System.IO.Path.GetFileName(oldPath), System.IO.Path.GetFileName(item.newPath));
                                var oldName = System.IO.Path.GetFileName(oldPath);
                                var newName = System.IO.Path.GetFileName(item.newPath);
                                var result = UploadManager.Instance.RoomRenamed(item.ID.FileSystemId, oldName, newName);
                                if (result.Equals(RoomCreateAndRenameResult.Success))
                                {
                                    RenameRoom(oldName, newName, item.ID.RoomId);
                                    // A separator is added to both paths so that renaming "A" does
                                    // not rewrite queued entries under a sibling such as "AB".
                                    UpdateFolderPaths(oldPath + System.IO.Path.DirectorySeparatorChar, item.newPath + System.IO.Path.DirectorySeparatorChar, item.dateTime);
                                }

                                //Removing the rename folder from queue only if it was done successfully or concurrency issue.
                                if (result.Equals(RoomCreateAndRenameResult.Error))
                                {
                                    continue;
                                }

                                m_RenamedFolders.Remove(item);

                                continue;
                            }
                            else
                            {
                                Logger.Log.Debug("Renaming folder {0} => {1}", oldPath, item.newPath);

                                UploadManager.Instance.FolderRenamed(item.ID, oldPath, item.newPath);
                                UpdateFolderPaths(oldPath + System.IO.Path.DirectorySeparatorChar,
                                    item.newPath + System.IO.Path.DirectorySeparatorChar, item.dateTime);
                            }
                        }
                        else
                        {
                            Logger.Log.Debug("Ignoring rename of folder {0} since the original path exists", oldPath);
                            UploadManager.Instance.FolderOperationStarted(oldPath, OperationType.Rename);
                        }

                        m_RenamedFolders.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Updates all the folders and files moved in a folder rename
        /// </summary>
        /// <param name="oldPath">The old path</param>
        /// <param name="newPath">The new path</param>
        /// <param name="renameTime">The renaming time</param>
        private void UpdateFolderPaths(string oldPath, string newPath, DateTime renameTime)
        {
            UpdateCreatePaths(m_OpenedLock, m_Opened, oldPath, newPath, renameTime);
            UpdateDeletePaths(m_DeletedLock, m_Deleted, oldPath, newPath, renameTime);
            UpdateDeletePaths(m_DeletedFoldersLock, m_DeletedFolders, oldPath, newPath, renameTime);
        }

        /// <summary>
        /// Updates all the files and folders changed in a folder rename (created items)
        /// </summary>
        /// <param name="lockObject">The lock</param>
        /// <param name="queue">The queue</param>
        /// <param name="oldPath">The old path</param>
        /// <param name="newPath">The new path</param>
        /// <param name="renameTime">The rename time</param>
        private void UpdateCreatePaths(object lockObject, Dictionary<ulong, FileData> queue, string oldPath, string newPath, DateTime renameTime)
        {
            lock (lockObject)
            {
                foreach (KeyValuePair<ulong, FileData> kvp in queue.ToList())
                {
                    // Only entries queued before the rename are rewritten, since they still carry
                    // the old path; only the leading old path is replaced.
                    if (renameTime > kvp.Value.Time && kvp.Value.Path.StartsWith(oldPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        kvp.Value.Path = newPath + kvp.Value.Path.Substring(oldPath.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Updates all the files and folders changed in a folder rename (deleted items)
        /// </summary>
        /// <param name="lockObject">The lock</param>
        /// <param name="queue">The queue</param>
        /// <param name="oldPath">The old path</param>
        /// <param name="newPath">The new path</param>
        /// <param name="renameTime">The rename time</param>
        private void UpdateDeletePaths(object lockObject, Dictionary<string, DateTime> queue, string oldPath, string newPath, DateTime renameTime)
        {
            lock (lockObject)
            {
                foreach (KeyValuePair<string, DateTime> kvp in queue.ToList())
                {
                    // Delete queues are keyed by path, so the entry is removed and re-added under
                    // the rewritten key with its original time.
                    if (renameTime > kvp.Value && kvp.Key.StartsWith(oldPath))
                    {
                        var newDeletedPath = newPath + kvp.Key.Substring(oldPath.Length);
                        queue.Remove(kvp.Key);
                        queue[newDeletedPath] = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Releases pending change requests that exceed the safety interval and uploads them to the server
        /// </summary>
        private void ChangedTimerFunc()
        {
            try
            {
                lock (m_OpenedLock)
                {
                    foreach (KeyValuePair<ulong, FileData> kvp in m_Opened.ToList())
                    {
                        //Check if the file is locked
                        if (FileSysUtils.IsFileLockedForEdit(kvp.Value.Path))
                        {
                            Logger.Log.Debug("Skipping file: {0}, index: {1} since it is locked", kvp.Value.Path, kvp.Key);
                            continue;
                        }

                        if ((DateTime.Now - kvp.Value.Time).TotalMilliseconds > Settings.Default.ChangedSafetyIntervalMS)
                        {
                            FileInfo fi = new FileInfo(kvp.Value.Path);
                            if (!fi.Exists)
                            {
                                m_Opened.Remove(kvp.Key);
                                UploadManager.Instance.FileOperationCanceled(kvp.Value.Path);
                                Logger.Log.Debug("Ignoring change in file: {0}, index: {1} since file doesn't exist on file system", kvp.Value.Path, kvp.Key);
                                continue;
                            }

                            // Zero-length files are never uploaded from here. This matches
                            // IgnoreFile, which skips empty files.
                            if (fi.Length <= 0)
                            {
                                m_Opened.Remove(kvp.Key);
                                UploadManager.Instance.FileOperationCanceled(kvp.Value.Path);
                                Logger.Log.Warn("Ignoring change in file: {0}, index: {1} since file length is 0", kvp.Value.Path, kvp.Key);
                                continue;
                            }
                            
                            var roomName = FileSysUtils.ExtractRoomName(kvp.Value.Path, WCFServer.Instance.SyncRootPath);

                            if (roomName == null || !IsRoomSynced(roomName))
                            {
                                var goneText = string.Format(Properties.Resources.WorkspceGoneText, roomName, Path.GetFileName(kvp.Value.Path));
                                new Thread(new ThreadStart(() =>
                                {
                                    try
                                    {
                                        WDMessageBox.Show(goneText,
                                            Properties.Resources.SyncProductName,
                                            WDMBButton.Default, WDMBIcon.Error);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log.ErrorException("Failed to pop up message box", ex);
                                    }
                                })).Start();

                                m_Opened.Remove(kvp.Key);
                                Logger.Log.Debug("Ignoring file because room is not synced: " + kvp.Key);
                                continue;
                            }
                            
                            // The file system id is read again at close time, since the file may
                            // have changed identity after it was queued.
                            kvp.Value.ID.FileSystemId = FileSysUtils.GetFileSystemID(fi);

                            // Private data could not be written when the change was seen because
                            // the file was locked (see FileChanged). It is written now that the
                            // file is unlocked.
                            if (kvp.Value.ID.IsSavePending)
                            {
                                FileSysUtils.SetFilePrivateData(fi.FullName, m_IgnoreOnceFiles, fi.LastWriteTimeUtc, kvp.Value.ID);
                            }
                            UploadManager.Instance.FileClosed(kvp.Value.ID, kvp.Value.Path);
                            Logger.Log.Debug("File: {0}, index: {1} closed", kvp.Value.Path, kvp.Key);
                            m_Opened.Remove(kvp.Key);
                        }
                        else
                        {
                            Logger.Log.Debug("Skipping file: {0}, index: {1}  since the {2} ms interval has not yet elapsed ", kvp.Value.Path, kvp.Key, Settings.Default.ChangedSafetyIntervalMS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Exception occurred in ChangedTimerFunc: ", ex);
                throw;
            }
        
        }

        /// <summary>
        /// Releases pending create folder requests that exceed the safety interval and 
        /// </summary>
        private void CreatedFoldersTimerFunc()
        {
            lock (m_CreatedFoldersLock)
            {
                foreach (KeyValuePair<ulong, FileData> kvp in m_CreatedFolders.ToList())
                {
                    var path = kvp.Value.Path;
                    // Entries keyed by file system id collapse repeated creates of the same folder
                    // into one, with the latest time.
                    if ((DateTime.Now - kvp.Value.Time).TotalMilliseconds >= Settings.Default.FoderCreatedSafetyIntervalMS)
                    {
                        // A missing folder may have been renamed after it was created. If a
                        // matching queued folder rename exists, the creation moves to the new path
                        // and the rename is consumed.
                        if (!Directory.Exists(path))
                        {
                            string newPath = CheckFolderRename(path, kvp.Value.ID.FileSystemId);
                            if (newPath == null)
                            {
                                Logger.Log.Debug("Ignoring creation of folder {0} since it is missing in the file system", path);
                                m_CreatedFolders.Remove(kvp.Key);
                                continue;
                            }

                            kvp.Value.Path = path = newPath;
                        }

                        // A folder directly under the sync root is a new workspace. Its entry
                        // stays queued on Error, so creation is retried.
                        if (Path.GetDirectoryName(path) == m_SyncRootPath)
                        {
                            Logger.Log.Debug("Creating room " + System.IO.Path.GetFileName(path));
                            var res=UploadManager.Instance.RoomCreated(System.IO.Path.GetFileName(path));

                            //Removing room from created list only when creation was success or Concurrency issue.
                            if (!res.Equals(RoomCreateAndRenameResult.Error))
                                m_CreatedFolders.Remove(kvp.Key);
                        }
                        else
                        {
                            // The entry is removed before ScanFolder. ScanFolder re-enters this
                            // lock (Monitor is reentrant) through AddCreatedFolder, and the second
                            // removal below clears a re-added entry with the same id.
                            m_CreatedFolders.Remove(kvp.Key);
                            ScanFolder(path);
                            Logger.Log.Debug("Creating folder on server: " + path);
                            UploadManager.Instance.FolderCreated(kvp.Value.ID, path);
                            if (m_CreatedFolders.ContainsKey(kvp.Key))
                            {
                                m_CreatedFolders.Remove(kvp.Key);
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Finds a folder that has been renamed and adds the new name to the created folders array
        /// </summary>
        /// <param name="path">The new name of the folder</param>
        /// <param name="fullPath">The full physical path of the new folder</param>
        /// <returns>Returns the new folder physical path</returns>
        private string CheckFolderRename(string fullPath, ulong fsid)
        {
            lock (m_RenamedFoldersLock)
            {
                foreach (var item in m_RenamedFolders.ToList())
                {
                    if (item.oldPath == fullPath && item.ID.FileSystemId == fsid)
                    {
                        var newPath = item.newPath;
                        
                        UploadManager.Instance.FolderOperationCanceled(item.oldPath);
                        m_RenamedFolders.Remove(item);
                        return newPath;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Scans a folder for files that have not been uploaded yet and adds them to the updated items list
        /// </summary>
        /// <param name="path">The path of the folder to scan</param>
        private void ScanFolder(string path)
        {
            var roomName = FileSysUtils.ExtractRoomName(path, WCFServer.Instance.SyncRootPath);
            DirectoryInfo di = new DirectoryInfo(path);
            // Runs on the timer thread. Every child found is queued with a fresh time, so it is
            // released on later ticks, after its parent.
            var items = di.GetFileSystemInfos();
            var filesAndFolders = new List<FileSystemInfo>();

            foreach(var item in items)
            {
                // Directories are always kept. A file is kept only when IgnoreFile does not skip
                // it. Of the skipped files, desktop.ini is additionally handed to
                // TentativeRemoveDesktopIni.
                if((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory || !IgnoreFile(item.FullName, OperationType.ItemChange))
                {
                    filesAndFolders.Add(item);
                }
                else if(string.Equals(Path.GetFileName(item.FullName), "desktop.ini", StringComparison.InvariantCultureIgnoreCase))
                {
                    FileSysUtils.TentativeRemoveDesktopIni(item.FullName);
                }
            }

            foreach (FileSystemInfo fi in filesAndFolders)
            {
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // Children are scanned before the subfolder itself is queued, so nested
                    // content is queued recursively at any depth.
                    ScanFolder(fi.FullName);
                    AddCreatedFolder(fi.FullName, roomName);
                }
                else
                {
                    FileChanged(fi.FullName, roomName);
                }
            }
        }

        /// <summary>
        /// A timer function that releases pending delete requests 
        /// that exceed the safety interval and uploads them to the server
        /// </summary>
        private void DeleteTimerFunc()
        {
            // Pending deletes wait until no delete has been recorded for LastDeleteIntervalMS. A
            // steady stream of deletes keeps postponing all of them, however old each entry is.
            if ((DateTime.Now - LastDeleteTime).TotalMilliseconds < Settings.Default.LastDeleteIntervalMS)
            {
                //check only when activity is stable (after MDM operations, for example)
                return;
            }

            lock (m_DeletedLock)
            {
                foreach (KeyValuePair<string, DateTime> kvp in m_Deleted.ToList())
                {
                    // A path that exists again is treated as replaced (for example, an editor's
                    // delete-and-recreate save). The delete is dropped instead of sent, and this
                    // check comes before the age test.
                    if (File.Exists(kvp.Key))
                    {
                        Logger.Log.Debug("Ignoring file deletion since file exists: " + kvp.Key);
                        m_Deleted.Remove(kvp.Key);
                    }
                    else if ((DateTime.Now - kvp.Value).TotalMilliseconds > Settings.Default.DeleteSafetyIntervalMS)
                    {
                        Logger.Log.Debug("Deleting file " + kvp.Key);
                        UploadManager.Instance.FileDeleted(kvp.Key);

                        m_Deleted.Remove(kvp.Key);
                    }
                }
            }
        }
        
        /// <summary>
        /// A timer function that releases pending delete requests 
        /// that exceed the safety interval and uploads them to the server
        /// </summary>
        private void DeleteFoldersTimerFunc()
        {
            // Uses the same quiet-period gate as file deletes, driven by the shared
            // LastDeleteTime.
            if ((DateTime.Now - LastDeleteTime).TotalMilliseconds < Settings.Default.LastDeleteIntervalMS)
            {
                //check only when activity is stable (after MDM operations, for example)
                return;
            }

            lock (m_DeletedFoldersLock)
            {
                foreach (KeyValuePair<string, DateTime> kvp in m_DeletedFolders.ToList())
                {
                    if ((DateTime.Now - kvp.Value).TotalMilliseconds > Settings.Default.DeleteSafetyIntervalMS)
                    {
                        // The entry is removed before the upload call, so a failing FolderDeleted
                        // is not retried from this queue.
                        m_DeletedFolders.Remove(kvp.Key);                        
                        UploadManager.Instance.FolderDeleted(kvp.Key);
                        Logger.Log.Debug("Folder Deleted: " +kvp.Key);
                    }

                }
            }
        }

        /// <summary>
        /// Releases pending delete rooms that have exceeded the safety interval 
        /// </summary>
        private void DeleteRoomTimerFunc()
        {
            lock (m_DeletedRoomsLock)
            {
                var copy = m_DeletedRooms.ToList();
                var roomsToHide = new List<IVDR>();
                var roomsToHideFullPaths = new List<string>();

                foreach (KeyValuePair<string, DateTime> kvp in copy)
                {
                    // A deleted room is acted on only once its folder is really gone. While the
                    // folder exists, the entry stays queued.
                    if (!Directory.Exists(kvp.Key))
                    {
                        var room = Path.GetFileName(kvp.Key);
                        Logger.Log.Debug("Hiding room " + room);

                        int id;
                        // Known rooms are collected and hidden in one HideRooms call. Unknown
                        // names just have their queued work dropped.
                        if (m_SyncRooms.TryGetValue(room, out id))
                        {
                            roomsToHide.Add(new VDR(room, id));
                            roomsToHideFullPaths.Add(kvp.Key);
                        }
                        else
                        {
                            DeleteQueuedEntriesForRoom(room);
                            m_DeletedRooms.Remove(kvp.Key); //assumming hiding succeeds 
                        }
                    }
                }

                // HideRooms is not called with an empty list.
                if (roomsToHide.Count > 0) //make sure the list is not equal to 0
                {
                    UploadManager.Instance.HideRooms(roomsToHide);
                }

                foreach(var room in roomsToHideFullPaths)
                {
                    DeleteQueuedEntriesForRoom(room);
                    m_DeletedRooms.Remove(room); //assumming hiding succeeds
                }
            }
        }

        /// <summary>
        /// Deletes all entries that affect a room
        /// </summary>
        /// <param name="fullPath">Full path to room</param>
        private void DeleteQueuedEntriesForRoom(string fullPath)
        {
            lock (m_DeletedLock)
            {
                foreach (var kvp in m_Deleted.ToList())
                {
                    // A separator is appended so that work under room "A" is dropped without
                    // touching room "AB".
                    if (kvp.Key.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("File {0} will not be deleted on the server since its room is hidden", kvp.Key);
                        m_Deleted.Remove(kvp.Key);
                    }
                }
            }
            lock (m_DeletedFoldersLock)
            {
                foreach (var kvp in m_DeletedFolders.ToList())
                {
                    if (kvp.Key.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("Folder {0} will not be deleted on the server since its room is hidden", kvp.Key);
                        m_DeletedFolders.Remove(kvp.Key);
                    }
                }
            }
            lock (m_OpenedLock)
            {
                foreach (var kvp in m_Opened.ToList())
                {
                    if (kvp.Value.Path.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("File {0} will not be updated on the server since its room is hidden", kvp.Key);
                        m_Opened.Remove(kvp.Key);
                    }
                }
            }
            lock (m_CreatedFoldersLock)
            {
                foreach (var kvp in m_CreatedFolders.ToList())
                {
                    if (kvp.Value.Path.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("Folder {0} will not be created on the server since its room is hidden", kvp.Key);
                        m_CreatedFolders.Remove(kvp.Key);
                    }
                }
            }
            lock (m_RenamedLock)
            {
                // Walks backwards so that RemoveAt does not shift indices that have not been
                // visited yet.
                for (int i = m_Renamed.Count - 1; i >= 0; --i)
                {
                     if (m_Renamed[i].newPath.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("File {0} will not be renamed on the server since its room is hidden", m_Renamed[i].oldPath);
                        m_Renamed.RemoveAt(i);
                    }
                }
            }
            lock (m_RenamedFoldersLock)
            {
                foreach (var item in m_RenamedFolders.ToList())
                {
                    if (item.oldPath.StartsWith(fullPath + System.IO.Path.DirectorySeparatorChar))
                    {
                        Logger.Log.Debug("Folder {0} will not be renamed on the server since its room is hidden", item.oldPath);
                        // The pending operation is cancelled in UploadManager as well, since
                        // DirectoryRename marked it as started.
                        UploadManager.Instance.FolderOperationCanceled(item.oldPath);
                        m_RenamedFolders.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a timer if one doesn't exist yet and starts it if it hasn't already been started
        /// </summary>
        private void SetTimer()
        {
            lock (m_TimerLock)
            {
                if (m_Timer == null)
                {
                    m_Timer = new System.Timers.Timer(Settings.Default.WatcherTimerIntervalMS);
                    // With AutoReset off, ticks never overlap. The next tick is armed only at the
                    // end of m_Timer_Elapsed, so the real period is the interval plus the time the
                    // tick takes.
                    m_Timer.AutoReset = false;
                    m_Timer.Elapsed += m_Timer_Elapsed;
                }
                if (!m_Timer.Enabled)
                {
                    m_Timer.Start();
                }
            }
        }

        /// <summary>
        /// Handles rename events
        /// </summary>
        /// <param name="e">The event args</param>
        /// <param name="roomName">The room of the file that was renamed</param>
        private void FileRenamed(RenamedEventArgs e, string roomName)
        {
            Logger.Log.Debug("File {0} was {1}", e.FullPath, e.ChangeType);

            SyncId id = SyncId.CreateFromFile(e.FullPath);
            // The id stored in the file already names this path, so the file came back to a place
            // it was known at. This is handled as a plain change and the pending operation on the
            // old path is cancelled.
            if (id != null && string.Equals(e.FullPath, id.LocalPath, StringComparison.InvariantCultureIgnoreCase)) //VNEX jump back handling AND Cut-off Paste handling
            {
                UploadManager.Instance.FileOperationCanceled(e.OldFullPath);
                m_Watcher_FileChanged(this, e);
                return;
            }
            var fi = new FileInfo(e.FullPath);

            if (!fi.Exists)
            {
                Logger.Log.Warn("Couldn't find file " + e.FullPath);


            }

            var fsid = FileSysUtils.GetFileSystemID(fi);
            string newPath = null;
            IVDR room = GetRoomByName(roomName);
            // room.Id is read without a null check. The caller has already checked that roomName
            // is a synced room.
            ValidationResult result = id != null ? id.Validate(room.Id, fsid, Sessions.Instance.SyncServer, e.FullPath, out newPath) : ValidationResult.Mismatch;

            if (result == ValidationResult.Clean)
            {
                FileSysUtils.SetFilePrivateData(e.FullPath, m_IgnoreOnceFiles, fi.LastWriteTimeUtc, id);
            }
            else if (result == ValidationResult.Mismatch)
            {
                id = new SyncId(null, null, 0, Sessions.Instance.SyncServer, fsid, ItemType.File, e.FullPath, DownloadType.Original);
            }

            // The old path is reported to UploadManager here, and the rename itself is released by
            // RenameTimerFunc after RenamedSafetyIntervalMS.
            UploadManager.Instance.FileCreatedOrUpdated(e.OldFullPath);
            lock (m_RenamedLock)
            {
                m_Renamed.Add(new RenamedFile(e.OldFullPath, e.FullPath, DateTime.Now, id));
            }
        }

        /// <summary>
        /// Handles folder rename events
        /// </summary>
        /// <param name="e">The event args</param>
        /// <param name="roomName">The room of the file that was renamed</param>
        private void DirectoryRename(RenamedEventArgs e, string roomName)
        {
            if (IgnoreFolder(e.FullPath, OperationType.Rename))
            {
                return;
            }

            if (IsInExchangePath(e.FullPath))
            {
                UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Rename, new ChangeInExchangeFolderException(), null));
                ShowExchangeMessageIfRequired();
                Logger.Log.Debug("Ignoring folder rename event since it is in Exchange folder: {0} => {1}", e.OldFullPath, e.FullPath);
                return;
            }

            Logger.Log.Debug("Folder renamed: {0} => {1}", e.OldFullPath, e.Name);

            DirectoryInfo di = new DirectoryInfo(e.FullPath);
            if (!di.Exists)
            {
                Logger.Log.Warn("Couldn't find file " + e.FullPath);


            }

            SyncId id = SyncId.CreateFromFile(e.FullPath);
            var fsid = FileSysUtils.GetFileSystemID(di);
            string newPath = null;
            IVDR room = GetRoomByName(roomName);
            // A folder without an id, or whose id fails validation against a known room, gets a
            // fresh id before the rename is queued.
            if (id == null)
            {
                id = new SyncId(null, null, 0, Sessions.Instance.SyncServer, fsid, ItemType.Folder, e.FullPath, DownloadType.Original);
            }
            else if (room != null && room.Id != 0 && id.Validate(room.Id, fsid, Sessions.Instance.SyncServer, e.FullPath, out newPath) == ValidationResult.Mismatch)
            {
                id = new SyncId(null, null, 0, Sessions.Instance.SyncServer, fsid, ItemType.Folder, e.FullPath, DownloadType.Original);
            }


            lock (m_RenamedFoldersLock)
            {
                // Marked started under the same lock that queues the entry, so the timer never
                // sees the entry without the started mark.
                UploadManager.Instance.FolderOperationStarted(e.OldFullPath, OperationType.Rename);
                m_RenamedFolders.Add(new RenamedFile(e.OldFullPath, e.FullPath, DateTime.Now, id));
            }
        }

        /// <summary>
        /// Handles directory deletes events
        /// </summary>
        /// <param name="e">The event args</param>
        private void DirectoryDeleted(FileSystemEventArgs e)
        {
            if (IgnoreFolder(e.FullPath, OperationType.Delete))
            {
                return;
            }

            //check if the deleted file is a part of an exchange folder:
            if (IsInExchangePath(e.FullPath))
            {
                ShowExchangeMessageIfRequired();
                Logger.Log.Debug("Ignoring folder {0} event since it is in Exchange folder: {1}", e.ChangeType, e.FullPath);
                return;
            }

            // A folder directly under the sync root is a workspace. Its delete is queued as a room
            // delete and does not touch LastDeleteTime.
            if (Path.GetDirectoryName(e.FullPath) == m_SyncRootPath)
            {
                Logger.Log.Debug("Room {0} was deleted", Path.GetFileName(e.FullPath));

                try
                {
                    Sessions.Instance.SystemTrayIconForm.DisplayWSLocalDeleteMessage(e.Name);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to show WS deletion message", ex);
                }
                AddDeletedRoom(e.FullPath);
                return;
            }

            LastDeleteTime = DateTime.Now;
            Logger.Log.Debug("Folder {0} was {1}", e.FullPath, e.ChangeType);

            // The operation is marked as started before it is queued, so it stays visible to
            // UploadManager during the safety interval.
            UploadManager.Instance.FolderOperationStarted(e.FullPath, OperationType.Delete);
            AddDeletedFolder(e.FullPath);
        }

        /// <summary>
        /// Handles directory changed events
        /// </summary>
        /// <param name="e">The event args</param>
        /// <param name="roomName">The room of the directory that was changed</param>
        private void DirectoryCreated(FileSystemEventArgs e, string roomName)
        {
            if (IgnoreFolder(e.FullPath, OperationType.Create))
            {
                return;
            }

            if (IsInExchangePath(e.FullPath))
            {
                UploadManager.Instance.PathIgnored(e.FullPath, new ServerOperationError(e.FullPath, OperationType.Create, new ChangeInExchangeFolderException(), null));
                ShowExchangeMessageIfRequired();
                Logger.Log.Debug("Ignoring file {0} event since it is in Exchange folder: {1}", e.ChangeType, e.FullPath);
                return;
            }

            Logger.Log.Debug("Folder {0} was {1}", e.FullPath, e.ChangeType);

            AddCreatedFolder(e.FullPath, roomName);
        }

        #endregion
    }
}
