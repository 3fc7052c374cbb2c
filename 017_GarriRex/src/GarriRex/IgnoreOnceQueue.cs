/*
 * Holds in-memory lists of paths whose next rename, creation or deletion event should be ignored
 * once. Add methods append a path with its add time. Check methods remove one matching record and
 * report whether it was less than 60 seconds old. Matching records older than that are discarded
 * and the search goes on. One lock guards all three lists, and paths match case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Web;
using WELSAVO.Interfaces;
using static DalmeDex.Engine.ServerInterop.Logger;
using System.Linq;

namespace GarriRex
{
    /// <summary>
    /// Ignore Requests Manager during one time.
    /// All the data stored on engine memory.
    /// </summary>
    public class IgnoreOnceQueue : IIgnoreOnceQueue
    {
        /// <summary>
        /// Appended unsorted; each Check method sorts its list before searching it.
        /// </summary>
        private List<IgnoreRecord> m_Renames = new List<IgnoreRecord>();
        private List<IgnoreRecord> m_Creations = new List<IgnoreRecord>();
        private List<IgnoreRecord> m_Deletions = new List<IgnoreRecord>();
        /// <summary>
        /// Single lock shared by all three lists, so every Add and Check call is serialized.
        /// </summary>
        private Object m_Lock = new Object();

        #region IIgnoreOnceQueue support

        public void AddRenameIgnore(string path)
        {
            lock (m_Lock)
            {
                Log.Debug("Adding path instance to rename ignore: " + path);
                m_Renames.Add(new IgnoreRecord(path, DateTime.Now));
            }
        }

        public void AddCreationIgnore(string path)
        {
            lock (m_Lock)
            {
                Log.Debug("Adding path instance to create ignore: " + path);
                m_Creations.Add(new IgnoreRecord(path, DateTime.Now));
            }
        }

        public void AddDeletionIgnore(string path)
        {
            lock (m_Lock)
            {
                Log.Debug("Adding path instance to delete ignore: " + path);
                m_Deletions.Add(new IgnoreRecord(path, DateTime.Now));
            }
        }

        /// <summary>
        /// BinarySearch needs the list sorted with the same comparer, hence the Sort on each call;
        /// the probe's time is ignored because only Path is compared. Every match found is removed,
        /// stale or not. Example: entries added 90s and 10s ago for one path: if the stale one is
        /// found first, it is dropped, the search repeats, and the fresh one is removed with true
        /// returned.
        /// </summary>
        public bool CheckRenamedPath(string path)
        {
            lock (m_Lock)
            {
                m_Renames.Sort(IgnoreComparer.Instance);
                int result = m_Renames.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                // BinarySearch may return any of several equal paths, so a fresh match can return
                // true while a stale duplicate stays for a later call.
                while (result >= 0)
                {
                    IgnoreRecord item = m_Renames[result];
                    Log.Debug("removing path instance from rename ignore: " + path);
                    m_Renames.RemoveAt(result);

                    double timeSpan = (DateTime.Now - item.AddTime).TotalSeconds;
                    if (timeSpan > 60) //incase pipe incomming message is greater then queue timeout..
                    {
                        result = m_Renames.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same search-and-expire loop as CheckRenamedPath, on the deletion list.
        /// </summary>
        public bool CheckDeletedPath(string path)
        {
            lock (m_Lock)
            {
                m_Deletions.Sort(IgnoreComparer.Instance);
                int result = m_Deletions.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                while (result >= 0)
                {
                    IgnoreRecord item = m_Deletions[result];
                    Log.Debug("removing path instance from rename ignore: " + path);
                    m_Deletions.RemoveAt(result);

                    double timeSpan = (DateTime.Now - item.AddTime).TotalSeconds;
                    if (timeSpan > 60) //incase pipe incomming message is greater then queue timeout..
                    {
                        result = m_Deletions.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same search-and-expire loop as CheckRenamedPath, on the creation list.
        /// </summary>
        public bool CheckCreatedPath(string path)
        {
            lock (m_Lock)
            {
                m_Creations.Sort(IgnoreComparer.Instance);
                int result = m_Creations.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                while (result >= 0)
                {
                    IgnoreRecord item = m_Creations[result];
                    Log.Debug("removing path instance from rename ignore: " + path);
                    m_Creations.RemoveAt(result);

                    double timeSpan = (DateTime.Now - item.AddTime).TotalSeconds;
                    if (timeSpan > 60) //incase pipe incomming message is greater then queue timeout..
                    {
                        result = m_Creations.BinarySearch(new IgnoreRecord(path, DateTime.Now), IgnoreComparer.Instance);
                        continue;
                    }
                    return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// AddTime only decides whether a matched record is stale (over 60 seconds); it plays no
        /// part in ordering.
        /// </summary>
        private class IgnoreRecord
        {
            public string Path { get; set; }
            public DateTime AddTime { get; set; }
            public IgnoreRecord(string path, DateTime time)
            {
                this.Path = path;
                this.AddTime = time;
            }
        }

        private class IgnoreComparer : IComparer<IgnoreRecord>
        {
            public static IgnoreComparer Instance = new IgnoreComparer();

            #region IComparer<IgnoreRecord> Members

            /// <summary>
            /// Invariant-culture, case-insensitive path order, so "C:\A" and "c:\a" are equal.
            /// </summary>
            public int Compare(IgnoreRecord x, IgnoreRecord y)
            {
                return String.Compare(x.Path, y.Path, StringComparison.InvariantCultureIgnoreCase);
            }

            #endregion
        }
    }
}
