/*
 * Carries one request body of organization policy settings, binding each C# property to a fixed
 * camelCase JSON key through Newtonsoft attributes. Every setting is nullable and has no
 * initializer, so a caller can set some settings and leave the rest null, and nothing in the class
 * adds defaults or logic. Compared with EditOrganizationPolicyJson it adds organizationId,
 * enableCloudStorageWorkspaces, forcePinWorkspaces, sendMissingSetupNotificationEmails,
 * enableRmsSealing and enableFetchMembers. It lacks the approve and deny entity sets, their flags,
 * allowShareEmailDomains and restrictShareToAllDomains.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// No attribute here sets NullValueHandling, so whether null properties are written out or left
    /// off follows the serializer settings in use when the object is converted.
    /// </summary>
    public class EditOrganizationPolicyIappJson : BaseJson
    {
        /// <summary>
        /// The PropertyName string, not the C# name, is the JSON key. Renaming a property leaves
        /// the wire format alone, but editing this string changes what is written and what is read
        /// back.
        /// </summary>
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

        [JsonProperty(PropertyName = "enableCloudStorageWorkspaces")]
        public bool? EnableCloudStorageWorkspaces { get; set; }

        /// <summary>
        /// The one identifier in this class, and a key EditOrganizationPolicyJson does not have. A
        /// JSON number above 2147483647 does not fit an int, so Newtonsoft deserialization fails
        /// rather than wrapping.
        /// </summary>
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings where C# code touches the property; Newtonsoft
        /// still writes and reads it under allowDownloadProtected.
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

        [JsonProperty(PropertyName = "forcePinWorkspaces")]
        public bool? ForcePinWorkspaces { get; set; }

        [JsonProperty(PropertyName = "enableWopi")]
        public bool? EnableWopi { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithUsersManually")]
        public bool? IsAllowedToShareDocumentsWithUsersManually { get; set; }

        [JsonProperty(PropertyName = "allowDownloadOriginal")]
        public bool? AllowDownloadOriginal { get; set; }

        [JsonProperty(PropertyName = "enableSalesForce")]
        public bool? EnableSalesForce { get; set; }

        /// <summary>
        /// Kept apart from EnableBandwidthLimit, so the flag and the limit can be set
        /// independently. Null and 0 are different values: 0 is written as a number, null leaves
        /// the limit unset on the object.
        /// </summary>
        [JsonProperty(PropertyName = "downloadBandwidthLimit")]
        public int? DownloadBandwidthLimit { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithSelectedGroups")]
        public bool? IsAllowedToShareAnnotationsWithSelectedGroups { get; set; }

        [JsonProperty(PropertyName = "enableSharingWithoutEmailNotification")]
        public bool? EnableSharingWithoutEmailNotification { get; set; }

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

        [JsonProperty(PropertyName = "deleteFromDisk")]
        public bool? DeleteFromDisk { get; set; }

        /// <summary>
        /// Like the other int? settings, a value outside the Int32 range makes deserialization fail
        /// instead of being clamped.
        /// </summary>
        [JsonProperty(PropertyName = "licenseHoursValid")]
        public int? LicenseHoursValid { get; set; }

        [JsonProperty(PropertyName = "allowMobileGallavia")]
        public bool? AllowMobileGallavia { get; set; }

        [JsonProperty(PropertyName = "sendMissingSetupNotificationEmails")]
        public bool? SendMissingSetupNotificationEmails { get; set; }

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

        [JsonProperty(PropertyName = "enablePushNotifications")]
        public bool? EnablePushNotifications { get; set; }

        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithWorkspaceAdmins")]
        public bool? IsAllowedToShareDocumentsWithWorkspaceAdmins { get; set; }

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
        /// This key and enableFetchMembers below appear only in this class, not in
        /// EditOrganizationPolicyJson, so JSON carrying them read into that type loses them.
        /// </summary>
        [JsonProperty(PropertyName = "enableRmsSealing")]
        public bool? EnableRmsSealing { get; set; }

        [JsonProperty(PropertyName = "enableFetchMembers")]
        public bool? EnableFetchMembers { get; set; }

        /// <summary>
        /// Newtonsoft calls this parameterless constructor when deserializing. With no
        /// initializers, every key missing from the JSON leaves its property null.
        /// </summary>
        public EditOrganizationPolicyIappJson() { }
    }
}
