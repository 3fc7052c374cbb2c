using System;

namespace WELSAVO.Interfaces
{
    /// <summary>
    /// The plan and policy settings for the signed-in user. They cover file types, upload mode,
    /// download rights, sharing defaults, sync limits and authentication options. Several flags
    /// come in pairs for Exchange and workspaces, and IsSecurityTransferNotAllowed is obsolete in
    /// favour of that pair. SecurityTransferMode is a raw int; its documented values are 0, 1 and
    /// 3, with no 2. SyncUploadLimit and SyncDownloadLimit are nullable megabyte counts, so null
    /// means no limit was given. DownloadOriginalMode and DownloadProtectedMode are PermissionMode
    /// values, so Default is a third state alongside Disabled and Allowed. FlashPath, Guid and
    /// AllowPasswordAuthentication are read-only.
    /// </summary>
    public interface IUserPlan
    {
        /// <summary>
        /// Extensions the plan accepts for upload.
        /// </summary>
        string[] SupportedFileTypes { get; set; }
        /// <summary>
        /// Types allowed through secure transfer. This list is kept apart from SupportedFileTypes.
        /// </summary>
        string[] SecureTransferFileTypes { get; set; }

        /// <summary>
        /// Whether the non-controllable file type is not allowed for submission
        /// </summary>
        [Obsolete("Deprecated, please use either ExchangeNonControllableTypesNotAllowed or WSNonControllableTypesNotAllowed instead")]
        bool IsSecurityTransferNotAllowed { get; set; }

        /// <summary>
        /// Whether to allow the usage of non-controllable documents in Secure Send
        /// </summary>
        bool ExchangeNonControllableTypesNotAllowed { get; set; }

        /// <summary>
        /// Whether to allow Non-Controllable file types on Workspaces
        /// </summary>
        bool WSNonControllableTypesNotAllowed { get; set; }

        /// <summary>
        /// Whether the security transfer file is not converted to a V.file (must have Alnoren installed to view electronic files)
        /// </summary>
        bool IsSecureTransferFileNotConverted { get; set; }
        
        /// <summary>
        /// Mode of upload. 0 for secure transfer, 1 for document uploader, 3 for data controlled upload
        /// </summary>
        int SecurityTransferMode { get; set; }

        /// <summary>
        /// Whether the uploader is enabled with advanced rights mode
        /// </summary>
        bool EnableUploaderAdvancedMode { get; set; }

        /// <summary>
        /// Email subject of secure send email
        /// </summary>
        string EmailSubject { get; set; }

        /// <summary>
        /// Email note of secure send email
        /// </summary>
        string EmailNote { get; set; }

        /// <summary>
        /// Keeps the device id used by the client to authenticate with
        /// </summary>
        string DeviceID { get; set; }

        /// <summary>
        /// Gets the flash installation path
        /// </summary>
        string FlashPath { get; }

        /// <summary>
        /// Whether watermark is enabled
        /// </summary>
        bool IsWatermarkDefault { get; set; }

        /// <summary>
        /// Whether to use the device id for authentication or not. If false then it uses only email and name information.
        /// </summary>
        bool UseDeviceIdAuthenticatetion { get; set; }


        /// <summary>
        /// Whether to enable password authentication
        /// </summary>
        bool AllowPasswordAuthentication { get; }

        /// <summary>
        /// Whether sync is enabled
        /// </summary>
        bool IsSyncEnabled { get; set; }

        /// <summary>
        /// Whether outlook send is enabled
        /// </summary>
        bool IsOutlookSendEnabled { get; set; }

        /// <summary>
        /// Original permission mode
        /// </summary>
        PermissionMode DownloadOriginalMode { get; set; }

        /// <summary>
        /// Protected permission mode
        /// </summary>
        PermissionMode DownloadProtectedMode { get; set; }

        /// <summary>
        /// Whether to allow the users to create a new sync workspace
        /// </summary>
        bool CanCreateSyncWS { get; set; }

        /// <summary>
        /// Whether to allow the users to delete a sync workspace
        /// </summary>
        bool CanDeleteSyncWS { get; set; }

        /// <summary>
        /// Whether to allow original download in all workspaces
        /// </summary>
        bool AllowDownloadOriginal { get; set; }

        /// <summary>
        /// Whether to allow protected download in all workspaces
        /// </summary>
        bool AllowDownloadProtected { get; set; }

        /// <summary>
        /// Default exchange permissions
        /// </summary>
        IExchangePermissions DefaultExchangePermissions { get; set; }

        /// <summary>
        /// Whether to enable Auto Complete in workspaces
        /// </summary>
        bool WSAutoComplete { get; set; }

        /// <summary>
        /// Whether to enable Auto Complete in Exchange
        /// </summary>
        bool ExchangeAutoComplete { get; set; }

        /// <summary>
        /// Whether simple share is enabled
        /// </summary>
        bool SimpleShareEnabled { get; set; }

        /// <summary>
        /// Whether simple share is default
        /// </summary>
        bool SimpleShareDefault { get; set; }

        /// <summary>
        /// Whether the WD sentitems specific capabilities are enabled
        /// </summary>
        bool EnableWDSentItems { get; set; }

        /// <summary>
        /// Logged in user's WP ACL guid
        /// </summary>
        string Guid { get; }

        /// <summary>
        /// Logged in user's WP ACL FullName
        /// </summary>
        string FullName { get; set; }

        /// <summary>
        /// Sync Policies: the maximal file size in Mega bytes that will be allowed to upload via the Sync.
        /// </summary>
        int? SyncUploadLimit { get; set; }

        /// <summary>
        /// Sync Policies: the maximal file size in Mega bytes that will be allowed to download via the Sync.
        /// </summary>
        int? SyncDownloadLimit { get; set; }

        /// <summary>
        /// Organizational Sync Policies
        /// </summary>
        ISyncPolicy OrgSyncPolicy { get; set; }

        /// <summary>
        /// Whether the users should be allowed to authenticate using Flash cookies or not
        /// </summary>
        bool AllowFlashCookies { get; set; }
    }
}
