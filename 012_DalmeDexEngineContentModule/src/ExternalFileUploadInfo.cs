/*
 * Extends the upload data record with one read-only flag, SendNotification, set at construction.
 * Every other argument passes through unchanged, in the same order, to the base constructor.
 */
using WELSAVO.Interfaces;
using System;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
	class ExternalFileUploadInfo : SyncUploadInfo
    {
        /// <summary>
        /// The private setter fixes the flag once built, unlike the base record's public settable
        /// properties.
        /// </summary>
        public bool SendNotification { get; private set; }

        /// <summary>
        /// sendNotification comes before device, calcHash and hash, so a caller that passes those
        /// by position must supply it first. The defaults are false, PC_SRV, false and null.
        /// </summary>
        public ExternalFileUploadInfo(string name,
                                        long? folder,
                                        int roomId,
                                        string docId,
                                        string versionId,
                                        string fullPath,
                                        IUploadKey key,
                                        long size,
                                        DateTime lastWriteTime,
                                        OperationType opType,
                                        bool sendNotification = false,
                                        DeviceType device = DeviceType.PC_SRV,
                                        bool calcHash = false,
                                        string hash = null)
            : base( name,
                    folder,
                    roomId,
                    docId,
                    versionId,
                    fullPath,
                    key,
                    size,
                    lastWriteTime,
                    opType,
                    device,
                    calcHash,
                    hash)
        {
            SendNotification = sendNotification;
        }
    }
}
