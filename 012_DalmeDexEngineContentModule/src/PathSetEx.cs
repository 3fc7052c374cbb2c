/*
 * Maps file paths, ignoring case, to values that carry an Unread flag, with every access under one
 * lock. Callers add, remove and look up paths, query subtrees and unread counts, and list bare
 * file names. StartAutoRefresh starts a one-shot 30-second timer whose handler calls RefreshList.
 * RefreshList drops entries whose file no longer exists and refreshes each dropped path, and then
 * the handler restarts the timer, so refreshes repeat without overlapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using GarriRex.Utils;
using ZetaLongPaths;

namespace DalmeDex.Engine.ContentModule
{
    public class PathSetEx<T> where T : ManagedInterfaces.IUnreadable
    {
        protected object m_Lock = new object();
        /// <summary>
        /// Keys compare ignoring case, so "C:\A.txt" and "c:\a.txt" are one entry.
        /// </summary>
        protected Dictionary<string, T> m_Paths = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);

        protected Timer m_Timer;

        public void AddPath(string path, T value)
        {
            lock (m_Lock)
            {
                // Indexer set: adding a path that is already present replaces its value instead of
                // throwing.
                m_Paths[path] = value;
            }
        }

        public void RemovePath(string path)
        {
            lock (m_Lock)
            {
                m_Paths.Remove(path);
            }
        }

        public bool Contains(string path)
        {
            bool contains = false;
            lock (m_Lock)
            {
                contains = m_Paths.ContainsKey(path);
            }

            return contains;
        }

        public bool ContainsPartialPath(string folderPath)
        {
            bool appearsInPath = false;
            lock (m_Lock)
            {
                // Plain prefix match with no separator check, so "C:\Sync\A" also matches
                // "C:\Sync\AB\f.txt".
                appearsInPath =  m_Paths.Any(x => x.Key.StartsWith(folderPath, StringComparison.InvariantCultureIgnoreCase));
            }

            return appearsInPath;
        }

        public int RemovePartialPath(string folderPath)
        {
            int retValue = 0;
            lock (m_Lock)
            {
                // Keys are collected into a list first because the dictionary cannot be changed
                // while it is being enumerated.
                List<string> filesToRemove = m_Paths.Where(x => x.Key.StartsWith(folderPath, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Key).ToList();
                retValue = filesToRemove.Count;
                foreach (var file in filesToRemove)
                {
                    m_Paths.Remove(file);
                }
            }

            return retValue;
        }

        public List<T> SearchPathAndSubpaths(string path, bool onlyRead, bool syncOnly)
        {
            // Trims separators at both ends and then appends one. For example, "C:\Sync\R\" gives
            // the exact key "C:\Sync\R" and the prefix "C:\Sync\R\", which leaves out a sibling
            // such as "C:\Sync\RX".
            var trimmed = path.Trim(new char[] { Path.DirectorySeparatorChar });
            var foldered = trimmed + Path.DirectorySeparatorChar;

            lock (m_Lock)
            {
                // When syncOnly is false, the path is ignored and every entry is considered;
                // onlyRead keeps only the entries whose Unread is false.
                if (syncOnly)
                    return m_Paths.Where(x => (string.Equals(x.Key, trimmed, StringComparison.InvariantCultureIgnoreCase) || x.Key.StartsWith(foldered, StringComparison.InvariantCultureIgnoreCase)) && (onlyRead ? !x.Value.Unread : true)).Select(x => x.Value).ToList();
                return m_Paths.Where(x => (onlyRead ? !x.Value.Unread : true)).Select(x => x.Value).ToList();
            }
        }

        public int Count
        {
            get
            {
                lock (m_Lock)
                {
                    return m_Paths.Count;
                }
            }

        }

        public void StartAutoRefresh()
        {
            lock (m_Lock)
            {
                // Only the first call creates the timer; later calls do nothing.
                if (m_Timer == null)
                {
                    m_Timer = new Timer(30000);
                    // AutoReset is off and the handler restarts the timer after RefreshList
                    // returns, so each run starts 30 seconds after the previous one ends.
                    m_Timer.AutoReset = false;
                    m_Timer.Elapsed += m_Timer_Elapsed;
                    m_Timer.Start();
                }
            }
        }

        void m_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RefreshList();
            m_Timer.Start();
        }

        public void RefreshList()
        {
            lock (m_Lock)
            {
                // Iterates a copy of the keys so entries can be removed in the loop; File.Exists
                // is checked while the lock is held.
                foreach (var path in m_Paths.Keys.ToList())
                {
                    if (!File.Exists(path))
                    {
                        m_Paths.Remove(path);

                        FileSysUtils.RefreshPath(path, WCFServer.Instance.SyncRootPath);
                    }
                }
            }
        }

        public void Clear()
        {
            lock (m_Lock)
            {
                m_Paths.Clear();
            }
        }

        public void MarkAllAsRead()
        {
            lock (m_Lock)
            {
                foreach (var pair in m_Paths)
                {
                    var value = pair.Value;
                    value.Unread = false;
                }

            }
        }

        public int GetUnreadCount()
        {
            int unreadCount = 0;
            lock (m_Lock)
            {
                unreadCount = m_Paths.Values.Count(x => x.Unread);
            }

            return unreadCount;
        }

        public List<string> GetLockedFileNames()
        {
            List<string> fileNames = new List<string>();
            lock (m_Lock)
            {
                // Returns file names only, so files with the same name in different folders appear
                // more than once.
                fileNames = m_Paths.Keys.Select(x => ZlpPathHelper.GetFileName(x)).ToList();
            }
            return fileNames;
        }
    }

    
}
