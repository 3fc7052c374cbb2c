/*
 * Defines the sync engine's shared vocabulary and contracts: item and operation kinds, suggested
 * fixes, error and item-detail views, and an error handler. It also declares WCF contracts for
 * overlay icons and for file, folder, credential, logging, listing and initial-sync calls against
 * a repository. ISyncServerEx joins the overlay contract with a start, close and event-raising
 * lifecycle, while ISyncEngineServerBasic pairs it with a parameterless start and close.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    /// <summary>
    /// Three distinct values, File 0, Folder 1 and Workspace 2; every other name shares one of
    /// them, and default(ItemType) is File.
    /// </summary>
    public enum ItemType
    {
        File, Folder, Workspace,
        WorkSpace = Workspace, Room = Workspace,
        Directory = Folder, SubFolder = Folder
    };

    /// <summary>
    /// Only six distinct values, Create 0 to Update 5; every other name takes one of them, for
    /// example Modify equals Delete, Remove equals Download and COPY equals Create. None is 4, so
    /// default(OperationType) is Create rather than None.
    /// </summary>
    public enum OperationType
    {
        Create, Delete, Rename, Download, None, Update,
        Upload = Create, UPLOAD = Create, COPY = Create, AddRoom = Create,
        DELETE = Delete, RemoveRoom = Delete, Modify = Delete,
        Move = Rename, RenameRoom = Rename,
        Remove = Download,
        Edit = Update,
        ItemChange = None, IconOverlays = None, USER_ACTION = None
    };

    [ServiceContract]
    public interface ISyncEngineServer
    {
        [OperationContract]
        OverlayIcon GetOverlayIconForFile(string path);
        [OperationContract]
        string GetSyncRootFolder();
    }

    public interface ISyncId
    {
        void WriteToFile(string path);
    }

    /// <summary>
    /// Values run from None at 0 to ContactOwner at 19 in declared order, so inserting a member
    /// shifts every later number that may be stored or sent. The aliases reuse existing values:
    /// OpenGDrivePermissions is AddGDriveUploadPermissions (18) and RequestPermission is
    /// ContactAdmin (12).
    /// </summary>
    public enum SuggestedSolutionType
    {
        None, ResyncWorkspace, RequestAccessToWorkspace, CheckInternetConnection,
        DeleteFile, SaveOutOfWD, RemoveFromWdFolder, ReduceNameLength, ContactSupport,
        MoveFileToWs, RenameFolder, UploadUsingWebApp, ContactAdmin,
        MoveFileToDifferentLocation, SaveFileToDifferentLocation, ManualCopy, ChangeName,
        AddGDriveDownloadPermissions, AddGDriveUploadPermissions,
        ContactOwner,
        NONE = None, RESYNC = ResyncWorkspace, RefreshWorkspace = ResyncWorkspace,
        AccessRequest = RequestAccessToWorkspace, RequestNetworkAccess = CheckInternetConnection,
        SaveOutsideWDFolder = SaveOutOfWD, RemoveFileFromWdFolder = RemoveFromWdFolder,
        RequestReducingName = ReduceNameLength, CONTACT_SUPPORT = ContactSupport,
        MoveToWorkspace = MoveFileToWs, RequestPermission = ContactAdmin,
        RequestCopyingManually = ManualCopy, RequestRenaming = ChangeName,
        OpenGDrivePermissions = AddGDriveUploadPermissions
    };

    /// <summary>
    /// Gains the Unread flag from IUnreadable; only FullPath is settable, and Action and
    /// SuggestedSolution use the enums above, where alias names compare equal to their base value.
    /// </summary>
    public interface ISyncError : IUnreadable
    {
        string FullPath { get; set; }
        string ErrorType { get; }
        string FullErrorHTML { get; }
        string RoomName { get; }
        OperationType Action { get; }
        Exception InternalError { get; }
        string SuggestedSolutionString { get; }
        SuggestedSolutionType SuggestedSolution { get; }
        string Item { get; }
    }

    public interface ISyncItemDetails
    {
        ItemType DetailsType { get; set; }
        string WSName { get; set; }
        string FileName { get; set; }
        DateTime LastModified { get; set; }
        string Link { get; set; }
    }

    public interface ISyncErrorHandler
    {
        /// <summary>
        /// includeOnlySyncErrors defaults to true for C# callers that omit it.
        /// </summary>
        List<ISyncError> GetPermanentErrorsByPath(string path, bool includeOnlySyncErrors = true);
        void Reset();
        void MarkAllAsRead();
        bool IsPathValid(string docLocalPath, ItemType token, string currentPath, bool addErrors);
        event EventHandler ErrorRaisedEvent;
        event EventHandler NoErrorsEvent;
    }

    /// <summary>
    /// Every file and folder call takes the user's email and a bool? force, and parent ids are
    /// long?, so null is a legal value for either. The file calls that add, update, rename or move
    /// return a DateTime; DeleteFile and the folder calls return nothing.
    /// </summary>
    [ServiceContract]
    public interface ISyncPointServer
    {
        // File operations
        [OperationContract]
        DateTime AddFile(byte[] buffer, string docId, int roomId, long? parentFolderId, string fileName,
            string userEmail, bool? force, string wdFileSize);

        [OperationContract]
        string GetFile(string docId, string userEmail, bool? force);

        // Set credentials
        [OperationContract]
        void SetCredentials(string serverHostName, string userName, string password, string externalRepositoryUuid);

        /// <summary>
        /// Returns three values, while SetCredentials takes four; externalRepositoryUuid is not
        /// read back through this contract.
        /// </summary>
        [OperationContract]
        void GetCredentials(out string serverHostName, out string userName, out string password);

        [OperationContract]
        void ClearCredentials(string serverHostName, string userName, string password);

        [OperationContract]
        DateTime UpdateFile(string docId, string fileName, byte[] buffer, string userEmail, bool? force, string wdFileSize);

        [OperationContract]
        DateTime RenameFile(string docId, string newName, string userEmail, bool? force);

        [OperationContract]
        DateTime MoveFile(string docId, long? newParentId, string userEmail, bool? force);

        [OperationContract]
        void DeleteFile(string docId, string userEmail, bool? force);

        // Folder operations
        [OperationContract]
        void CreateFolder(long folderId, int room, long? parentFolderId, string folderName, string userEmail,
            bool? force);

        [OperationContract]
        void RenameFolder(long folderId, int room, string newName, string userEmail, bool? force);

        [OperationContract]
        void MoveFolder(long folderId, int room, long? newParentId, string userEmail, bool? force);

        [OperationContract]
        void DeleteFolder(long folderId, int room, string userEmail, bool? force);

        // Logging operation
        [OperationContract]
        void LogServer(DateTime date, LogLevel severity, uint code, string message);

        // Initial sync
        [OperationContract]
        InitialSyncState GetInitialSyncStateByRoom(int room, out string errorText);

        [OperationContract]
        InitialSyncState GetInitialSyncStateByDocId(string docId, out string errorText);

        [OperationContract]
        List<int> ListShares(string userEmail, List<int> externalRoomIds);

        [OperationContract]
        List<String> ListDataTree(string userEmail, long? parentFolderId, int room, ListDataTreeType entityType);

        [OperationContract]
        List<ListDataSingleEntity> ListDataSingleLevel(string userEmail, long? parentFolderId, int room);

        /// <summary>
        /// Takes and returns a list of FoldersInRoom, so the answer comes back in that same type
        /// rather than as separate flags.
        /// </summary>
        [OperationContract]
        List<FoldersInRoom> CanView(string userEmail, List<FoldersInRoom> foldersInRoom);

        [OperationContract]
        bool CanRead(string userEmail, int room, string documentId);
    }

    public delegate void AsyncUpload(int roomId, string folderPath, List<IPermittedEntity> permissions);

    /// <summary>
    /// Combines the two WCF operations of ISyncEngineServer with the lifecycle members of
    /// IWCFServerExOperations, which carry no OperationContract.
    /// </summary>
    public interface ISyncServerEx : ISyncEngineServer, IWCFServerExOperations
    {
        bool UnregisterSyncUser(bool showPopup);
    }

    public interface IWCFServerExOperations
    {
        /// <summary>
        /// Takes a firstTime flag, unlike ISyncEngineServerBasic.StartServer, which takes none.
        /// </summary>
        void StartServer(bool firstTime);

        bool ForceFullResync { get; set; }

        bool Started { get; }

        bool EnableRaisingEvents { get; set; }

        void CloseServer();
    }

    public interface ISyncEngineServerBasic : ISyncEngineServer
    {
        void StartServer();
        void CloseServer();
    }
}
