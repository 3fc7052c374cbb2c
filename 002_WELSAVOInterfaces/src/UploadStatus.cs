/*
 * Lists upload states and outcomes, numbered implicitly from Unknown (0) to WebClientException
 * (35), followed by aliases.
 */
namespace WELSAVO.Interfaces
{
    public enum UploadStatus
    {
        /// <summary>
        /// Values follow position, so inserting or reordering a member shifts every later number;
        /// for example, Completed is 3 only because three names come before it.
        /// </summary>
        Unknown,
        ConversionFailed,
        AfterConversionBeforeSubmit,
        Completed,
        NetworkError,
        Uploading,
        Converting,
        UpdatingPermissions,
        Ready,
        Canceled,
        Removed,
        AlreadyExists,
        SubmitFailed,
        NoPermissions,
        WSDoesntExist,
        DocumentNotInCorrectRoom,
        SealedWithWrongKey,
        FileLocked,
        ContentEmpty,
        NoSecureTransfer,
        AlreadyExistsUnsealed,
        ExternalRepositoryError,
        PolicyError,
        RejectedByDLP,
        ReadyForPreview,
        UploadComplete,
        ProcessingError,
        Processing,
        AccessDenied,
        Forbidden,
        PolicyUpdateRequired,
        ToMyDocsLimit,
        ToServerLimit,
        UnAuthorized,
        UnknownFile,
        WebClientException,

        // Names the callers use for the same outcomes.
        Success = Completed,
        /// <summary>
        /// Aliases reuse values: Success equals Completed (3), not UploadComplete (25), and
        /// ToString may print either name.
        /// </summary>
        OperationCancelled = Canceled,
        EngineExchange_DLPRejectFiles = RejectedByDLP,
        EngineExchange_DocumentCreationPolicyError = PolicyError,
        EngineEmbedding_SourceFileIsLocked = FileLocked
    }
}
