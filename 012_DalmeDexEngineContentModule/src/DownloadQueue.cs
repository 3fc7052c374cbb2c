/*
 * Tracks downloads by StatusRecord ID in two dictionaries guarded by one lock. Records wait in the
 * unstarted set after AddCandidate, move to the started set with status InProgress in
 * CandidateDownloadStarted, and leave it through CandidateDownloadFailed or
 * CandidateDownloadFinished. A failed download is only dropped, not put back to wait, so a retry
 * needs a new AddCandidate. Count adds up both sets and Clear empties both.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DalmeDex.UI.Sync;

namespace DalmeDex.Engine.ContentModule
{
    public class DownloadQueue
    {
        private object m_CandidatesLock = new object();
        private Dictionary<string, StatusRecord> m_UnstartedCandidates = new Dictionary<string, StatusRecord>();
        private Dictionary<string, StatusRecord> m_StartedCandidates = new Dictionary<string, StatusRecord>();

        public void AddCandidate(StatusRecord candidate)
        {
            lock (m_CandidatesLock)
            {
                // A second record with an ID that is already waiting is ignored and the first one
                // kept; IDs that have already started are not checked here.
                if (!m_UnstartedCandidates.ContainsKey(candidate.ID))
                {
                    m_UnstartedCandidates.Add(candidate.ID, candidate);
                }
            }
        }

        public List<StatusRecord> GetUnstartedCandidates()
        {
            lock (m_CandidatesLock)
            {
                var result = new List<StatusRecord>();
                foreach (var pair in m_UnstartedCandidates)
                {
                    // Skips IDs that are also in the started set, which can happen when
                    // AddCandidate is called again for an ID that has since started.
                    if (!m_StartedCandidates.ContainsKey(pair.Key))
                    {
                        result.Add(pair.Value);
                    }
                }

                return result;
            }
        }

        public void CandidateDownloadStarted(string id)
        {
            lock (m_CandidatesLock)
            {
                // An ID that is not waiting, including one already started, leaves both sets
                // unchanged.
                if (m_UnstartedCandidates.ContainsKey(id))
                {
                    var candidate = m_UnstartedCandidates[id];
                    candidate.OperationStatus = SyncOperationStatus.InProgress;
                    m_UnstartedCandidates.Remove(id);

                    m_StartedCandidates[id] = candidate;
                }
            }
        }

        public StatusRecord GetStartedCandidate(string id)
        {
            lock (m_CandidatesLock)
            {
                // Throws KeyNotFoundException when the ID has not started or has already finished
                // or failed.
                return m_StartedCandidates[id];
            }
        }

        public List<StatusRecord> GetStartedCandidates()
        {
            lock (m_CandidatesLock)
            {
                // Returns a new list, but the StatusRecord objects in it are the ones the queue
                // holds.
                return m_StartedCandidates.Values.ToList();
            }
        }

        public void CandidateDownloadFailed(string id)
        {
            lock (m_CandidatesLock)
            {
                m_StartedCandidates.Remove(id);
            }
        }

        /// <summary>
        /// Removes the started download with this ID (the document guid, as with
        /// CandidateDownloadStarted); an unknown ID is ignored.
        /// </summary>
        public void CandidateDownloadFinished(string id)
        {
            lock (m_CandidatesLock)
            {
                m_StartedCandidates.Remove(id);
            }
        }

        internal int Count
        {
            get
            {
                int candidatesCount = 0;
                lock (m_CandidatesLock)
                {
                    candidatesCount += m_UnstartedCandidates.Count;
                    candidatesCount += m_StartedCandidates.Count;
                }

                return candidatesCount;
            }
        }

        internal void Clear()
        {
            lock (m_CandidatesLock)
            {
                m_StartedCandidates.Clear();
                m_UnstartedCandidates.Clear();
            }
        }
    }
}
