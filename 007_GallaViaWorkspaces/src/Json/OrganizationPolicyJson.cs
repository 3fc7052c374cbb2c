namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval and set of organization policy items
    /// </summary>
    public class OrganizationPolicyJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationPolicyJson"/> class.
        /// </summary>
        public OrganizationPolicyJson()
        {
            // Only these six flags get defaults; every other policy flag stays null on a new
            // instance. A null flag and a flag set to false can reach the serializer differently,
            // so a caller updating policy should set every flag it means to send. When a response
            // leaves out a key, these six keep the default from this constructor rather than
            // becoming null, so a missing key cannot be told apart from an explicit false.
            this.ShareFilesWithNotificationByDefault = false;
            // AutoCompleteDisplayAll is the only defaulted policy flag that starts as true. A new
            // policy object therefore sends true for it unless the caller sets it to false.
            this.AutoCompleteDisplayAll = true;
            this.EnableSharingWithoutEmailNotification = false;
            this.UseAutoComplete = false;
            this.AutoCompleteAllowToAll = false;
            // This and the flags above start as false. A partially filled update object will carry
            // false for them even if the caller never touched them.
            this.IsDisableOnBehalfOfForAllOutgoingEmails = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Allow users to leave comments. Now for GallaVia use only
        /// </summary>
        [JsonProperty(PropertyName = "enableComments")]
        public bool? EnableComments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow advanced printing is on. If no policy allows to print in current view - ignore this policy item
        /// </summary>
        [JsonProperty(PropertyName = "allowAdvancedPrinting")]
        public bool? AllowAdvancedPrinting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Workspace groups administrators could share to group with this policy
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithWorkspaceAdmins")]
        public bool? IsAllowedToShareAnnotationsWithWorkspaceAdmins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow only users, who are created within organization, without registration
        /// </summary>
        [JsonProperty(PropertyName = "blockNonProvisionedUsers")]
        public bool? BlockNonProvisionedUsers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether When the user try to view a document in an unsupported browser, the file will be converted to HTML
        /// </summary>
        [JsonProperty(PropertyName = "enableOnlineViewerForUnsupportedBrowsers")]
        [Obsolete]
        public bool? EnableOnlineViewerForUnsupportedBrowsers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Users could share with this policy export of document annotations
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithUsersManually")]
        public bool? IsAllowedToShareAnnotationsWithUsersManually { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to false, users can not create workspaces based on cloud storages
        /// </summary>
        [JsonProperty(PropertyName = "enableCloudStorageWorkspaces")]
        public bool? EnableCloudStorageWorkspaces { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow download protected documents
        /// </summary>
        [JsonProperty(PropertyName = "allowDownloadProtected")]
        public bool? AllowDownloadProtected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Sends a daily summary to Super Admins and Admins, having such management rights over users/entities
        /// </summary>
        [JsonProperty(PropertyName = "sendDailyActivityEmail")]
        public bool? SendDailyActivityEmail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Workspace groups administrators could share to all groups with this policy
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithAllWorkspaceGroups")]
        public bool? IsAllowedToShareAnnotationsWithAllWorkspaceGroups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to _True, will send licensing report weekly to the partner
        /// </summary>
        [JsonProperty(PropertyName = "sendWeeklyInternalDomainLicensingReport")]
        public bool? SendWeeklyInternalDomainLicensingReport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Disallow changing workspace protect permission template after document sendout
        /// </summary>
        [JsonProperty(PropertyName = "disallowChangeToPermissionTemplates")]
        public bool? DisallowChangeToPermissionTemplates { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow workspace administrators lock documents
        /// </summary>
        [JsonProperty(PropertyName = "allowLockingDocuments")]
        public bool? AllowLockingDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable sending comment content in email. Default is value from organization property
        /// </summary>
        [JsonProperty(PropertyName = "displayCommentContent")]
        public bool? DisplayCommentContent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to _True, will enable bandwidth limits
        /// </summary>
        [JsonProperty(PropertyName = "enableBandwidthLimit")]
        public bool? EnableBandwidthLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Sets as undownloadable every document sent from Workspaces
        /// </summary>
        [JsonProperty(PropertyName = "globalDownloadControlled")]
        public bool? GlobalDownloadControlled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to _True, forbid to unpin workspaces
        /// </summary>
        [JsonProperty(PropertyName = "forcePinWorkspaces")]
        public bool? ForcePinWorkspaces { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to _True, will enable WOPI protocol if available on the server
        /// </summary>
        [JsonProperty(PropertyName = "enableWopi")]
        public bool? EnableWopi { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Users could add new members to the existing workspace
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithUsersManually")]
        public bool? IsAllowedToShareDocumentsWithUsersManually { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether How to handle loading Original unprotected documents. If restricted - always protect original documents on upload
        /// </summary>
        [JsonProperty(PropertyName = "allowDownloadOriginal")]
        public bool? AllowDownloadOriginal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable salesforce integration. Obsolete due that ability is  controlled from Salesforce side, not from Workspaces side
        /// </summary>
        [JsonProperty(PropertyName = "enableSalesForce")]
        public bool? EnableSalesForce { get; set; }

        /// <summary>
        /// Gets or sets value of download bandwidth limit. If the user bandwidth limit is not set - these value will be used for the user
        /// </summary>
        [JsonProperty(PropertyName = "downloadBandwidthLimit")]
        public int? DownloadBandwidthLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Workspace groups administrators could share to selected groups with this policy
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareAnnotationsWithSelectedGroups")]
        public bool? IsAllowedToShareAnnotationsWithSelectedGroups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether When set "True", the member entities groups will be changed to "All Documents" when the document has changed
        /// </summary>
        [JsonProperty(PropertyName = "defaultChangeGroupsToAllDocs")]
        public bool? DefaultChangeGroupsToAllDocs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow users to open the original document which the protected one was sent from in another native application (MS Office app for example)
        /// </summary>
        [JsonProperty(PropertyName = "allowOpenOriginalsInOtherApps")]
        public bool? AllowOpenOriginalsInOtherApps { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow GallaVia Workspaces mobile for android
        /// </summary>
        [JsonProperty(PropertyName = "allowMobileAndroid")]
        public bool? AllowMobileAndroid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Users could share with this policy document to selected groups
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithSelectedGroups")]
        public bool? IsAllowedToShareDocumentsWithSelectedGroups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow Mobile for windows mobile. Not supported yet
        /// </summary>
        [JsonProperty(PropertyName = "allowMobileWindowsMobile")]
        public bool? AllowMobileWindowsMobile { get; set; }

        /// <summary>
        /// Gets or sets a link Link to WOPI discovery.config.xml file
        /// </summary>
        [JsonProperty(PropertyName = "wopiDiscoveryUrl")]
        public string WopiDiscoveryUrl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow share to Email domains
        /// </summary>
        [JsonProperty(PropertyName = "allowShareEmailDomains")]
        public bool? AllowShareEmailDomains { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Delete temporary files from disk after workspaces synchronization
        /// </summary>
        [JsonProperty(PropertyName = "deleteFromDisk")]
        public bool? DeleteFromDisk { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow GallaVia Workspaces mobile for gallavia
        /// </summary>
        [JsonProperty(PropertyName = "allowMobileGallavia")]
        public bool? AllowMobileGallavia { get; set; }

        /// <summary>
        /// Gets or sets value in hours of license validation on mobile. If mobile application will be offline for more, than this amount of time, It will force login with refresh token.
        /// If user's license is not valid - user will be forced to logoff from mobile application
        /// </summary>
        [JsonProperty(PropertyName = "licenseHoursValid")]
        public int? LicenseHoursValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Send email notifications, if user tries to upload documents to unprotected entity. The organization should set Customize headline -> Personalize -> Disable Protect settings in GallaVia Workspaces
        /// </summary>
        [JsonProperty(PropertyName = "sendMissingSetupNotificationEmails")]
        public bool? SendMissingSetupNotificationEmails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Default comment allowed for protection value
        /// </summary>
        [JsonProperty(PropertyName = "commentsDefaultValue")]
        public bool? CommentsDefaultValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether When set to True all new Add groups from Workspaces SDK will be group and not user
        /// </summary>
        [JsonProperty(PropertyName = "defaultAddGroupsAsDefaultEntity")]
        public bool? DefaultAddGroupsAsDefaultEntity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow users to open the original document which the unsupported protected one was sent from in another native application
        /// </summary>
        [JsonProperty(PropertyName = "allowOpenUnsupportedInOtherApps")]
        public bool? AllowOpenUnsupportedInOtherApps { get; set; }

        /// <summary>
        /// Gets or sets Max allowed upload bandwidth rate (in kbps)
        /// </summary>
        [JsonProperty(PropertyName = "uploadBandwidthLimit")]
        public int? UploadBandwidthLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Send mobile notifications
        /// </summary>
        [JsonProperty(PropertyName = "enablePushNotifications")]
        public bool? EnablePushNotifications { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Users could share dpocuments to Workspace groups owners
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithWorkspaceAdmins")]
        public bool? IsAllowedToShareDocumentsWithWorkspaceAdmins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Restrict share to all email domains
        /// </summary>
        [JsonProperty(PropertyName = "restrictShareToAllDomains")]
        public bool? RestrictShareToAllDomains { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to True, will send licensing report weekly to internal domain users with admin roles
        /// </summary>
        [JsonProperty(PropertyName = "sendWeeklyLicensingReport")]
        public bool? SendWeeklyLicensingReport { get; set; }

        /// <summary>
        /// Allow tracking opens from Microsoft Office native applications for documents, protected by Workspaces for Desktop. Not active if allowOpenOriginalsInOtherApps == false
        /// </summary>
        [JsonProperty(PropertyName = "allowTrackingFromMicrosoftOfficeDocuments")]
        public bool? AllowTrackingFromMicrosoftOfficeDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to _True, activate Data Controls WIVI-placeholder logic
        /// </summary>
        [JsonProperty(PropertyName = "enableWivi")]
        public bool? EnableWivi { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to True, all email notifications, which has an ability to be customized, will be customized additionally with GallaVia Workspaces boilerplate inside
        /// </summary>
        [JsonProperty(PropertyName = "customizedNotificationsEmails")]
        public bool? CustomizedNotificationsEmails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Sync workspaces at app start. Used for GallaVia
        /// </summary>
        [JsonProperty(PropertyName = "syncWorkspaces")]
        public bool? SyncWorkspaces { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow GallaVia Workspaces mobile for Ios
        /// </summary>
        [JsonProperty(PropertyName = "allowMobileIos")]
        public bool? AllowMobileIos { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Workspace groups administrators could share to all groups with this policy
        /// </summary>
        [JsonProperty(PropertyName = "isAllowedToShareDocumentsWithAllWorkspaceGroups")]
        public bool? IsAllowedToShareDocumentsWithAllWorkspaceGroups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to tTue, will enable RMS sealing
        /// </summary>
        [JsonProperty(PropertyName = "enableRmsSealing")]
        public bool? EnableRmsSealing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether When false, users and groups will be added as recipients regardless of adding a reply-to header in the document
        /// </summary>
        [JsonProperty(PropertyName = "enableFetchMembers")]
        public bool? EnableFetchMembers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Include document URL link in the email sent to recipients. Default is value from organization configuration
        /// </summary>
        [JsonProperty(PropertyName = "shareFilesWithNotificationByDefault")]
        public bool? ShareFilesWithNotificationByDefault { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to true, will allow to display all autocomplete recipients from an RMS external domains list and a users organization
        /// </summary>
        [JsonProperty(PropertyName = "autoCompleteDisplayAll")]
        public bool? AutoCompleteDisplayAll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable this option if DLP is enabled, inbounded email described in DLP rules, and should not be sent from protected send from RMS protected files
        /// </summary>
        [JsonProperty(PropertyName = "enableSharingWithoutEmailNotification")]
        public bool? EnableSharingWithoutEmailNotification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Use autocomplete when typing email address. Default is value from organization configuration
        /// </summary>
        [JsonProperty(PropertyName = "useAutoComplete")]
        public bool? UseAutoComplete { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether If set to true, can send documents to all recipients in AME list, matching the allowed domains. If false, send only to internal domains
        /// </summary>
        [JsonProperty(PropertyName = "autoCompleteAllowToAll")]
        public bool? AutoCompleteAllowToAll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Default is force disable on behalf of
        /// </summary>
        [JsonProperty(PropertyName = "isDisableOnBehalfOfForAllOutgoingEmails")]
        public bool? IsDisableOnBehalfOfForAllOutgoingEmails { get; set; }
    }
}
