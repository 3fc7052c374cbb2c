namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used in Organization object
    /// </summary>
    public class OrganizationDataJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationDataJson"/> class.
        /// </summary>
        public OrganizationDataJson()
        {
            // The four collections below start empty so a response that leaves out any of these
            // keys still gives empty sets. InternalDomains is not set here, so it stays null
            // unless the JSON carries it.
            this.SuperAdmins = new HashSet<PermittedEntityToUserJson>();
            // A HashSet of strings uses the default ordinal, case-sensitive comparison. Addresses
            // that differ only in letter case are kept as separate entries.
            this.SuperAdminAddresses = new HashSet<string>();
            // Same rule as SuperAdminAddresses: exact duplicates collapse, and case variants
            // remain separate.
            this.AdminAddresses = new HashSet<string>();
            // Starts empty. Whether two admin entries count as duplicates depends on the equality
            // defined by PermittedEntityToUserJson.
            this.Admins = new HashSet<PermittedEntityToUserJson>();
        }

        /// <summary>
        /// Gets or sets Domains inside organization (or working domains), which will use Workspaces as file manager (not as external sharing)
        /// </summary>
        [JsonProperty(PropertyName = "internalDomains")]
        public HashSet<string> InternalDomains { get; set; }

        /// <summary>
        /// Gets or sets Max users per organization
        /// </summary>
        [JsonProperty(PropertyName = "maxUsers")]
        public int? MaxUsers { get; set; }

        /// <summary>
        /// Gets or sets Name of the Organization
        /// </summary>
        [JsonProperty(PropertyName = "organizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        /// Gets or sets OrganizationLicenseType. Can be one of this values of OrgLicenseType. Defines weather it's trial or paid license
        /// </summary>
        [JsonProperty(PropertyName = "orgLicenseType")]
        public OrgLicenseType? OrgLicenseType { get; set; }

        /// <summary>
        /// Gets or sets License _Expiration Date
        /// </summary>
        [JsonProperty(PropertyName = "licenseExpirationDate")]
        public DateTime? LicenseExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable GDPR
        /// </summary>
        [JsonProperty(PropertyName = "gdprEnable")]
        public bool? GdprEnable { get; set; }

        /// <summary>
        /// Gets or sets Authentication for SharePoint. Used for SharePoint integration
        /// </summary>
        [JsonProperty(PropertyName = "sharePointPassword")]
        public string SharePointPassword { get; set; }

        /// <summary>
        /// Gets or sets CreationDate of the organization
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Gets or sets Identity provider of the Organization
        /// </summary>
        [JsonProperty(PropertyName = "identityProvider")]
        public IdentityProviderDataGetJson IdentityProvider { get; set; }

        /// <summary>
        /// Gets or sets id of the Organization
        /// </summary>
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets Optional subject for shared documents notification emails
        /// </summary>
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        /// <summary>
        /// Gets or sets Time of sending delete request
        /// </summary>
        [JsonProperty(PropertyName = "adminDeleteRequested")]
        public DateTime? AdminDeleteRequested { get; set; }

        /// <summary>
        /// Gets or sets Gdpr Status
        /// </summary>
        [JsonProperty(PropertyName = "gdprStatus")]
        public GdprStatus? GdprStatus { get; set; }

        /// <summary>
        /// Gets or sets Maximum size of storage in bytes for organization
        /// </summary>
        [JsonProperty(PropertyName = "storageQuotaMB")]
        public long? StorageQuotaMB { get; set; }

        /// <summary>
        /// Gets or sets Optional content body for shared documents notification emails (in additional to regular Workspaces content)
        /// </summary>
        [JsonProperty(PropertyName = "mailContent")]
        public string MailContent { get; set; }

        /// <summary>
        /// Gets or sets Link for endpoint for SharePoint integration
        /// </summary>
        [JsonProperty(PropertyName = "sharepointWebserviceUrl")]
        public string SharepointWebserviceUrl { get; set; }

        /// <summary>
        /// Gets or sets Subdomain for portal
        /// </summary>
        [JsonProperty(PropertyName = "subdomain")]
        public string Subdomain { get; set; }

        /// <summary>
        /// Gets or sets Url of organization homepage
        /// </summary>
        [JsonProperty(PropertyName = "homepage")]
        public string Homepage { get; set; }

        /// <summary>
        /// Gets or sets Optional content body for shared documents notification emails for documents with pin code (in additional to regular Workspaces content)
        /// </summary>
        [JsonProperty(PropertyName = "mailContentWithPinCode")]
        public string MailContentWithPinCode { get; set; }

        /// <summary>
        /// Gets or sets list of global administrators emails
        /// </summary>
        [JsonProperty(PropertyName = "superAdmins")]
        public HashSet<PermittedEntityToUserJson> SuperAdmins { get; set; }

        /// <summary>
        /// Gets or sets optional email address where to send Organization (global) administrative notifications. Now it's sent to Billing and Technical contacts of organization.
        /// If no contacts are exist, email will be sent to organization's superadmins
        /// </summary>
        [JsonProperty(PropertyName = "superAdminAddresses")]
        public HashSet<string> SuperAdminAddresses { get; set; }

        /// <summary>
        /// Gets or sets optional email address where to send Actual Administrators notifications.
        /// If no addresses are exist, email will be sent to organization's superadmins, but not Billing and Technical contacts
        /// </summary>
        [JsonProperty(PropertyName = "adminAddresses")]
        public HashSet<string> AdminAddresses { get; set; }

        /// <summary>
        /// Gets or sets list of actual administrator's emails
        /// </summary>
        [JsonProperty(PropertyName = "admins")]
        public HashSet<PermittedEntityToUserJson> Admins { get; set; }
    }
}
