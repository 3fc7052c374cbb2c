/*
 * Defines the folder operations the sync engine queues (create, rename, move and delete), all
 * sharing a room id and local path, and a generic lock-guarded list that holds one kind of them.
 * Adding or removing a candidate also passes its affected path to FileSysUtils.RefreshPath
 * together with the sync root; for renames and moves that is the new path. Callers work on
 * snapshots from GetCopy outside the lock. RenamePath and RemoveDeletedCandidates keep queued
 * paths consistent when an enclosing folder is renamed or deleted, and the Contains family answers
 * path lookups with differing case and match rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarriRex.Utils;
using System.IO;

namespace DalmeDex.Engine.ContentModule
{
    using ManagedInterfaces;
    /// <summary>
    /// Base for every folder candidate; it has no Equals override, so only FolderCreateCandidate
    /// compares by value.
    /// </summary>
    internal abstract class FolderCandidate
    {
        public int RoomId { get; internal set; }
        public string LocalPath { get; internal set; }
    }

    internal class FolderDeleteCandidate : FolderCandidate
    {
        public long FolderId { get; internal set; }
        public FolderDeleteCandidate(int roomId, long fid, string localPath)
        {
            RoomId = roomId;
            LocalPath = localPath;
            FolderId = fid;
        }
    }

    internal class FolderCreateCandidate : FolderCandidate
    {
        /// <summary>
        /// null if room root.
        /// </summary>
        public long? ParentId { get; internal set; }
        public string Name { get; internal set; }
        public SyncId ID { get; set; }
        public FolderCreateCandidate(int room, string name, long? parentId, string localPath, SyncId sid)
        {
            RoomId = room;
            Name = name;
            LocalPath = localPath;
            ID = sid;
            ParentId = parentId;
        }

        /// <summary>
        /// Value equality used by FolderQueue.Add, Remove, Exists and IndexOf: same room, same name
        /// and local path ignoring case, and same parent id, where two null parents (room root)
        /// count as equal. ID is not compared, so queuing the same create again with a new SyncId
        /// counts as a duplicate.
        /// </summary>
        public override bool Equals(object obj)
        {
            var fcc = obj as FolderCreateCandidate;
            if (fcc == null) 
                return false;
            return (fcc.RoomId == RoomId && string.Equals(fcc.Name,Name, StringComparison.InvariantCultureIgnoreCase) && string.Equals(fcc.LocalPath, LocalPath, StringComparison.InvariantCultureIgnoreCase)) 
                && (ParentId.Equals(fcc.ParentId)) ? true : false;
        }
    }

    internal class FolderRenameCandidate : FolderCandidate
    {
        public string NewLocalPath { get; internal set; }
        public SyncId ID { get; set; }
        public long FolderId { get; internal set; }



        /// <summary>
        /// Last segment of NewLocalPath, e.g. "C:\Sync\R\New" gives "New".
        /// </summary>
        public string NewName { get { return Path.GetFileName(NewLocalPath); } }
        public FolderRenameCandidate(int room, long fid, string localPath, string newPath, SyncId sid)
        {
            NewLocalPath = newPath;
            RoomId = room;
            LocalPath = localPath;
            ID = sid;
            FolderId = fid;
        }
    }

    /// <summary>
    /// Inherits from FolderRenameCandidate, so FolderQueue treats it as a rename when it picks the
    /// path to refresh.
    /// </summary>
    internal class FolderMoveCandidate : FolderRenameCandidate
    {
        /// <summary>
        /// null if room root.
        /// </summary>
        public long? NewParentId { get; internal set; }
        public FolderMoveCandidate(int room, long fid, string localPath, string newPath, long? newParentId, SyncId sid) : 
            base(room, fid, localPath, newPath, sid)
        {
            NewParentId = newParentId;
        }
    }


    /// <summary>
    /// queued creators, renamers and movers.
    /// </summary>
    internal class FolderQueue<U> where U : FolderCandidate
    {
        private object m_CandidatesLock = new object();
        private List<U> m_Candidates = new List<U>();
        internal void Add(U candidate)
        {
            lock (m_CandidatesLock)
            {
                // A candidate that is equal by Equals is not added again, but the path refresh
                // below still runs.
                if (!m_Candidates.Contains(candidate))
                {
                    m_Candidates.Add(candidate);
                }
            }
            // Runs after the lock is released; for a rename or move candidate, NewLocalPath is
            // refreshed instead of LocalPath.
            string dirtyPath = candidate.LocalPath;
            if (candidate is FolderRenameCandidate)
                dirtyPath = (candidate as FolderRenameCandidate).NewLocalPath;
            FileSysUtils.RefreshPath(dirtyPath, WCFServer.Instance.SyncRootPath);
        }

        internal List<U> GetCopy()
        {
            lock (m_CandidatesLock)
            {
                return m_Candidates.ToList();
            }
        }

        internal bool Remove(U candidate)
        {
            bool removed = false;
            lock (m_CandidatesLock)
            {
                // False when no equal candidate was queued; the refresh still happens either way.
                removed = m_Candidates.Remove(candidate);
            }
            string dirtyPath = candidate.LocalPath;
            if (candidate is FolderRenameCandidate)
                dirtyPath = (candidate as FolderRenameCandidate).NewLocalPath;
            FileSysUtils.RefreshPath(dirtyPath, WCFServer.Instance.SyncRootPath);
            return removed;
        }

        internal bool Exists(U candidate)
        {
            lock (m_CandidatesLock)
            {
                return m_Candidates.Contains(candidate);
            }
        }

        /// <summary>
        /// Changes only LocalPath, with a case-sensitive replace of oldPath when it is the whole path or a parent folder.
        /// NewLocalPath and the renameRootPath flag are not used.
        /// </summary>
        internal void RenamePath(string oldPath, string newPath, bool renameRootPath)
        {
            lock (m_CandidatesLock)
            {
                foreach (var candidate in m_Candidates.ToList())
                {
                    // Example: LocalPath "C:\Sync\A\B", oldPath "C:\Sync\A", newPath "C:\Sync\X"
                    // gives "C:\Sync\X\B". The Ordinal check makes sure LocalPath really begins
                    // with oldPath in the same case before Substring cuts it off.
                    if (FileSysUtils.IsSameOrUnder(candidate.LocalPath, oldPath, StringComparison.Ordinal))
                        candidate.LocalPath = newPath + candidate.LocalPath.Substring(oldPath.Length);
                }
            }
        }

        /// <summary>
        /// Case-insensitive match on the folder itself and everything beneath it.
        /// </summary>
        internal void RemoveDeletedCandidates(string localFolderPath)
        {
            lock (m_CandidatesLock)
            {
                // Loops over a copy so that entries can be removed from m_Candidates inside the
                // loop.
                foreach (var candidate in m_Candidates.ToList())
                {
                    if (FileSysUtils.IsSameOrUnder(candidate.LocalPath, localFolderPath, StringComparison.InvariantCultureIgnoreCase))
                        m_Candidates.Remove(candidate);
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
                    candidatesCount += m_Candidates.Count;
                }

                return candidatesCount;
            }
        }

        internal bool ContainsPartialPath(string folderPath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Case-sensitive substring match anywhere in LocalPath.
                contains = m_Candidates.Any(candidate =>
                    candidate.LocalPath.Contains(folderPath));
            }

            return contains;
        }

        internal bool ContainsOld(string folderPath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Whole LocalPath match ignoring case, for any candidate type.
                contains = m_Candidates.Any(candidate =>
                    string.Equals(candidate.LocalPath, folderPath, StringComparison.InvariantCultureIgnoreCase));
            }

            return contains;
        }

        internal bool Contains(string folderPath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Exact type test: the rename branch is taken only for
                // FolderQueue<FolderRenameCandidate>, while a queue of FolderMoveCandidate goes to
                // the else branch.
                if (typeof(U) == typeof(FolderRenameCandidate))
                {
                    // Compares the path the folder has after an in-place rename, i.e. the
                    // directory of LocalPath joined with NewName: LocalPath "C:\Sync\R\Old" with
                    // NewName "New" gives "C:\Sync\R\New".
                    contains = m_Candidates.Any(candidate =>
                    string.Equals(Path.Combine(Path.GetDirectoryName(candidate.LocalPath), (candidate as FolderRenameCandidate).NewName), folderPath, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    contains = m_Candidates.Any(candidate =>
                    string.Equals(candidate.LocalPath, folderPath, StringComparison.InvariantCultureIgnoreCase));
                }
            }

            return contains;
        }

        internal int IndexOf(U renameCandidate)
        {
            lock (m_CandidatesLock)
            {
                // Uses Equals, so create candidates match by value and the other types by
                // reference; returns -1 when absent.
                return m_Candidates.IndexOf(renameCandidate);
            }
        }
    }
}
