/*
 * Queues file renames and moves, each a RenameCandidate with document id, new and old path, room
 * and SyncId, in a list guarded by one lock. Callers take a snapshot with GetCopy, process it and
 * Remove the handled instance. RenamePath rewrites queued new paths when an enclosing folder is
 * renamed. Contains, ContainsOld and ContainsPartialPath look up new or old paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Its IEqualityComparer members compare by Guid only where a caller passes a candidate as the
    /// comparer. The List methods in RenameQueue use object.Equals, which is not overridden, so
    /// Remove and IndexOf match only the same instance.
    /// </summary>
    internal class RenameCandidate : IEqualityComparer<RenameCandidate>
    {
        public string Guid { get; set; }
        public string NewPath { get; set; }
        public string OldPath { get; set; }
        public int RoomId { get; set; }
        public SyncId ID { get; set; }
        public RenameCandidate(string id, string newPath, string oldPath, int roomId, SyncId sid)
        {
            Guid = id;
            NewPath = newPath;
            RoomId = roomId;
            OldPath = oldPath;
            ID = sid;
        }

        public bool Equals(RenameCandidate x, RenameCandidate y)
        {
            // Ordinal, case-sensitive Guid comparison.
            return x.Guid.Equals(y.Guid);
        }

        public int GetHashCode(RenameCandidate obj)
        {
            return obj.Guid.GetHashCode();
        }
    }

    /// <summary>
    /// Adds only the new parent folder id; everything else, including the comparer members, comes
    /// from RenameCandidate.
    /// </summary>
    internal class MoveCandidate : RenameCandidate
    {
        public long? NewParentFolderId { get; set; }
        public MoveCandidate(string id, string newPath, string oldPath, int roomId, long? newParentFolder, SyncId sid) : base(id, newPath, oldPath, roomId, sid)
        {
            NewParentFolderId = newParentFolder;
        }
    }

    internal class RenameQueue
    {
        private object m_CandidatesLock = new object();

        private List<RenameCandidate> m_RenameCandidates = new List<RenameCandidate>();

        internal void Add(RenameCandidate renameCandidate)
        {
            lock (m_CandidatesLock)
            {
                // No duplicate check: the same document can be queued more than once.
                m_RenameCandidates.Add(renameCandidate);
            }
        }

        internal List<RenameCandidate> GetCopy()
        {
            lock (m_CandidatesLock)
            {
                return m_RenameCandidates.ToList();
            }
        }

        internal void Remove(RenameCandidate renameCandidate)
        {
            lock (m_CandidatesLock)
            {
                m_RenameCandidates.Remove(renameCandidate);
            }
        }

        /// <summary>
        /// Rewrites only NewPath, case-sensitively, where oldPath is the whole path or a leading
        /// folder of it; OldPath is left alone.
        /// </summary>
        internal void RenamePath(string oldPath, string newPath)
        {
            lock (m_CandidatesLock)
            {
                foreach (var candidate in m_RenameCandidates)
                {
                    // Example: NewPath "C:\Sync\A\f.txt", oldPath "C:\Sync\A", newPath "C:\Sync\B"
                    // gives "C:\Sync\B\f.txt". Because matching is Ordinal, an oldPath that
                    // differs only in case changes nothing.
                    if (GarriRex.Utils.FileSysUtils.IsSameOrUnder(candidate.NewPath, oldPath, StringComparison.Ordinal))
                        candidate.NewPath = newPath + candidate.NewPath.Substring(oldPath.Length);
                }
            }
        }

        internal int Count
        {
            get
            {
                int candidatesCount = 0;
                lock (m_CandidatesLock)
                {
                    candidatesCount += m_RenameCandidates.Count;
                }

                return candidatesCount;
            }
        }

        internal bool Contains(string filePath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Exact NewPath match, ignoring case.
                contains = m_RenameCandidates.Any(candidate =>
                    string.Equals(candidate.NewPath, filePath, StringComparison.InvariantCultureIgnoreCase));
            }

            return contains;
        }

        internal bool ContainsOld(string filePath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                contains = m_RenameCandidates.Any(candidate =>
                    string.Equals(candidate.OldPath, filePath, StringComparison.InvariantCultureIgnoreCase));
            }

            return contains;
        }

        internal bool ContainsPartialPath(string folderPath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Needs both a case-insensitive substring match on NewPath and an existing file at
                // NewPath; File.Exists runs for each match while the lock is held.
                contains = m_RenameCandidates.Any(candidate =>
                    candidate.NewPath.ToLowerInvariant().Contains(folderPath.ToLowerInvariant()) && File.Exists(candidate.NewPath));
            }

            return contains;
        }

        internal int IndexOf(RenameCandidate renameCandidate)
        {
            lock (m_CandidatesLock)
            {
                // Reference match; returns -1 when this instance is not queued.
                return m_RenameCandidates.IndexOf(renameCandidate);
            }
        }
    }
}
