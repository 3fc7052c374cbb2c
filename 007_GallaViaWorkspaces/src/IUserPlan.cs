/*
 * Per-user plan and policy settings: allowed and secure-transfer file types, download and sync
 * permissions, default sharing and exchange permissions, organization policies, and user identity
 * data. Only three members are read-only: AllowPasswordAuthentication, Guid and UserData. Every
 * other member is settable.
 */
using System;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces
{
    public interface IUserPlan
    {
        string[] SupportedFileTypes { get; set; }

        string[] SecureTransferFileTypes { get; set; }

        /// <summary>
        /// The Obsolete attribute makes any use of this property compile with a warning; its
        /// message names the two properties that follow.
        /// </summary>
        [Obsolete("Deprecated, please use either ExchangeNonControllableTypesNotAllowed or WSNonControllableTypesNotAllowed instead")]
        bool IsSecurityTransferNotAllowed { get; set; }

        bool ExchangeNonControllableTypesNotAllowed { get; set; }

        bool WSNonControllableTypesNotAllowed { get; set; }

        bool IsSecureTransferFileNotConverted { get; set; }

        int? SecurityTransferMode { get; set; }

        bool EnableUploaderAdvancedMode { get; set; }

        string EmailSubject { get; set; }

        string EmailNote { get; set; }

        string DeviceID { get; set; }

        bool IsWatermarkDefault { get; set; }

        bool UseDeviceIdAuthenticatetion { get; set; }

        bool AllowPasswordAuthentication { get; }

        bool IsSyncEnabled { get; set; }

        bool IsOutlookSendEnabled { get; set; }

        /// <summary>
        /// Uses the three-valued PermissionMode, whereas AllowDownloadOriginal and
        /// AllowDownloadProtected below are separate plain bools.
        /// </summary>
        PermissionMode DownloadOriginalMode { get; set; }

        PermissionMode DownloadProtectedMode { get; set; }

        bool CanCreateSyncWS { get; set; }

        bool CanDeleteSyncWS { get; set; }

        bool AllowDownloadOriginal { get; set; }

        bool AllowDownloadProtected { get; set; }

        PermissionTemplatePayloadJson DefaultExchangePermissions { get; set; }

        bool WSAutoComplete { get; set; }

        bool ExchangeAutoComplete { get; set; }

        bool SimpleShareEnabled { get; set; }

        bool SimpleShareDefault { get; set; }

        bool EnableWDSentItems { get; set; }

        string Guid { get; }

        string FullName { get; set; }

        /// <summary>
        /// Nullable, like the sync limits in ISessionCallbacks, so a missing limit can be told
        /// apart from zero.
        /// </summary>
        int? SyncUploadLimit { get; set; }

        int? SyncDownloadLimit { get; set; }

        OrganizationSyncPolicyJson OrgSyncPolicy { get; set; }

        bool AllowFlashCookies { get; set; }

        OrganizationPolicyJson OrgPolicies { get; set; }

        OrganizationWorkspacesPolicyJson WSPolicies { get; set; }

        OrganizationExchangePolicyJson ExchangePolicies { get; set; }

        UserDataJson UserData { get; }

        bool EnableDocuSign { get; set; }

        /// <summary>
        /// Nullable bools add an unset state besides true and false.
        /// </summary>
        bool? CanChangePermissions { get; set; }

        bool? CanShareWithAllDomains { get; set; }

        string[] OrgInternalDomains { get; set; }

        DefaultWorkspacePermissionsJson DefaultSharePermissions { get; set; }

        IsActiveDirectoryConfiguredResultJson IsActiveDirectoryConfiguredState { get; set; }
    }
}
