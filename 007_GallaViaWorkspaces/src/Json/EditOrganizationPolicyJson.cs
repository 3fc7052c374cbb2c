/*
 * Holds the body for editing organization policy: mostly nullable boolean switches, three nullable
 * integers and two sets of PermittedEntityFromUserJson, each bound to a fixed JSON key by
 * Newtonsoft attributes. The two entity sets start empty and their two companion flags start
 * false, so a new or deserialized instance carries those four non-null values unless a caller
 * replaces them. Compared with EditOrganizationPolicyIappJson it has no organizationId, and it
 * adds allowShareEmailDomains, restrictShareToAllDomains and the approve and deny entity pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// No attribute here sets NullValueHandling, so whether the many null settings appear in the
    /// output follows the serializer settings in use.
    /// </summary>
    public class EditOrganizationPolicyJson : BaseJson
    {
        [JsonProperty(PropertyName = "enableComments")]
        public bool? EnableComments { get; set; }

        [JsonProperty(PropertyName = "allowAdvancedPrinting")]
        public bool? AllowAdvancedPrinting { get; set; }

        [JsonProperty(PropertyName = "blockNonProvisionedUsers")]
        public bool? BlockNonProvisionedUsers { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithWorkspaceAdmins")]
        public bool? IsAllowedToShareAnnotationsWithWorkspaceAdmins { get; set; }

        [JsonProperty(PropertyName = "enableOnlineViewerForUnsupportedBrowsers")]
        public bool? EnableOnlineViewerForUnsupportedBrowsers { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithUsersManually")]
        public bool? IsAllowedToShareAnnotationsWithUsersManually { get; set; }

        /// <summary>
        /// Obsolete only warns C# callers at compile time; Newtonsoft still writes and reads this
        /// key.
        /// </summary>
        [System.Obsolete]
        [JsonProperty(PropertyName = "allowDownloadProtected")]
        public bool? AllowDownloadProtected { get; set; }

        [JsonProperty(PropertyName = "sendDailyActivityEmail")]
        public bool? SendDailyActivityEmail { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithAllWorkspaceGroups")]
        public bool? IsAllowedToShareAnnotationsWithAllWorkspaceGroups { get; set; }

        [JsonProperty(PropertyName = "sendWeeklyInternalDomainLicensingReport")]
        public bool? SendWeeklyInternalDomainLicensingReport { get; set; }

        [JsonProperty(PropertyName = "disallowChangeToPermissionTemplates")]
        public bool? DisallowChangeToPermissionTemplates { get; set; }

        [JsonProperty(PropertyName = "allowLockingDocuments")]
        public bool? AllowLockingDocuments { get; set; }

        [JsonProperty(PropertyName = "shareFilesWithNotificationByDefault")]
        public bool? ShareFilesWithNotificationByDefault { get; set; }

        [JsonProperty(PropertyName = "autoCompleteDisplayAll")]
        public bool? AutoCompleteDisplayAll { get; set; }

        [JsonProperty(PropertyName = "displayCommentContent")]
        public bool? DisplayCommentContent { get; set; }

        [JsonProperty(PropertyName = "enableBandwidthLimit")]
        public bool? EnableBandwidthLimit { get; set; }

        [JsonProperty(PropertyName = "globalDownloadControlled")]
        public bool? GlobalDownloadControlled { get; set; }

        [JsonProperty(PropertyName = "enableWopi")]
        public bool? EnableWopi { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithUsersManually")]
        public bool? IsAllowedToShareDocumentsWithUsersManually { get; set; }

        [JsonProperty(PropertyName = "allowDownloadOriginal")]
        public bool? AllowDownloadOriginal { get; set; }

        [JsonProperty(PropertyName = "enableSalesForce")]
        public bool? EnableSalesForce { get; set; }

        /// <summary>
        /// Null and 0 are distinct here. A JSON number beyond the Int32 range fails
        /// deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "downloadBandwidthLimit")]
        public int? DownloadBandwidthLimit { get; set; }

        [JsonProperty(PropertyName = "enableSharingWithoutEmailNotification")]
        public bool? EnableSharingWithoutEmailNotification { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithSelectedGroups")]
        public bool? IsAllowedToShareAnnotationsWithSelectedGroups { get; set; }

        [JsonProperty(PropertyName = "defaultChangeGroupsToAllDocs")]
        public bool? DefaultChangeGroupsToAllDocs { get; set; }

        [JsonProperty(PropertyName = "allowOpenOriginalsInOtherApps")]
        public bool? AllowOpenOriginalsInOtherApps { get; set; }

        [JsonProperty(PropertyName = "allowMobileAndroid")]
        public bool? AllowMobileAndroid { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithSelectedGroups")]
        public bool? IsAllowedToShareDocumentsWithSelectedGroups { get; set; }

        [JsonProperty(PropertyName = "allowMobileWindowsMobile")]
        public bool? AllowMobileWindowsMobile { get; set; }

        /// <summary>
        /// Starts as an empty set, so serializing an untouched instance writes an empty array, not
        /// null. Membership uses PermittedEntityFromUserJson's Equals and GetHashCode, so adding an
        /// equal entity twice keeps one, and an equal entry repeated in incoming JSON is dropped
        /// the same way. A JSON null for this key sets the property to null.
        /// </summary>
        [JsonProperty(PropertyName = "entitiesToDenyInOrg")]
        public HashSet<PermittedEntityFromUserJson> EntitiesToDenyInOrg { get; set; } = new HashSet<PermittedEntityFromUserJson>();

        /// <summary>
        /// Initialized to false, not null, unlike the plain settings. An instance built with new,
        /// or deserialized from JSON that lacks this key, reports false. Its name pairs it with
        /// entitiesToApproveInOrg, but nothing in this class links the two, so filling that set
        /// does not change this flag.
        /// </summary>
        [JsonProperty(PropertyName = "setEntitiesToApproveInOrg")]
        public bool? SetEntitiesToApproveInOrg { get; set; } = false;

        [JsonProperty(PropertyName = "allowShareEmailDomains")]
        public bool? AllowShareEmailDomains { get; set; }

        [JsonProperty(PropertyName = "deleteFromDisk")]
        public bool? DeleteFromDisk { get; set; }

        [JsonProperty(PropertyName = "licenseHoursValid")]
        public int? LicenseHoursValid { get; set; }

        [JsonProperty(PropertyName = "allowMobileGallavia")]
        public bool? AllowMobileGallavia { get; set; }

        [JsonProperty(PropertyName = "commentsDefaultValue")]
        public bool? CommentsDefaultValue { get; set; }

        [JsonProperty(PropertyName = "defaultAddGroupsAsDefaultEntity")]
        public bool? DefaultAddGroupsAsDefaultEntity { get; set; }

        [JsonProperty(PropertyName = "allowOpenUnsupportedInOtherApps")]
        public bool? AllowOpenUnsupportedInOtherApps { get; set; }

        [JsonProperty(PropertyName = "useAutoComplete")]
        public bool? UseAutoComplete { get; set; }

        [JsonProperty(PropertyName = "uploadBandwidthLimit")]
        public int? UploadBandwidthLimit { get; set; }

        [JsonProperty(PropertyName = "autoCompleteAllowToAll")]
        public bool? AutoCompleteAllowToAll { get; set; }

        /// <summary>
        /// Follows the same rules as the deny set: it starts empty, equal entries collapse to one,
        /// and it is null only when null is assigned or sent.
        /// </summary>
        [JsonProperty(PropertyName = "entitiesToApproveInOrg")]
        public HashSet<PermittedEntityFromUserJson> EntitiesToApproveInOrg { get; set; } = new HashSet<PermittedEntityFromUserJson>();

        /// <summary>
        /// Has the same false default as SetEntitiesToApproveInOrg and is set separately from
        /// EntitiesToDenyInOrg.
        /// </summary>
        [JsonProperty(PropertyName = "setEntitiesToDenyInOrg")]
        public bool? SetEntitiesToDenyInOrg { get; set; } = false;

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithWorkspaceAdmins")]
        public bool? IsAllowedToShareDocumentsWithWorkspaceAdmins { get; set; }

        [JsonProperty(PropertyName = "enablePushNotifications")]
        public bool? EnablePushNotifications { get; set; }

        /// <summary>
        /// allowShareEmailDomains and this flag are independent nullables; nothing here stops both
        /// from being true, or both null, at once.
        /// </summary>
        [JsonProperty(PropertyName = "restrictShareToAllDomains")]
        public bool? RestrictShareToAllDomains { get; set; }

        [JsonProperty(PropertyName = "sendWeeklyLicensingReport")]
        public bool? SendWeeklyLicensingReport { get; set; }

        [JsonProperty(PropertyName = "allowTrackingFromMicrosoftOfficeDocuments")]
        public bool? AllowTrackingFromMicrosoftOfficeDocuments { get; set; }

        [JsonProperty(PropertyName = "isDisableOnBehalfOfForAllOutgoingEmails")]
        public bool? IsDisableOnBehalfOfForAllOutgoingEmails { get; set; }

        [JsonProperty(PropertyName = "enableWivi")]
        public bool? EnableWivi { get; set; }

        [JsonProperty(PropertyName = "customizedNotificationsEmails")]
        public bool? CustomizedNotificationsEmails { get; set; }

        [JsonProperty(PropertyName = "syncWorkspaces")]
        public bool? SyncWorkspaces { get; set; }

        [JsonProperty(PropertyName = "allowMobileIos")]
        public bool? AllowMobileIos { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithAllWorkspaceGroups")]
        public bool? IsAllowedToShareDocumentsWithAllWorkspaceGroups { get; set; }

        /// <summary>
        /// Newtonsoft uses this constructor, so the four initializers above run before the JSON is
        /// applied. Keys absent from the JSON keep those defaults, while every other property stays
        /// null.
        /// </summary>
        public EditOrganizationPolicyJson() { }
    }
}
