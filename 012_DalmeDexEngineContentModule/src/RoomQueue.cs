/*
 * Queues room operations, each queue serving one OperationType fixed at construction. The type
 * picks the equality comparer of the backing HashSet, which decides what counts as a duplicate in
 * Add and which entry Remove drops: room name for adding rooms, room id with old name for renames,
 * and room id for removals and any other type. Contains follows the same split, with a hash lookup
 * by name for AddRoom and a case-insensitive scan of Name otherwise. Every access goes through one
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeDex.Engine.ContentModule
{
    internal class RoomCandidate
    {
        public int RoomId { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string OldName { get; private set; }

        /// <summary>
        /// Description and OldName default to empty strings, not null.
        /// </summary>
        public RoomCandidate(int id, string name, string description = "", string oldName = "")
        {
            RoomId = id;
            Name = name;
            Description = description;
            OldName = oldName;
        }
    }

    class RoomCandidateEqualityComparerByRoomIDAndName : IEqualityComparer<RoomCandidate>
    {
        public bool Equals(RoomCandidate x, RoomCandidate y)
        {
            // The name compared here is OldName, ordinal and case-sensitive; GetHashCode uses only
            // RoomId, which stays consistent with this Equals.
            return (x.RoomId == y.RoomId) && (x.OldName == y.OldName);
        }

        public int GetHashCode(RoomCandidate room)
        {
            return room.RoomId.GetHashCode();
        }
    }

    class RoomCandidateEqualityComparerByRoomID : IEqualityComparer<RoomCandidate>
    {
        public bool Equals(RoomCandidate x, RoomCandidate y)
        {
            return x.RoomId == y.RoomId;
        }

        public int GetHashCode(RoomCandidate room)
        {
            return room.RoomId.GetHashCode();
        }
    }

    class RoomCandidateEqualityComparerByRoomName : IEqualityComparer<RoomCandidate>
    {
        public bool Equals(RoomCandidate x, RoomCandidate y)
        {
            // Ordinal, case-sensitive name comparison; the room id plays no part.
            return x.Name == y.Name;
        }

        public int GetHashCode(RoomCandidate room)
        {
            return room.Name.GetHashCode();
        }
    }

    internal class RoomQueue
    {
        private object m_CandidatesLock = new object();
        private HashSet<RoomCandidate> m_Candidates;
        private ManagedInterfaces.OperationType m_Type;

        public RoomQueue(ManagedInterfaces.OperationType type)
        {
            m_Type = type;
            switch (type)
            {
                case ManagedInterfaces.OperationType.AddRoom:
                    m_Candidates = new HashSet<RoomCandidate>(new RoomCandidateEqualityComparerByRoomName());
                    break;
                case ManagedInterfaces.OperationType.RenameRoom:
                    m_Candidates = new HashSet<RoomCandidate>(new RoomCandidateEqualityComparerByRoomIDAndName());
                    break;
                // Default sits on the RemoveRoom branch, so any other OperationType is keyed by
                // room id.
                default:
                case ManagedInterfaces.OperationType.RemoveRoom:
                    m_Candidates = new HashSet<RoomCandidate>(new RoomCandidateEqualityComparerByRoomID());
                    break;
            }
        }

        internal void Add(RoomCandidate candidate)
        {
            lock (m_CandidatesLock)
            {
                // HashSet.Add keeps the stored equal entry and discards the new one, so a second
                // AddRoom candidate with the same name but a different description is dropped.
                m_Candidates.Add(candidate);
            }
        }

        internal List<RoomCandidate> GetCopy()
        {
            lock (m_CandidatesLock)
            {
                return m_Candidates.ToList();
            }
        }

        internal void Remove(RoomCandidate candidate)
        {
            lock (m_CandidatesLock)
            {
                // Removes whichever stored entry the comparer considers equal, which need not be
                // the same instance.
                m_Candidates.Remove(candidate);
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

        internal bool ContainsOldName(string oldName)
        {
            lock (m_CandidatesLock)
            {
                // Scans every entry; OldName is an empty string for candidates built without one.
                return m_Candidates.Any(candidate =>
                    string.Equals(candidate.OldName, oldName, StringComparison.InvariantCultureIgnoreCase));
            }
        }

        internal bool Contains(string name)
        {
            bool contains = false;
            lock (m_CandidatesLock)
            {
                switch (m_Type)
                {
                    case ManagedInterfaces.OperationType.AddRoom:
                        // The AddRoom comparer looks only at Name, so the room id given here plays
                        // no part and the lookup is case-sensitive, unlike the scan in the default
                        // branch.
                        RoomCandidate pattern = new RoomCandidate(0, name);
                        contains = m_Candidates.Contains(pattern);
                        break;
                    default:
                        contains = m_Candidates.Any(candidate =>
                            string.Equals(candidate.Name, name, StringComparison.InvariantCultureIgnoreCase));
                        break;
                }
                
            }

            return contains;
        }
    }
}
