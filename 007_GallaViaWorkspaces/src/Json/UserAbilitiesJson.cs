/*
 * Carries a user's feature flags and numeric limits as read from or written to JSON, with
 * Newtonsoft.Json mapping each property to the key named in its JsonProperty attribute. The
 * properties fall into two groups. Those without an initializer start as null, so after
 * deserialization null means the key was absent or sent as null. The later properties start with
 * fixed defaults, and those defaults survive whenever their key is missing. Two nested policy
 * objects and one integer mode sit among the flags, and an instance reaches callers through
 * UserDataJson.Abilities.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GallaVia.Workspaces.Json
{
    public class UserAbilitiesJson : BaseJson
    {
        #region public properties

        /// <summary>
        /// Like every flag without an initializer, this stays null when the payload omits the key,
        /// so a reader that needs a bool must pick its own fallback, for example EnableComments ??
        /// false. The test EnableComments == true treats both null and false as off.
        /// </summary>
        [JsonProperty(PropertyName = "enableComments")]
        public bool? EnableComments { get; set; }

        [JsonProperty(PropertyName = "adminConsoleMisc")]
        public bool? AdminConsoleMisc { get; set; }

        [JsonProperty(PropertyName = "paidSICFlavor")]
        public bool? PaidSICFlavor { get; set; }

        [JsonProperty(PropertyName = "enableReportsAuthentication")]
        public bool? EnableReportsAuthentication { get; set; }

        [JsonProperty(PropertyName = "sendFlavor")]
        public bool? SendFlavor { get; set; }

        [JsonProperty(PropertyName = "enableLegalHold")]
        public bool? EnableLegalHold { get; set; }

        [JsonProperty(PropertyName = "sortByLastModified")]
        public bool? SortByLastModified { get; set; }

        [JsonProperty(PropertyName = "offlineSeal")]
        public bool? OfflineSeal { get; set; }

        [JsonProperty(PropertyName = "secureTransferNotAllowed")]
        public bool? SecureTransferNotAllowed { get; set; }

        [JsonProperty(PropertyName = "showLinkToOldInterface")]
        public bool? ShowLinkToOldInterface { get; set; }

        [JsonProperty(PropertyName = "enableSyslog")]
        public bool? EnableSyslog { get; set; }

        [JsonProperty(PropertyName = "enableLargeFilesOutlook")]
        public bool? EnableLargeFilesOutlook { get; set; }

        [JsonProperty(PropertyName = "enableReadConfirmation")]
        public bool? EnableReadConfirmation { get; set; }

        [JsonProperty(PropertyName = "showFilters")]
        public bool? ShowFilters { get; set; }

        [JsonProperty(PropertyName = "enableNewUiForAdmin")]
        public bool? EnableNewUiForAdmin { get; set; }

        [JsonProperty(PropertyName = "enableSyncPolicies")]
        public bool? EnableSyncPolicies { get; set; }

        [JsonProperty(PropertyName = "enableAdvancedUploader")]
        public bool? EnableAdvancedUploader { get; set; }

        [JsonProperty(PropertyName = "sdsTab")]
        public bool? SdsTab { get; set; }

        [JsonProperty(PropertyName = "enableICAP")]
        public bool? EnableICAP { get; set; }

        [JsonProperty(PropertyName = "enableBYOK")]
        public bool? EnableBYOK { get; set; }

        [JsonProperty(PropertyName = "enableCustomLogo")]
        public bool? EnableCustomLogo { get; set; }

        [JsonProperty(PropertyName = "orgAdminsCannotTrack")]
        public bool? OrgAdminsCannotTrack { get; set; }

        [JsonProperty(PropertyName = "enableLockingDocuments")]
        public bool? EnableLockingDocuments { get; set; }

        [JsonProperty(PropertyName = "enableWopi")]
        public bool? EnableWopi { get; set; }

        /// <summary>
        /// Nested object that is null whenever the key is missing, so its members can only be read
        /// after a null check. The defaults declared further down in this class do not reach into
        /// it.
        /// </summary>
        [JsonProperty(PropertyName = "exchangesPolicy")]
        public OrganizationExchangePolicyJson ExchangesPolicy { get; set; }

        [JsonProperty(PropertyName = "enableSalesForce")]
        public bool? EnableSalesForce { get; set; }

        [JsonProperty(PropertyName = "enableTieredAdministratorRoles")]
        public bool? EnableTieredAdministratorRoles { get; set; }

        [JsonProperty(PropertyName = "enableChangeLinks")]
        public bool? EnableChangeLinks { get; set; }

        [JsonProperty(PropertyName = "fullLogExport")]
        public bool? FullLogExport { get; set; }

        [JsonProperty(PropertyName = "enableFileRetention")]
        public bool? EnableFileRetention { get; set; }

        [JsonProperty(PropertyName = "enableWecaConversion")]
        public bool? EnableWecaConversion { get; set; }

        [JsonProperty(PropertyName = "enableIManage")]
        public bool? EnableIManage { get; set; }

        [JsonProperty(PropertyName = "curtain")]
        public bool? Curtain { get; set; }

        [JsonProperty(PropertyName = "noPdfPrinters")]
        public bool? NoPdfPrinters { get; set; }

        [JsonProperty(PropertyName = "enableDRM")]
        public bool? EnableDRM { get; set; }

        [JsonProperty(PropertyName = "noDownload")]
        public bool? NoDownload { get; set; }

        [JsonProperty(PropertyName = "admin")]
        public bool? Admin { get; set; }

        [JsonProperty(PropertyName = "enableSharePointProtector")]
        public bool? EnableSharePointProtector { get; set; }

        [JsonProperty(PropertyName = "enableNewUi")]
        public bool? EnableNewUi { get; set; }

        [JsonProperty(PropertyName = "enableBlacklisting")]
        public bool? EnableBlacklisting { get; set; }

        [JsonProperty(PropertyName = "pinRequired")]
        public bool? PinRequired { get; set; }

        [JsonProperty(PropertyName = "vdrFlavor")]
        public bool? VdrFlavor { get; set; }

        [JsonProperty(PropertyName = "enableWorkspaceRoleBuilder")]
        public bool? EnableWorkspaceRoleBuilder { get; set; }

        [JsonProperty(PropertyName = "hasAccessToActiveDirectory")]
        public bool? HasAccessToActiveDirectory { get; set; }

        [JsonProperty(PropertyName = "enableSyncPoint")]
        public bool? EnableSyncPoint { get; set; }

        [JsonProperty(PropertyName = "enableSimpleSharing")]
        public bool? EnableSimpleSharing { get; set; }

        /// <summary>
        /// Second nested policy object, with the same rule as ExchangesPolicy: an absent key leaves
        /// it null.
        /// </summary>
        [JsonProperty(PropertyName = "workspacesPolicy")]
        public OrganizationWorkspacesPolicyJson WorkspacesPolicy { get; set; }

        [JsonProperty(PropertyName = "enableCmisExternalize")]
        public bool? EnableCmisExternalize { get; set; }

        [JsonProperty(PropertyName = "enableMyDox")]
        public bool? EnableMyDox { get; set; }

        [JsonProperty(PropertyName = "enableCmis")]
        public bool? EnableCmis { get; set; }

        [JsonProperty(PropertyName = "enableAdProvisioning")]
        public bool? EnableAdProvisioning { get; set; }

        [JsonProperty(PropertyName = "modifyProductName")]
        public bool? ModifyProductName { get; set; }

        [JsonProperty(PropertyName = "enableSharepointExternalRepository")]
        public bool? EnableSharepointExternalRepository { get; set; }

        [JsonProperty(PropertyName = "enableRestoreToSnapshot")]
        public bool? EnableRestoreToSnapshot { get; set; }

        [JsonProperty(PropertyName = "enableDocuSign")]
        public bool? EnableDocuSign { get; set; }

        [JsonProperty(PropertyName = "showFeedback")]
        public bool? ShowFeedback { get; set; }

        [JsonProperty(PropertyName = "watermarkOriginal")]
        public bool? WatermarkOriginal { get; set; }

        /// <summary>
        /// Kept as a raw nullable integer with no enum mapping in this class, so any number the
        /// payload sends is stored as is, and a missing key gives null.
        /// </summary>
        [JsonProperty(PropertyName = "secureTransferMode")]
        public int? SecureTransferMode { get; set; }

        [JsonProperty(PropertyName = "enableUsageReports")]
        public bool? EnableUsageReports { get; set; }

        [JsonProperty(PropertyName = "enableDocumentTags")]
        public bool? EnableDocumentTags { get; set; }

        [JsonProperty(PropertyName = "enableMobileEditing")]
        public bool? EnableMobileEditing { get; set; }

        /// <summary>
        /// From here on each property has an initializer that runs in the constructor before
        /// Newtonsoft.Json fills the object, so a missing key keeps the default: deserializing {}
        /// yields NoContentSearch false and AdvancedSearch true. Under default serializer settings,
        /// an explicit null in the payload replaces the default with null, so these properties can
        /// still be null.
        /// </summary>
        [JsonProperty(PropertyName = "noContentSearch")]
        public bool? NoContentSearch { get; set; } = false;

        [JsonProperty(PropertyName = "advancedSearch")]
        public bool? AdvancedSearch { get; set; } = true;

        /// <summary>
        /// int.MaxValue (2,147,483,647) is the default for several limits. Adding to it, as in
        /// DaysDocumentAvailable + 1, wraps to int.MinValue in an unchecked context, so comparisons
        /// against this value hold while sums overflow.
        /// </summary>
        [JsonProperty(PropertyName = "daysDocumentAvailable")]
        public int? DaysDocumentAvailable { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "downloadDefaultOff")]
        public bool? DownloadDefaultOff { get; set; } = false;

        [JsonProperty(PropertyName = "roomAdminsCannotTrack")]
        public bool? RoomAdminsCannotTrack { get; set; } = false;

        /// <summary>
        /// Held as an int, so a payload number above 2,147,483,647 cannot be read into it and makes
        /// deserialization fail rather than clamp.
        /// </summary>
        [JsonProperty(PropertyName = "maxDocumentSize")]
        public int? MaxDocumentSize { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "noViewerForDownloadOriginal")]
        public bool? NoViewerForDownloadOriginal { get; set; } = false;

        [JsonProperty(PropertyName = "forwardBlocked")]
        public bool? ForwardBlocked { get; set; } = false;

        [JsonProperty(PropertyName = "numberOfMaxUploadNewVersion")]
        public int? NumberOfMaxUploadNewVersion { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "watermarkDefaultOff")]
        public bool? WatermarkDefaultOff { get; set; } = false;

        /// <summary>
        /// Unlike the other day and count limits, this one defaults to 0, not int.MaxValue, so an
        /// absent key means zero extra days.
        /// </summary>
        [JsonProperty(PropertyName = "daysDocumentAvailableAfterExpiration")]
        public int? DaysDocumentAvailableAfterExpiration { get; set; } = 0;

        [JsonProperty(PropertyName = "numberOfAttachmentsPerEmail")]
        public int? NumberOfAttachmentsPerEmail { get; set; } = int.MaxValue;

        /// <summary>
        /// Defaults to false, so a payload that omits canSend reads as not allowed.
        /// </summary>
        [JsonProperty(PropertyName = "canSend")]
        public bool? CanSend { get; set; } = false;

        [JsonProperty(PropertyName = "javaPrintingDisabled")]
        public bool? JavaPrintingDisabled { get; set; } = false;

        [JsonProperty(PropertyName = "downloadDefaultOriginal")]
        public bool? DownloadDefaultOriginal { get; set; } = false;

        [JsonProperty(PropertyName = "noDownloadControlled")]
        public bool? NoDownloadControlled { get; set; } = false;

        [JsonProperty(PropertyName = "numberOfRecipientsPerEmail")]
        public int? NumberOfRecipientsPerEmail { get; set; } = int.MaxValue;

        /// <summary>
        /// Along with AdvancedSearch and Spotlight, this is one of the three flags here that
        /// default to true when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "horizontalWatermark")]
        public bool? HorizontalWatermark { get; set; } = true;

        /// <summary>
        /// Declared long but initialized with int.MaxValue, so the default is 2,147,483,647, far
        /// below long.MaxValue. A payload value larger than that still fits because the property is
        /// a long.
        /// </summary>
        [JsonProperty(PropertyName = "maxStorageSize")]
        public long? MaxStorageSize { get; set; } = int.MaxValue;

        [JsonProperty(PropertyName = "spotlight")]
        public bool? Spotlight { get; set; } = true;

        #endregion
    }
}
