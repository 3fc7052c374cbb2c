/*
 * Holds files waiting to be deleted, each a DeleteCandidate of document id, room id and local
 * path, in a list that every member reads or changes only under one lock object. Callers take a
 * snapshot with GetCopy, work on it outside the lock and then drop finished entries with Remove.
 * RenamePath and RemoveDeletedCandidates keep the queued paths in step with folders that were
 * renamed or deleted meanwhile. Contains and ContainsPartialPath answer path lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Has no Equals override, so List lookups and Remove match a candidate only by reference, i.e.
    /// the very instance taken from GetCopy.
    /// </summary>
    internal class DeleteCandidate
    {
        public string Guid { get; set; }
        public string Path { get; set; }
        public int RoomId { get; set; }
        public DeleteCandidate(string docId, int roomId, string path)
        {
            Guid = docId;
            RoomId = roomId;
            Path = path;
        }
    }

    internal class DeleteQueue
    {
        private object m_CandidatesLock = new object();

        private List<DeleteCandidate> m_DeleteCandidates = new List<DeleteCandidate>();

        internal List<DeleteCandidate> GetCopy()
        {
            lock (m_CandidatesLock)
            {
                // ToList builds a new list, so callers can enumerate it while other threads add or
                // remove entries; the candidate objects inside are the same instances the queue
                // holds.
                return m_DeleteCandidates.ToList();
            }
        }

        internal void Add(string docId, int roomId, string path)
        {
            lock (m_CandidatesLock)
            {
                m_DeleteCandidates.Add(new DeleteCandidate(docId, roomId, path));
            }
        }

        internal void Remove(DeleteCandidate candidate)
        {
            lock (m_CandidatesLock)
            {
                m_DeleteCandidates.Remove(candidate);
            }
        }

        internal void RenamePath(string oldPath, string newPath)
        {
            lock (m_CandidatesLock)
            {
                // Matching is done on lowercased text, and every candidate's Path is written back
                // lowercased, whether or not it lay under oldPath. Example: Path
                // "C:\Sync\A\f.txt", oldPath "C:\Sync\A", newPath "C:\Sync\B" gives
                // "c:\sync\b\f.txt".
                string lowerOldPath = oldPath.ToLower();
                string lowerNewPath = newPath.ToLower();
                foreach (var candidate in m_DeleteCandidates)
                {
                    string lowerPath = candidate.Path.ToLower();
                    candidate.Path = GarriRex.Utils.FileSysUtils.IsSameOrUnder(lowerPath, lowerOldPath, StringComparison.Ordinal)
                        ? lowerNewPath + lowerPath.Substring(lowerOldPath.Length)
                        : lowerPath;
                }
            }
        }

        /// <summary>
        /// Removes every candidate whose path is localFolderPath or lies under it, ignoring case.
        /// Siblings are not matched, e.g. "C:\A" does not match "C:\AB\x".
        /// </summary>
        internal void RemoveDeletedCandidates(string localFolderPath)
        {
            lock (m_CandidatesLock)
            {
                // Iterates a copy because removing from the list inside a foreach over that same
                // list would throw InvalidOperationException.
                foreach (var candidate in m_DeleteCandidates.ToList())
                {
                    if(GarriRex.Utils.FileSysUtils.IsSameOrUnder(candidate.Path.ToLower(), localFolderPath.ToLower(), StringComparison.Ordinal))
                        m_DeleteCandidates.Remove(candidate);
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
                    candidatesCount += m_DeleteCandidates.Count;
                }

                return candidatesCount;
            }
        }

        internal bool Contains(string filePath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Exact whole-path match, ignoring case.
                contains = m_DeleteCandidates.Any(x => string.Equals(x.Path, filePath, StringComparison.InvariantCultureIgnoreCase));
            }

            return contains;
        }

        internal bool ContainsPartialPath(string folderPath)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                // Substring match anywhere in the path, not only as a leading folder, so "Doc"
                // also matches "C:\MyDocs\x".
                contains = m_DeleteCandidates.Any(x => x.Path.ToLowerInvariant().Contains(folderPath.ToLowerInvariant()));
            }

            return contains;
        }
    }

    
}
