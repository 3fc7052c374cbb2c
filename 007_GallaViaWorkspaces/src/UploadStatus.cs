/*
 * Holds both the stages and the outcomes of an upload. Progress states such as Uploading,
 * Converting and UpdatingPermissions sit beside Completed, Canceled and many failure reasons, so
 * callers must check the value instead of assuming progress.
 */
namespace GallaVia.Workspaces
{
    /// <summary>
    /// Status of an upload.
    /// </summary>
    public enum UploadStatus
    {
        /// <summary>
        /// Zero is Unknown, so a default value claims no stage.
        /// </summary>
        Unknown = 0,
        ConversionFailed = 1,
        AfterConversionBeforeSubmit = 2,
        Completed = 3,
        NetworkError = 4,
        Uploading = 5,
        Converting = 6,
        UpdatingPermissions = 7,
        Ready = 8,
        Canceled = 9,
        Removed = 10,
        AlreadyExists = 11,
        SubmitFailed = 12,
        NoPermissions = 13,
        WSDoesntExist = 14,
        DocumentNotInCorrectRoom = 15,
        SealedWithWrongKey = 16,
        FileLocked = 17,
        ContentEmpty = 18,
        NoSecureTransfer = 19,
        AlreadyExistsUnsealed = 20,
        ExternalRepositoryError = 21,
        PolicyError = 22,
        RejectedByDLP = 23,
        FolderDoesntExist = 24,
        SealedDocumentDoesntExist = 25,
        TransientPathDoesntExist = 26,
        DocumentAlreadySealed = 27,
        CantUpdateWithOtherSealed = 28
    }
}
