/*
 * Splits the upload manager into a common part and a UI-facing part. The common part covers
 * stopping uploads, counts, the server address, locked-file read state and refresh. IUploadManager
 * adds the current screen, remaining counts, a permission check and manual uploads into a room
 * folder.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IUploadManagerCommon
    {
        void StopSingleUpload(String id);
        int UploadsCount { get; }
        String ServerUrl { get; }
        void RefreshAllSyncingFiles();
        void OpenPersonalWS();
        int GetUnreadLockedFilesCount();
        void MarkAllLockedFilesAsRead();
        void StopAllUploads();
    }

    public interface IUploadManager: IUploadManagerCommon
    {
        IBaseForm CurrentScreen { get; set; }  
        void GetRemainingCountAndSize(out int count, out long remainingBytes);
        List<string> GetLockedFileNames();
        /// <summary>
        /// OperationType aliases share values, so passing Upload asks the same question as Create;
        /// parentFolderId may be null.
        /// </summary>
        bool PermittedToOpInRoom(IVDR room, long? parentFolderId, OperationType opType, ItemType itemType);
        bool SimultanousUploads { get; set; }
        void AddManualUpload(String filepath, IVDR room, long? parentFolderId, bool sendNotification, string batchGuid);
    }
}
