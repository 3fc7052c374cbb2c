/*
 * Describes a file queued for upload or update: its local path, target parent folder and room,
 * last update time and operation type, plus fields for a temp path, hash, SyncId and frozen or
 * in-progress flags. ManualUploadCandidate adds a notification flag and a batch id.
 */
using WELSAVO.Interfaces;
using System;
using System.Collections.Generic;

namespace DalmeDex.Engine.ContentModule
{
    using ManagedInterfaces;
    internal class UploadOrUpdateCandidate : IEqualityComparer<UploadOrUpdateCandidate>
    {
        public string LocalPath { get; internal set; }
        
        /// <summary>
        /// null if should be uploaded to room root.
        /// </summary>
        public long? ParentFolder { get; internal set; }
        public IVDR Room { get; private set; }
        public bool DuringUpload { get; internal set; }
        
        public string TmpPath { get; internal set; }
        public bool IsFrozen { get; internal set; }
        public string Hash { get; internal set; }
        public SyncId ID { get; internal set; }
        public DateTime LastUpdate { get; internal set; }
        public OperationType OpType { get; internal set; }
        /// <summary>
        /// TmpPath, IsFrozen, Hash, ID and DuringUpload are not set here and keep their default
        /// values.
        /// </summary>
        public UploadOrUpdateCandidate(string local, long? folderId, IVDR room, DateTime lastUpdateDate, OperationType ot)
        {
            LocalPath = local;
            ParentFolder = folderId;
            Room = room;
            LastUpdate = lastUpdateDate;
            OpType = ot;
        }

        /// <summary>
        /// Compares LocalPath ordinally and case-sensitively; it applies only where a candidate is
        /// passed as the comparer, since Equals(object) is not overridden.
        /// </summary>
        public bool Equals(UploadOrUpdateCandidate x, UploadOrUpdateCandidate y)
        {
            return x.LocalPath.Equals(y.LocalPath);
        }

        public int GetHashCode(UploadOrUpdateCandidate obj)
        {
            // A null LocalPath hashes to 0.
            return obj.LocalPath == null ? 0 : obj.LocalPath.GetHashCode();
        }
    }
    internal class ManualUploadCandidate : UploadOrUpdateCandidate
    {
        public bool SendNotification { get; internal set; }
        public string BatchGuid { get; private set; }
        public ManualUploadCandidate(string local, long? folderId, IVDR room, DateTime lastUpdateDate, OperationType ot, bool sendNotification, string batchGuid)
            : base(local, folderId, room, lastUpdateDate, ot)
        {
            // BatchGuid has a private setter, so only this constructor sets it, while
            // SendNotification can still be changed inside the assembly.
            SendNotification = sendNotification;
            BatchGuid = batchGuid;
        }
    }
}
