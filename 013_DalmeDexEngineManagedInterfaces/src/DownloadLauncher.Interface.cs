/*
 * Declares the WCF contract through which a client asks a download host to sync rooms, open views
 * of a path, query permissions, locks and annotations, and send, copy or share files. Almost every
 * member carries OperationContract and so travels over the service channel, and results with
 * several parts come back as out parameters in the same reply. The two-argument FirstTimeDownload
 * overload has no OperationContract. It is therefore reachable only by code holding an
 * implementation directly, and the contract never has two operations with one name, which WCF
 * rejects unless one is renamed.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [ServiceContract]
    public interface IDownloadLauncher
    {
        /// <summary>
        /// A HashSet holds each room name at most once, so a single call never repeats a room.
        /// </summary>
        [OperationContract] void Download(HashSet<String> roomNames, bool force);
        [OperationContract] void FirstTimeDownload(bool isFirstTime);
        void FirstTimeDownload(bool isFirstTime, bool isSwitch);
        [OperationContract] void OpenDirActivity(String p);
        [OperationContract] void OpenDocLink(String p);
        [OperationContract] void OpenFileActivity(String p);
        [OperationContract] void OpenQuickShare(String p);
        [OperationContract] void OpenVersionsAndAnnotations(String p);
        [OperationContract] void OpenViewInWebFolder(String p);
        [OperationContract] void OpenViewInWebRoom(String p);
        [OperationContract] void RemoveWorkspace(String p);
        [OperationContract] void ShowDetails(String p);
        [OperationContract] void ReSync(String p);
        [OperationContract] void OpenMyDocuments();
        [OperationContract] bool IsRoomSynced(String room);
        /// <summary>
        /// The return value and all twelve out flags travel back in one call, so callers avoid a
        /// round trip per permission.
        /// </summary>
        [OperationContract] bool GetUserPermissionsForRoom(String path, out bool isAdmin, out bool canDeleteWS, out bool isViewer, out bool isDocOriginal, out bool canCopyToExchange, out bool isPersonalWS, out bool isExternalWS, out bool canTrackActivity, out bool canSendFile, out bool canLockFiles, out bool canUnlockFiles, out bool isFileSynced);
        [OperationContract] void SyncOutsideFolder(String path);
        [OperationContract] bool CanUserCreateWS();
        [OperationContract] bool SendViaExchangeEnabled();
        [OperationContract] void ShareOutsideFolder(String path);
        [OperationContract] void SendOutsideFile(String path);
        [OperationContract] void SyncOutsideFile(String path);
        [OperationContract] void SendWSFile(String path);
        /// <summary>
        /// The method returns void, so all eight flags reach the caller only through the out
        /// parameters of the one reply.
        /// </summary>
        [OperationContract] void GetGeneralUserPermissions(String path, out bool canSendViaExchange, out bool fileSupported, out bool canCreateWS, out bool hasPersonalWS, out bool fileConvertible, out bool isConnectedToServer, out bool canSignWithDocuSign, out bool itemInSyncedFolder);
        [OperationContract] void UnHideWS(String path);
        [OperationContract] void GetLink(String path);
        [OperationContract] void CopyOutsideFile(String path);
        [OperationContract] void CopyOutsideFolder(String path);
        [OperationContract] void CopyShareOutsideFolder(String path);
        /// <summary>
        /// The out flags report whether a sync id exists, whether annotations are available and
        /// whether the local PDF exists, alongside the overall result.
        /// </summary>
        [OperationContract] bool HasAnnotations(String path, out bool syncIDExists, out bool annotationsAvailable, out bool localPDFExists);
        [OperationContract] bool HasValidSyncId(String localPath);
        /// <summary>
        /// Besides the bool result, lockingUser comes back as an out value in the same reply.
        /// </summary>
        [OperationContract] bool IsLocked(String path, out String lockingUser);
        [OperationContract] void ShowAnnotations(String path);
        [OperationContract] void Annotate(String path);
        /// <summary>
        /// Takes an array, so several strings go to the host in one call instead of one call each.
        /// </summary>
        [OperationContract] void UploadToWorkspace(String[] path);
        [OperationContract] void LockFile(String path);
        [OperationContract] void UnlockFile(String path);
        [OperationContract] bool AnnotationsAreDownloading(String docPath);
        [OperationContract] bool IsInstancePaused();
        /// <summary>
        /// Unlike most operations here, this one takes a List, so m_Files can name several files in
        /// a single call.
        /// </summary>
        [OperationContract] void SignWithDocuSign(List<String> m_Files);
        [OperationContract] bool ServerHasNewShare();
    }
}
