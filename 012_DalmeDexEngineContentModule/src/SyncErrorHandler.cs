using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalmeDex.Engine.ManagedInterfaces;
using GarriRex.Utils;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Keeps the sync errors of the engine. Failed downloads and server operations are counted per
    /// path; once a count reaches its limit (MaxDownloadAttempts, MaxFailedOpsAttempts) the error
    /// turns permanent and is listed to the user with its suggested fix. Paths under a workspace
    /// that is being resynced sit in the temporary list, which holds back the error event until
    /// the resync is over.
    /// </summary>
    public class SyncErrorHandler : ISyncErrorHandler
    {
        private static readonly object s_InstanceLock = new object();
        private static SyncErrorHandler s_Instance;

        private readonly object m_Lock = new object();

        // key -> (error, fail count)
        private readonly Dictionary<string, ServerOperationError> m_DownloadErrors = new Dictionary<string, ServerOperationError>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, int> m_DownloadCounters = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, ServerOperationError> m_PermanentDownloadErrors = new Dictionary<string, ServerOperationError>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, ServerOperationError> m_AnnotationErrors = new Dictionary<string, ServerOperationError>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, ServerOperationError> m_PermanentAnnotationErrors = new Dictionary<string, ServerOperationError>(StringComparer.InvariantCultureIgnoreCase);

        private readonly Dictionary<string, int> m_ServerOpCounters = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, ServerOperationError> m_PermanentServerOpErrors = new Dictionary<string, ServerOperationError>(StringComparer.InvariantCultureIgnoreCase);

        private readonly HashSet<string> m_TempErrorPaths = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

        public event EventHandler ErrorRaisedEvent;
        public event EventHandler NoErrorsEvent;

        private SyncErrorHandler()
        {
        }

        public static SyncErrorHandler Instance
        {
            get
            {
                lock (s_InstanceLock)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new SyncErrorHandler();
                    }
                    return s_Instance;
                }
            }
        }

        #region Downloads

        /// <summary>
        /// Counts a failed download of a document; at MaxDownloadAttempts it turns permanent.
        /// </summary>
        public void AddDownloadError(string path, Exception error)
        {
            AddToDownloadErrorCounter(new SyncError(path, error, OperationType.Download, true));
        }

        public void AddPermanentDownloadError(string path, Exception error)
        {
            var syncError = new SyncError(path, error, OperationType.Download, true);
            lock (m_Lock)
            {
                m_DownloadErrors[path] = syncError;
                m_DownloadCounters[path] = Settings.Default.MaxDownloadAttempts;
                m_PermanentDownloadErrors[path] = syncError;
            }
            LogError(syncError);
            RaiseIfNotHeldBack(syncError);
        }

        /// <summary>
        /// Counts a failed annotations download; annotation errors are not sync errors and are
        /// listed only when asked for (GetPermanentErrorsByPath with includeOnlySyncErrors false).
        /// </summary>
        public void AddAnnotationError(string path, Exception error)
        {
            var syncError = new SyncError(path, error, OperationType.Download, true);
            int count;
            lock (m_Lock)
            {
                string key = "annotations|" + path;
                m_DownloadCounters.TryGetValue(key, out count);
                count++;
                m_DownloadCounters[key] = count;
                m_AnnotationErrors[path] = syncError;
                if (count >= Settings.Default.MaxDownloadAttempts)
                {
                    m_PermanentAnnotationErrors[path] = syncError;
                }
            }
            LogError(syncError);
        }

        public void AddPermanentAnnotationsError(string path, Exception error)
        {
            var syncError = new SyncError(path, error, OperationType.Download, true);
            lock (m_Lock)
            {
                m_AnnotationErrors[path] = syncError;
                m_PermanentAnnotationErrors[path] = syncError;
            }
            LogError(syncError);
        }

        /// <summary>
        /// Counts the error under its path and returns the count; at MaxDownloadAttempts it turns
        /// permanent.
        /// </summary>
        public int AddToDownloadErrorCounter(ServerOperationError error)
        {
            int count;
            bool permanent;
            lock (m_Lock)
            {
                m_DownloadCounters.TryGetValue(error.FullPath, out count);
                count++;
                m_DownloadCounters[error.FullPath] = count;
                m_DownloadErrors[error.FullPath] = error;
                permanent = count >= Settings.Default.MaxDownloadAttempts;
                if (permanent)
                {
                    m_PermanentDownloadErrors[error.FullPath] = error;
                }
            }
            LogError(error);
            if (permanent)
            {
                RaiseIfNotHeldBack(error);
            }
            return count;
        }

        public ISyncError GetDownloadError(string path)
        {
            lock (m_Lock)
            {
                ServerOperationError error;
                m_DownloadErrors.TryGetValue(path, out error);
                return error;
            }
        }

        public void ClearDownloadError(string path)
        {
            bool removed;
            lock (m_Lock)
            {
                m_DownloadErrors.Remove(path);
                m_DownloadCounters.Remove(path);
                removed = m_PermanentDownloadErrors.Remove(path);
            }
            if (removed)
            {
                RaiseNoErrorsIfEmpty();
            }
        }

        /// <summary>
        /// A document that downloaded clears its earlier failures.
        /// </summary>
        public void SetDownloadSuccess(string path)
        {
            ClearDownloadError(path);
        }

        public void ClearPermanentDownloadErrors()
        {
            lock (m_Lock)
            {
                foreach (var path in m_PermanentDownloadErrors.Keys.ToList())
                {
                    m_DownloadErrors.Remove(path);
                    m_DownloadCounters.Remove(path);
                }
                m_PermanentDownloadErrors.Clear();
                m_PermanentAnnotationErrors.Clear();
            }
            RaiseNoErrorsIfEmpty();
        }

        public bool IsInPermanentDownloadError(string path)
        {
            lock (m_Lock)
            {
                return m_PermanentDownloadErrors.ContainsKey(path);
            }
        }

        /// <summary>
        /// True when the workspace folder itself (e.g. its listing) failed for good.
        /// </summary>
        public bool IsWSInPermanentDownloadError(string roomName)
        {
            if (string.IsNullOrEmpty(roomName) || string.IsNullOrEmpty(WCFServer.Instance.SyncRootPath))
            {
                return false;
            }
            return IsInPermanentDownloadError(Path.Combine(WCFServer.Instance.SyncRootPath, roomName));
        }

        public void ClearSubPathDownloadErrors(string path)
        {
            bool removed;
            lock (m_Lock)
            {
                removed = RemoveUnder(m_PermanentDownloadErrors, path) > 0;
                RemoveUnder(m_DownloadErrors, path);
                RemoveUnder(m_AnnotationErrors, path);
                RemoveUnder(m_PermanentAnnotationErrors, path);
                foreach (var key in m_DownloadCounters.Keys.Where(k => IsUnder(k.StartsWith("annotations|") ? k.Substring(12) : k, path)).ToList())
                {
                    m_DownloadCounters.Remove(key);
                }
            }
            if (removed)
            {
                RaiseNoErrorsIfEmpty();
            }
        }

        #endregion

        #region Server operations

        /// <summary>
        /// Counts the failed operation (by action and path) and returns the count; at
        /// MaxFailedOpsAttempts it turns permanent.
        /// </summary>
        public int AddToServerOperationErrorCounter(ServerOperationError error)
        {
            int count;
            bool permanent;
            lock (m_Lock)
            {
                m_ServerOpCounters.TryGetValue(error.Key, out count);
                count++;
                m_ServerOpCounters[error.Key] = count;
                permanent = count >= Settings.Default.MaxFailedOpsAttempts;
                if (permanent)
                {
                    m_PermanentServerOpErrors[error.Key] = error;
                }
            }
            LogError(error);
            if (permanent)
            {
                RaiseIfNotHeldBack(error);
            }
            return count;
        }

        /// <summary>
        /// Records an error that retrying cannot fix; returns the count, which is at least
        /// MaxFailedOpsAttempts so the caller drops the operation.
        /// </summary>
        public int AddPermanentServerOperationError(ServerOperationError error)
        {
            int count;
            lock (m_Lock)
            {
                m_ServerOpCounters.TryGetValue(error.Key, out count);
                count = Math.Max(count + 1, Settings.Default.MaxFailedOpsAttempts);
                m_ServerOpCounters[error.Key] = count;
                m_PermanentServerOpErrors[error.Key] = error;
            }
            LogError(error);
            RaiseIfNotHeldBack(error);
            return count;
        }

        public void ClearServerOperationError(ServerOperationError error)
        {
            bool removed;
            lock (m_Lock)
            {
                m_ServerOpCounters.Remove(error.Key);
                removed = m_PermanentServerOpErrors.Remove(error.Key);
            }
            if (removed)
            {
                RaiseNoErrorsIfEmpty();
            }
        }

        public bool IsInPermanentUploadError(string path)
        {
            lock (m_Lock)
            {
                return m_PermanentServerOpErrors.Values.Any(e => string.Equals(e.FullPath, path, StringComparison.InvariantCultureIgnoreCase));
            }
        }

        public List<ISyncError> GetPermanentServerOpErrorsByRoom(string roomPath)
        {
            lock (m_Lock)
            {
                return m_PermanentServerOpErrors.Values.Where(e => IsUnder(e.FullPath, roomPath)).Cast<ISyncError>().ToList();
            }
        }

        public void ClearSubPathServerOpErrors(string path)
        {
            bool removed = false;
            lock (m_Lock)
            {
                foreach (var pair in m_PermanentServerOpErrors.ToList())
                {
                    if (IsUnder(pair.Value.FullPath, path))
                    {
                        m_PermanentServerOpErrors.Remove(pair.Key);
                        m_ServerOpCounters.Remove(pair.Key);
                        removed = true;
                    }
                }
                foreach (var key in m_ServerOpCounters.Keys.ToList())
                {
                    if (IsUnder(key.Substring(key.IndexOf('|') + 1), path))
                    {
                        m_ServerOpCounters.Remove(key);
                    }
                }
            }
            if (removed)
            {
                RaiseNoErrorsIfEmpty();
            }
        }

        #endregion

        /// <summary>
        /// Every error recorded for the path or below it (download, server operation and ignored
        /// path errors).
        /// </summary>
        public void ClearSubPathErrors(string path)
        {
            ClearSubPathDownloadErrors(path);
            ClearSubPathServerOpErrors(path);
        }

        #region Temporary list (resync)

        public void AddRangeToTempErrorList(string rootPath)
        {
            if (string.IsNullOrEmpty(rootPath))
            {
                return;
            }
            lock (m_Lock)
            {
                m_TempErrorPaths.Add(rootPath);
            }
        }

        public void RemovePathFromTempErrorList(string path)
        {
            bool removed;
            lock (m_Lock)
            {
                removed = m_TempErrorPaths.Remove(path);
            }
            if (removed && GetPermanentErrorsByPath(path, true).Count > 0)
            {
                FireErrorRaised();
            }
        }

        /// <summary>
        /// Drops the sync root from the temporary list once the full initial sync went over it.
        /// </summary>
        public void RemoveRootErrorsFromTempList()
        {
            string root = WCFServer.Instance.SyncRootPath;
            if (!string.IsNullOrEmpty(root))
            {
                RemovePathFromTempErrorList(root);
            }
        }

        #endregion

        #region ISyncErrorHandler

        /// <summary>
        /// The permanent errors at the path or below it, newest kinds first: server operations,
        /// ignored paths, downloads; annotation errors only with includeOnlySyncErrors false.
        /// </summary>
        public List<ISyncError> GetPermanentErrorsByPath(string path, bool includeOnlySyncErrors = true)
        {
            var result = new List<ISyncError>();
            lock (m_Lock)
            {
                result.AddRange(m_PermanentServerOpErrors.Values.Where(e => IsUnder(e.FullPath, path)));
                result.AddRange(m_PermanentDownloadErrors.Values.Where(e => IsUnder(e.FullPath, path)));
                if (!includeOnlySyncErrors)
                {
                    result.AddRange(m_PermanentAnnotationErrors.Values.Where(e => IsUnder(e.FullPath, path)));
                }
            }
            foreach (var ignored in UploadManager.Instance.GetIgnoredErrors(path))
            {
                if (!result.Any(e => string.Equals(e.FullPath, ignored.FullPath, StringComparison.InvariantCultureIgnoreCase) && e.Action == ignored.Action))
                {
                    result.Add(ignored);
                }
            }
            return result;
        }

        public void Reset()
        {
            lock (m_Lock)
            {
                m_DownloadErrors.Clear();
                m_DownloadCounters.Clear();
                m_PermanentDownloadErrors.Clear();
                m_AnnotationErrors.Clear();
                m_PermanentAnnotationErrors.Clear();
                m_ServerOpCounters.Clear();
                m_PermanentServerOpErrors.Clear();
                m_TempErrorPaths.Clear();
            }
            if (NoErrorsEvent != null)
            {
                NoErrorsEvent(this, EventArgs.Empty);
            }
        }

        public void MarkAllAsRead()
        {
            lock (m_Lock)
            {
                foreach (var error in m_PermanentServerOpErrors.Values.Concat(m_PermanentDownloadErrors.Values).Concat(m_PermanentAnnotationErrors.Values))
                {
                    error.Unread = false;
                }
            }
            foreach (var ignored in UploadManager.Instance.GetIgnoredErrors(WCFServer.Instance.SyncRootPath ?? string.Empty))
            {
                ignored.Unread = false;
            }
        }

        /// <summary>
        /// Checks that a local path can hold the item: its length, its characters, a reserved
        /// device name and a trailing period. With addErrors, a failure is recorded as a permanent
        /// download error of currentPath (or of the path itself when currentPath is empty).
        /// </summary>
        public bool IsPathValid(string docLocalPath, ItemType token, string currentPath, bool addErrors)
        {
            Exception error = null;
            string name = Path.GetFileName(docLocalPath.TrimEnd(Path.DirectorySeparatorChar)) ?? string.Empty;
            int maxLength = token == ItemType.File ? DownloadManager.MAX_FILE_PATH_LENGTH : DownloadManager.MAX_FOLDER_PATH_LENGTH;

            if (name.IndexOfAny(s_InvalidNameChars) >= 0 || !FileSysUtils.HasValidPathChars(name))
            {
                error = new TargetPathInavlidCharsException(docLocalPath, token);
            }
            else if (s_ReservedNames.Contains(Path.GetFileNameWithoutExtension(name).ToUpperInvariant()))
            {
                error = new TargetPathForbiddenNameException(docLocalPath, token);
            }
            else if (name.EndsWith(".") || name.EndsWith(" "))
            {
                error = new TargetPathEndsWithPeriodException(docLocalPath, token);
            }
            else if (docLocalPath.Length > maxLength)
            {
                error = new TargetPathTooLongException(docLocalPath, token);
            }

            if (error == null)
            {
                return true;
            }

            Logger.Log.Warn("Invalid local path {0}: {1}", docLocalPath, error.GetType().Name);
            if (addErrors)
            {
                AddPermanentDownloadError(string.IsNullOrEmpty(currentPath) ? docLocalPath : currentPath, error);
            }
            return false;
        }

        /// <summary>
        /// Raises ErrorRaisedEvent (the tray shows the error state).
        /// </summary>
        public void FireErrorRaised()
        {
            if (ErrorRaisedEvent != null)
            {
                ErrorRaisedEvent(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private

        private static readonly char[] s_InvalidNameChars = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };

        private static readonly HashSet<string> s_ReservedNames = new HashSet<string>
        {
            "CON", "PRN", "AUX", "NUL",
            "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM7", "COM8", "COM9",
            "LPT1", "LPT2", "LPT3", "LPT4", "LPT5", "LPT6", "LPT7", "LPT8", "LPT9"
        };

        private static bool IsUnder(string candidate, string path)
        {
            if (candidate == null || path == null)
            {
                return false;
            }
            string root = path.TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(candidate, root, StringComparison.InvariantCultureIgnoreCase)
                || candidate.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase);
        }

        private static int RemoveUnder(Dictionary<string, ServerOperationError> errors, string path)
        {
            var keys = errors.Where(pair => IsUnder(pair.Value.FullPath, path)).Select(pair => pair.Key).ToList();
            foreach (var key in keys)
            {
                errors.Remove(key);
            }
            return keys.Count;
        }

        private bool IsHeldBack(string path)
        {
            lock (m_Lock)
            {
                return m_TempErrorPaths.Any(root => IsUnder(path, root));
            }
        }

        private void RaiseIfNotHeldBack(ServerOperationError error)
        {
            if (!IsHeldBack(error.FullPath))
            {
                FireErrorRaised();
            }
        }

        private void RaiseNoErrorsIfEmpty()
        {
            bool empty;
            lock (m_Lock)
            {
                empty = m_PermanentServerOpErrors.Count == 0 && m_PermanentDownloadErrors.Count == 0;
            }
            if (empty && NoErrorsEvent != null)
            {
                NoErrorsEvent(this, EventArgs.Empty);
            }
        }

        private static void LogError(ServerOperationError error)
        {
            Logger.SyncErrorsLogger.Warn(error.ToString());
        }

        #endregion
    }
}
