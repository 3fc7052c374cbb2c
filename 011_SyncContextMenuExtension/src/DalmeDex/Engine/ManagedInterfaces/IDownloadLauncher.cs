/*
 * Declares a WCF service contract whose operations a client invokes across a channel. Most
 * operations take one string and return nothing. Every operation that returns a value returns
 * bool. Several operations also report state through out parameters, which WCF sends back in the
 * reply message together with any result.
 */
using System.ServiceModel;

namespace DalmeDex.Engine.ManagedInterfaces 
{
    [ServiceContract()]
    public interface IDownloadLauncher
    {
        [OperationContract()]
        void FirstTimeDownload(bool isFirstTime);

        [OperationContract()]
        void OpenDocLink(string p);

        [OperationContract()]
        void OpenFileActivity(string p);

        [OperationContract()]
        void OpenQuickShare(string p);

        [OperationContract()]
        void OpenVersionsAndAnnotations(string p);

        [OperationContract()]
        void OpenViewInWebFolder(string p);

        [OperationContract()]
        void OpenViewInWebRoom(string p);

        [OperationContract()]
        void RemoveWorkspace(string p);

        [OperationContract()]
        void ShowDetails(string p);

        [OperationContract()]
        void ReSync(string p);

        [OperationContract()]
        void OpenMyDocuments();

        [OperationContract()]
        bool IsRoomSynced(string room);

        /// <summary>
        /// Returns a bool and fills twelve out flags for the given path, so a caller gets every
        /// flag from one round trip instead of one request per flag.
        /// </summary>
        [OperationContract()]
        bool GetUserPermissionsForRoom(string path,
                                       out bool isAdmin,
                                       out bool canDeleteWS,
                                       out bool isViewer,
                                       out bool isDocOriginal,
                                       out bool canCopyToExchange,
                                       out bool isPersonalWS,
                                       out bool isExternalWS,
                                       out bool canTrackActivity,
                                       out bool canSendFile,
                                       out bool canLockFiles,
                                       out bool canUnlockFiles,
                                       out bool isFileSynced);

        [OperationContract()]
        void SyncOutsideFolder(string path);

        [OperationContract()]
        void ShareOutsideFolder(string path);

        [OperationContract()]
        void SendOutsideFile(string path);

        [OperationContract()]
        void SyncOutsideFile(string path);

        [OperationContract()]
        void SendWSFile(string path);

        /// <summary>
        /// Reports its eight flags only through out parameters, since the method itself returns
        /// nothing.
        /// </summary>
        [OperationContract()]
        void GetGeneralUserPermissions(string path,
                                       out bool canSendViaExchange,
                                       out bool fileSupported,
                                       out bool canCreateWS,
                                       out bool hasPersonalWS,
                                       out bool fileConvertible,
                                       out bool isConnectedToServer,
                                       out bool canSignWithDocuSign,
                                       out bool itemInSyncedFolder);

        [OperationContract()]
        void UnHideWS(string path);

        [OperationContract()]
        void GetLink(string path);

        [OperationContract()]
        void CopyOutsideFile(string path);

        [OperationContract()]
        void CopyOutsideFolder(string path);

        [OperationContract()]
        void CopyShareOutsideFolder(string path);

        [OperationContract()]
        bool HasAnnotations(string path, out bool syncIDExists, out bool annotationsAvailable, out bool localPDFExists);

        [OperationContract()]
        bool HasValidSyncId(string localPath);

        [OperationContract()]
        bool IsLocked(string path, out string lockingUser);

        [OperationContract()]
        void ShowAnnotations(string path);

        [OperationContract()]
        void Annotate(string path);

        /// <summary>
        /// Takes an array, so a caller can pass several paths in one request.
        /// </summary>
        [OperationContract()]
        void UploadToWorkspace(string[] path);

        /// <summary>
        /// This two-argument overload has no [OperationContract], so it is not a service operation.
        /// Implementers must still provide it, but clients on the channel can call only the
        /// one-argument FirstTimeDownload.
        /// </summary>
        void FirstTimeDownload(bool isFirstTime, bool isSwitch);

        [OperationContract()]
        void LockFile(string path);

        [OperationContract()]
        void UnlockFile(string path);

        [OperationContract()]
        bool AnnotationsAreDownloading(string docPath);

        [OperationContract()]
        bool IsInstancePaused();

        /// <summary>
        /// Takes a list, so several files go in one request; the parameter keeps its field-style
        /// name m_Files.
        /// </summary>
        [OperationContract()]
        void SignWithDocuSign(System.Collections.Generic.List<string> m_Files);

        [OperationContract()]
        bool ServerHasNewShare();
    }
}
