using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Amib.Threading;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Licenses;
using DalmeDex.UI.Sync;
using GarriRex.Utils;
using SQLiteDal;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Brings one workspace (room) folder in step with the server: RetrieveDownloadInfo applies
    /// the server's folder tree and deleted documents locally and collects the documents to fetch;
    /// DownloadRoom fetches them on the download pool with DocumentDownloader, stamps each file
    /// with its SyncId and records it in SyncDocs. A downloader made without a session is a
    /// placeholder (IsFake) that only marks the room as being downloaded.
    /// </summary>
    internal class RoomDownloader
    {
        private class PendingDownload
        {
            public IDocumentInfo Doc;
            public string LocalPath;
            public DownloadType Type;
            public long Size;
        }

        private readonly ApiSession m_Session;
        private readonly object m_Lock = new object();
        private readonly List<PendingDownload> m_Pending = new List<PendingDownload>();
        private readonly HashSet<string> m_DeletedPaths = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        private readonly List<DocumentDownloader> m_ActiveDownloaders = new List<DocumentDownloader>();
        private DateTime m_StartTime = DateTime.Now;
        private bool m_UpdateDBDate = true;
        private bool m_Killed;
        private bool m_AllSucceeded = true;
        private int m_ActiveDownloads;
        private long m_RemainingBytes;

        public event DownloadDocumentEventHandler DocumentDownloadCompleted;
        public event DownloadDocumentEventHandler DocumentDownloadFailed;
        public event DownloadDocumentEventHandler DocumentDownloadProgressChanged;
        public event DownloadCompletedEventHandler RoomDownloadCompleted;

        public RoomDownloader(ApiSession session, IVDR room, string destPath)
        {
            m_Session = session;
            Room = room;
            RoomPath = Path.Combine(destPath, room.Name);
        }

        public IVDR Room { get; private set; }

        public int RoomId
        {
            get { return Room.Id; }
        }

        public string RoomPath { get; private set; }

        public bool IsFake
        {
            get { return m_Session == null; }
        }

        public int ActiveDownloads
        {
            get { return m_ActiveDownloads; }
        }

        public long RemainingBytes
        {
            get { return Interlocked.Read(ref m_RemainingBytes); }
        }

        /// <summary>
        /// A resync of the room resets its update time; this downloader must then not write its
        /// own time over it when it finishes.
        /// </summary>
        public void DontUpdateDBDate()
        {
            m_UpdateDBDate = false;
        }

        public void KillAllDownloads()
        {
            lock (m_Lock)
            {
                m_Killed = true;
                foreach (var downloader in m_ActiveDownloaders)
                {
                    downloader.Interrupt();
                }
            }
        }

        public bool IsFileInDeletedQueue(string path)
        {
            lock (m_Lock)
            {
                return m_DeletedPaths.Contains(path);
            }
        }

        public bool IsFolderInAnyQueue(string folderPath)
        {
            lock (m_Lock)
            {
                return m_Pending.Any(p => string.Equals(Path.GetDirectoryName(p.LocalPath), folderPath, StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// True when a pending download or local delete lies under the folder (lowered path with a
        /// trailing separator; shortPath is the same folder relative to the sync root).
        /// </summary>
        public bool IsSubPathInAnyNonCandidatesQueue(string folderPathLower, string shortPath)
        {
            lock (m_Lock)
            {
                return m_Pending.Any(p => p.LocalPath.ToLowerInvariant().StartsWith(folderPathLower))
                    || m_DeletedPaths.Any(p => p.ToLowerInvariant().StartsWith(folderPathLower));
            }
        }

        /// <summary>
        /// Applies the server's changes for this room and collects what to download. rootFolder is
        /// the room's folder tree (null when unchanged); updatedDocs the changed, deleted and
        /// revoked documents (for a new room: all of them). Returns true when there is anything to
        /// download.
        /// </summary>
        public bool RetrieveDownloadInfo(DownloaderParams dparams, IUpdateLists updatedDocs, IServerFolder rootFolder, bool isNew)
        {
            m_StartTime = dparams.startTime == default(DateTime) ? DateTime.Now : dparams.startTime;
            if (RoomId <= 0 || m_Session == null)
            {
                return false;
            }

            DAL dal = dparams.dal;
            string server = Sessions.Instance.SyncServer;

            if (!Directory.Exists(RoomPath))
            {
                SyncMonitor.Instance.CreateUnmonitoredFolder(RoomPath);
            }

            var folderPaths = new Dictionary<long, string>();
            if (rootFolder != null)
            {
                ApplyFolderTree(dal, server, rootFolder, folderPaths);
            }

            if (updatedDocs == null)
            {
                return false;
            }

            var serverRoom = m_Session.SignInManager.UserRooms.FirstOrDefault(r => r.Id == RoomId) ?? Room;

            // A full listing (new room) carries no deleted or revoked lists.
            var gone = (updatedDocs.DeletedDocumentGuids ?? new List<string>()).Concat(updatedDocs.RevokedDocumentGuids ?? new List<string>());
            foreach (var guid in gone)
            {
                RemoveLocalDocument(dal, guid);
            }

            foreach (var doc in updatedDocs.UpdatedDocuments ?? new List<IDocumentInfo>())
            {
                try
                {
                    CollectDocument(dal, server, doc, serverRoom, folderPaths);
                }
                catch (Exception ex)
                {
                    Logger.DownloadLogger.ErrorException("Failed to examine document " + doc.guid + " of room " + RoomId, ex);
                }
            }

            lock (m_Lock)
            {
                dparams.totalFiles += m_Pending.Count;
                dparams.totalSize += m_Pending.Sum(p => p.Size);
                return m_Pending.Count > 0;
            }
        }

        /// <summary>
        /// Queues the collected downloads on the download pool; with nothing to download the room
        /// is reported complete at once.
        /// </summary>
        public void DownloadRoom()
        {
            List<PendingDownload> pending;
            lock (m_Lock)
            {
                pending = m_Pending.ToList();
                m_ActiveDownloads = pending.Count;
                m_RemainingBytes = pending.Sum(p => p.Size);
            }

            if (pending.Count == 0)
            {
                ReportRoomDownloadCompleted(true);
                return;
            }

            var pool = DownloadManager.Instance.DownloadThreadPool;
            pool.Start();
            foreach (var item in pending)
            {
                var download = item;
                pool.QueueWorkItem(new WorkItemCallback(state =>
                {
                    DownloadDocument(download);
                    return null;
                }));
            }
        }

        /// <summary>
        /// Ends the room's download: stamps the room's update time (unless a resync asked not to)
        /// and raises RoomDownloadCompleted.
        /// </summary>
        public void ReportRoomDownloadCompleted(bool success)
        {
            if (success && m_UpdateDBDate && m_Session != null && RoomId > 0)
            {
                try
                {
                    using (var dal = new DAL(Sessions.Instance.DatabasePath))
                    {
                        dal.Rooms.SetLastUpdateTime(Sessions.Instance.SyncServer, RoomId, m_StartTime);
                    }
                }
                catch (Exception ex)
                {
                    Logger.DownloadLogger.ErrorException("Failed to set the update time of room " + RoomId, ex);
                }
            }

            FileSysUtils.RefreshPath(RoomPath, WCFServer.Instance.SyncRootPath);

            if (RoomDownloadCompleted != null)
            {
                RoomDownloadCompleted(this, new DownloadEventArgs(RoomId.ToString(), Room.Name, RoomId, 0), success);
            }
        }

        #region Folders

        private void ApplyFolderTree(DAL dal, string server, IServerFolder rootFolder, Dictionary<long, string> folderPaths)
        {
            var serverIds = new HashSet<long>();
            var folders = new List<IServerFolder>();
            Flatten(rootFolder, folders, true);

            // Parents before children, so a moved parent is in place before its sub-folders.
            foreach (var folder in folders.OrderBy(f => (f.FullPath ?? string.Empty).Trim('/').Count(c => c == '/')))
            {
                serverIds.Add(folder.Id);
                string localPath = LocalPathOf(folder.FullPath);
                folderPaths[folder.Id] = localPath;
                try
                {
                    if (!SyncErrorHandler.Instance.IsPathValid(localPath, ItemType.Folder, string.Empty, true))
                    {
                        continue;
                    }

                    var row = dal.SyncDirs.GetFolderByIds(folder.Id, RoomId);
                    string capabilities = RoomCapabilitiesEx.Merge(folder.Capabilities);
                    if (row != null)
                    {
                        string oldPath = OnDisk(row["FULL_PATH"] as string);
                        if (!string.Equals(oldPath, localPath, StringComparison.InvariantCultureIgnoreCase)
                            && Directory.Exists(oldPath) && !Directory.Exists(localPath))
                        {
                            // Renamed or moved on the server.
                            SyncMonitor.Instance.IgnoreOnceFolders.AddRenameIgnore(localPath);
                            Directory.Move(oldPath, localPath);
                            RewriteFolderTree(dal, server, oldPath, localPath);
                        }
                        else if (!Directory.Exists(localPath))
                        {
                            SyncMonitor.Instance.CreateUnmonitoredFolder(localPath);
                        }
                        dal.SyncDirs.UpdateFolderCapabilities(RoomId, folder.Id, capabilities);
                        dal.SyncDirs.SetSyncStateByIds(RoomId, folder.Id, (int)FolderSyncState.Synced);
                        continue;
                    }

                    if (!Directory.Exists(localPath))
                    {
                        SyncMonitor.Instance.CreateUnmonitoredFolder(localPath);
                    }
                    var fsid = FileSysUtils.GetFileSystemID(new DirectoryInfo(localPath));
                    dal.SyncDirs.InsertOrUpdateFolder(localPath, RoomId, folder.Id, (int)FolderSyncState.Synced,
                        folder.UpdateDate.ToUniversalTime(), fsid.ToString(), capabilities);
                    new SyncId(folder.Id.ToString(), null, RoomId, server, fsid, ItemType.Folder, localPath, DownloadType.Original).Save();
                }
                catch (Exception ex)
                {
                    Logger.DownloadLogger.ErrorException("Failed to apply server folder " + localPath, ex);
                    SyncErrorHandler.Instance.AddDownloadError(localPath, ex);
                }
            }

            // Folders gone from the server are removed locally, deepest first, unless they hold
            // local changes that are still waiting for upload.
            var localFolders = dal.SyncDirs.GetFoldersByRoomId(RoomId).AsEnumerable()
                .Where(r => !serverIds.Contains((long)r["FOLDER_ID"]))
                .Select(r => new { Id = (long)r["FOLDER_ID"], Path = OnDisk(r["FULL_PATH"] as string) })
                .OrderByDescending(f => f.Path.Length)
                .ToList();
            foreach (var gone in localFolders)
            {
                if (UploadManager.Instance.IsFolderInAnyQueue(gone.Path) || UploadManager.Instance.IsSubPathInAnyQueue(gone.Path))
                {
                    continue;
                }
                try
                {
                    foreach (DataRow doc in dal.SyncDocs.GetDocsInFolder(gone.Path).Rows)
                    {
                        RemoveLocalDocument(dal, doc["DOC_ID"] as string);
                    }
                    if (Directory.Exists(gone.Path) && !Directory.EnumerateFileSystemEntries(gone.Path).Any())
                    {
                        SyncMonitor.Instance.IgnoreOnceFolders.AddDeletionIgnore(gone.Path);
                        Directory.Delete(gone.Path);
                    }
                    dal.SyncDirs.DeleteFolderByIds((int)gone.Id, RoomId);
                }
                catch (Exception ex)
                {
                    Logger.DownloadLogger.ErrorException("Failed to remove folder " + gone.Path, ex);
                }
            }
        }

        private static void Flatten(IServerFolder folder, List<IServerFolder> result, bool isRoot)
        {
            if (!isRoot)
            {
                result.Add(folder);
            }
            if (folder.Children != null)
            {
                foreach (var child in folder.Children)
                {
                    Flatten(child, result, false);
                }
            }
        }

        private void RewriteFolderTree(DAL dal, string server, string oldPath, string newPath)
        {
            var tree = dal.SyncDirs.GetFolderTree(oldPath);
            if (tree != null)
            {
                foreach (DataRow row in tree.Rows)
                {
                    string path = (row["FULL_PATH"] as string).Replace(oldPath.ToLower(), newPath.ToLower());
                    dal.SyncDirs.RenameFolder((int)(long)row["FOLDER_ID"], (int)(long)row["ROOM_ID"], path);
                }
            }
            foreach (DataRow doc in dal.SyncDocs.GetDocsInFolder(oldPath).Rows)
            {
                string path = (doc["FULL_PATH"] as string).Replace(oldPath.ToLower(), newPath.ToLower());
                dal.SyncDocs.RenameDoc(doc["DOC_ID"] as string, path);
            }
        }

        #endregion

        #region Documents

        private void CollectDocument(DAL dal, string server, IDocumentInfo doc, IVDR serverRoom, Dictionary<long, string> folderPaths)
        {
            string folderPath = null;
            if (doc.folderId.HasValue && folderPaths.ContainsKey(doc.folderId.Value))
            {
                folderPath = folderPaths[doc.folderId.Value];
            }
            else if (doc.folderId.HasValue)
            {
                var folderRow = dal.SyncDirs.GetFolderByIds((int)doc.folderId.Value, RoomId);
                folderPath = folderRow != null ? OnDisk(folderRow["FULL_PATH"] as string) : null;
            }
            if (folderPath == null)
            {
                folderPath = LocalPathOf(doc.folder);
            }

            string localPath = Path.Combine(folderPath, LocalName(doc));
            var downloadType = doc.GetDownloadType(serverRoom);
            if (downloadType == DownloadType.NoDownload)
            {
                Logger.DownloadLogger.Debug("No download permitted for {0}", localPath);
                return;
            }

            if (!SyncErrorHandler.Instance.IsPathValid(localPath, ItemType.File, string.Empty, true))
            {
                return;
            }

            string version = doc.documentCurrentVersion == null ? null : doc.documentCurrentVersion.currentVersionUuid;
            var row = dal.SyncDocs.GetDocumentById(doc.guid);
            if (row != null && !string.Equals(row["VERSION_ID"] as string, version, StringComparison.InvariantCultureIgnoreCase))
            {
                // The listing may predate an upload of ours that has finished since (its row then
                // holds the newer version): the server's current entry decides, then the row again.
                doc = m_Session.GetDocumentInfo(doc.guid, RoomId);
                version = doc.documentCurrentVersion == null ? null : doc.documentCurrentVersion.currentVersionUuid;
                row = dal.SyncDocs.GetDocumentById(doc.guid);
            }
            if (row != null)
            {
                string oldPath = OnDisk(row["FULL_PATH"] as string);
                bool sameVersion = string.Equals(row["VERSION_ID"] as string, version, StringComparison.InvariantCultureIgnoreCase);

                if (!string.Equals(oldPath, localPath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(oldPath) && !File.Exists(localPath))
                {
                    // Renamed or moved on the server.
                    SyncMonitor.Instance.IgnoreOnceFiles.AddRenameIgnore(localPath);
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    File.Move(oldPath, localPath);
                    dal.SyncDocs.RenameDoc(doc.guid, localPath);
                }

                if (sameVersion)
                {
                    // Up to date; a file missing locally is a local delete, which goes to the
                    // server (monitor, initial sync), not a reason to fetch it again. Newer
                    // annotations come down alone.
                    var sid = File.Exists(localPath) ? SyncId.CreateFromFile(localPath) : null;
                    if (DownloadAnnotations(dal, doc, localPath, sid, row["ANNOTATIONS_DATE"] as DateTime? ?? DateTime.MinValue))
                    {
                        FileSysUtils.SetFilePrivateData(localPath, SyncMonitor.Instance.IgnoreOnceFiles, File.GetLastWriteTimeUtc(localPath), sid);
                    }
                    return;
                }

                if (!sameVersion && File.Exists(localPath) && (UploadManager.Instance.IsFileInAnyQueue(localPath) || UploadManager.Instance.IsFileLocked(localPath)))
                {
                    // Local edits wait for their upload, which resolves the conflict.
                    Logger.DownloadLogger.Info("Not downloading {0} while it has local changes", localPath);
                    return;
                }
            }
            else if (File.Exists(localPath))
            {
                // A local file not recorded for this document (e.g. one whose upload is just
                // finishing) is not overwritten; the initial sync reconciles the two.
                Logger.DownloadLogger.Info("Not downloading {0} over a local file", localPath);
                return;
            }

            lock (m_Lock)
            {
                if (m_Pending.Any(p => string.Equals(p.LocalPath, localPath, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return;
                }
                long size = doc.downloadSize > 0 ? doc.downloadSize : doc.originalSize;
                m_Pending.Add(new PendingDownload { Doc = doc, LocalPath = localPath, Type = downloadType, Size = size });
                DownloadManager.Instance.AddCandidate(new StatusRecord(Path.GetFileName(localPath), localPath, SyncOperationStatus.Pending, (ulong)Math.Max(size, 0), doc.guid));
            }
        }

        /// <summary>
        /// Deletes a document that was deleted or revoked on the server, with its row and licences.
        /// A file edited locally since its last sync is kept (the row keeps the time in whole seconds).
        /// </summary>
        private void RemoveLocalDocument(DAL dal, string guid)
        {
            var row = dal.SyncDocs.GetDocumentById(guid);
            if (row == null)
            {
                return;
            }
            string path = OnDisk(row["FULL_PATH"] as string);
            lock (m_Lock)
            {
                m_DeletedPaths.Add(path);
            }
            try
            {
                var fi = new FileInfo(path);
                bool changedLocally = fi.Exists && row["LAST_VERSION_TIME_UTC"] is DateTime
                    && Math.Abs((fi.LastWriteTimeUtc - (DateTime)row["LAST_VERSION_TIME_UTC"]).TotalSeconds) >= 1;
                if (fi.Exists && !changedLocally)
                {
                    SyncMonitor.Instance.IgnoreOnceFiles.AddDeletionIgnore(fi.FullName);
                    fi.Delete();
                }
                dal.SyncDocs.DeleteDocumentById(guid);
                dal.Licenses.LicenseDelete(SyncUtils.Instance.GetActiveSyncUserEmail(), guid, "");
                RMS.LicenseCache.CacheManager.Instance.DeleteUserLicense(guid);
            }
            catch (Exception ex)
            {
                Logger.DownloadLogger.ErrorException("Failed to remove deleted document " + path, ex);
            }
            finally
            {
                lock (m_Lock)
                {
                    m_DeletedPaths.Remove(path);
                }
            }
        }

        private void DownloadDocument(PendingDownload item)
        {
            var downloader = new DocumentDownloader(m_Session);
            lock (m_Lock)
            {
                if (m_Killed)
                {
                    m_Pending.Remove(item);
                    FinishOne(false);
                    ReportFailed(item, new DownloadInterruptedException());
                    return;
                }
                m_ActiveDownloaders.Add(downloader);
            }

            bool succeeded = false;
            Exception failure = null;
            long lastReported = 0;
            downloader.DownloadProgressChanged += (s, args) =>
            {
                args.FullPath = item.LocalPath;
                if (args.Progress > 0)
                {
                    Interlocked.Add(ref m_RemainingBytes, -args.Progress);
                    lastReported += args.Progress;
                }
                DocumentDownloadProgressChanged?.Invoke(this, args);
            };
            downloader.DownloadCompleted += (s, args) => { succeeded = true; };
            downloader.DownloadFailed += (s, args) => { failure = args.Error; };

            try
            {
                // The downloader writes "<name>.partial" and renames it into place: the monitor must
                // not take that (or the overwrite) for a local change.
                var ignore = SyncMonitor.Instance.IgnoreOnceFiles;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    ignore.AddRenameIgnore(item.LocalPath);
                }
                else
                {
                    // Mono's watcher reports the rename into place as a creation.
                    ignore.AddCreationIgnore(item.LocalPath);
                }
                if (File.Exists(item.LocalPath))
                {
                    ignore.AddDeletionIgnore(item.LocalPath);
                }

                DateTime serverDate = ServerDate(item.Doc);
                var dt = item.Type == DownloadType.Original ? DownloadTypes.File : DownloadTypes.ProtectedFile;
                downloader.DownloadFileById(item.Doc.guid, item.Doc.name, RoomId, item.LocalPath, serverDate, true, false, dt);

                if (succeeded)
                {
                    SaveDownloadedDocument(item, serverDate);
                }
            }
            catch (Exception ex)
            {
                succeeded = false;
                failure = ex;
            }
            finally
            {
                lock (m_Lock)
                {
                    m_ActiveDownloaders.Remove(downloader);
                    m_Pending.Remove(item);
                }
                Interlocked.Add(ref m_RemainingBytes, -(Math.Max(item.Size - lastReported, 0)));
            }

            if (succeeded)
            {
                DocumentDownloadCompleted?.Invoke(this, new DownloadEventArgs(item.Doc.guid, item.Doc.name, RoomId, item.Size, item.LocalPath, null));
            }
            else
            {
                ReportFailed(item, failure ?? new BaseException("Download failed"));
            }
            FinishOne(succeeded);
        }

        /// <summary>
        /// Records the file as synced at the server's version and date. Like the initial sync, no
        /// hash is stored: a later change of the file's write time counts as an edit.
        /// </summary>
        private void SaveDownloadedDocument(PendingDownload item, DateTime serverDate)
        {
            var doc = item.Doc;
            string server = Sessions.Instance.SyncServer;
            string version = doc.documentCurrentVersion == null ? null : doc.documentCurrentVersion.currentVersionUuid;
            var fi = new FileInfo(item.LocalPath);
            ulong fsid = FileSysUtils.GetFileSystemID(fi);
            long permissions = doc.permissionsJson == null ? 0 : PermissionUtils.EncodePermissions(doc.permissionsJson);

            var sid = new SyncId(doc.guid, version, RoomId, server, fsid, ItemType.File, item.LocalPath, item.Type)
            {
                Protected = item.Type == DownloadType.Protected || item.Type == DownloadType.RMSProtected
            };
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                dal.SyncDocs.InsertOrUpdateDocument(item.LocalPath, RoomId, doc.guid, (int)SyncState.Synced, serverDate, version,
                    (int)item.Type, string.Empty, fsid.ToString(), doc.viewerUrl, permissions, fi.Exists ? (long?)fi.Length : null);
                DownloadAnnotations(dal, doc, item.LocalPath, sid, DateTime.MinValue);
            }
            FileSysUtils.SetFilePrivateData(item.LocalPath, SyncMonitor.Instance.IgnoreOnceFiles, serverDate, sid);

            if (item.Type == DownloadType.Protected || item.Type == DownloadType.RMSProtected)
            {
                LicenseSynchronizer.Instance.AddToLicenseQueue(doc.guid, permissions, item.Type == DownloadType.RMSProtected);
            }
        }

        /// <summary>
        /// Fetches the annotations that the listing carries, when newer than since, into the place
        /// DownloadLauncher.HasAnnotations looks: the annotations file, and the annotated PDF unless
        /// the file is protected (then the file itself is opened). Records their date on the row
        /// and on the file's id; a failure is reported as a failed download of no real file.
        /// </summary>
        private bool DownloadAnnotations(DAL dal, IDocumentInfo doc, string localPath, SyncId sid, DateTime since)
        {
            var records = doc.annotationsList == null ? null : doc.annotationsList.annotationRecordJsons;
            if (sid == null || records == null || records.Count == 0 || records.Max(r => r.annotationUpdateDate) <= since)
            {
                return false;
            }
            try
            {
                string annotationsFileName, pdfFileName;
                SyncUtils.Instance.AnnotationsFileNames(doc.guid, out annotationsFileName, out pdfFileName);
                string folder = Path.Combine(SyncUtils.Instance.CurrentUserAnnotationsFolder, RoomId.ToString());
                Directory.CreateDirectory(folder);
                var downloader = new DocumentDownloader(m_Session);
                Exception failure = null;
                downloader.DownloadFailed += (s, args) => failure = args.Error;
                File.WriteAllText(Path.Combine(folder, annotationsFileName), downloader.FetchAnnotations(doc));
                if (!sid.Protected)
                {
                    downloader.DownloadAnnotationsPDF(doc.guid, Path.Combine(folder, pdfFileName));
                }
                if (failure != null)
                {
                    throw failure;
                }
                sid.HasAnnotations = true;
                sid.LastAnnotationsDate = records.Max(r => r.annotationUpdateDate);
                dal.SyncDocs.SetLastAnnotationsDate(doc.guid, sid.LastAnnotationsDate);
                return true;
            }
            catch (Exception ex)
            {
                Logger.DownloadLogger.ErrorException("Failed to download the annotations of " + localPath, ex);
                DocumentDownloadFailed?.Invoke(this, new DownloadEventArgs(doc.guid, doc.name, RoomId, 0, localPath, ex, false));
                return false;
            }
        }

        private void ReportFailed(PendingDownload item, Exception error)
        {
            m_AllSucceeded = false;
            DocumentDownloadFailed?.Invoke(this, new DownloadEventArgs(item.Doc.guid, item.Doc.name, RoomId, 0, item.LocalPath, error));
        }

        private void FinishOne(bool succeeded)
        {
            if (Interlocked.Decrement(ref m_ActiveDownloads) == 0)
            {
                ReportRoomDownloadCompleted(m_AllSucceeded && !m_Killed);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Server folder paths are '/'-separated and relative to the room ("" or "/" is the room).
        /// </summary>
        private string LocalPathOf(string serverFolderPath)
        {
            string relative = (serverFolderPath ?? string.Empty).Trim('/');
            if (relative.Length == 0)
            {
                return RoomPath;
            }
            return Path.Combine(RoomPath, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// A path of the database (stored lower-cased) as it is spelled on disk, where the file
        /// system tells case: each part not there as given is matched to an entry of its folder
        /// ignoring case.
        /// </summary>
        internal static string OnDisk(string path)
        {
            string parent = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(parent) || File.Exists(path) || Directory.Exists(path))
            {
                return path;
            }
            parent = OnDisk(parent);
            string name = Path.GetFileName(path);
            string entry = Directory.Exists(parent) ? Directory.EnumerateFileSystemEntries(parent)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.InvariantCultureIgnoreCase)) : null;
            return entry ?? Path.Combine(parent, name);
        }

        /// <summary>
        /// The document's name, with the file's extension when the name has none.
        /// </summary>
        private static string LocalName(IDocumentInfo doc)
        {
            string name = string.IsNullOrEmpty(doc.name) ? doc.filename : doc.name;
            if (string.IsNullOrEmpty(Path.GetExtension(name)) && !string.IsNullOrEmpty(doc.filename))
            {
                name = Path.ChangeExtension(name, Path.GetExtension(doc.filename));
            }
            return name;
        }

        private static DateTime ServerDate(IDocumentInfo doc)
        {
            if (doc.modifiedDate != default(DateTime))
            {
                return doc.modifiedDate.ToUniversalTime();
            }
            DateTime parsed;
            if (DateTime.TryParse(doc.lastUpdated ?? doc.lastUpdateDate, out parsed))
            {
                return parsed.ToUniversalTime();
            }
            return DateTime.UtcNow;
        }

        #endregion
    }
}
