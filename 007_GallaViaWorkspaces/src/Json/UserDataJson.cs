/*
 * Gathers a signed-in user's profile, settings, organization policies and workspace list into one
 * JSON object, nesting UserAbilitiesJson and several organization objects. Scalars and nested
 * objects are nullable and stay null when their key is absent. The three collections at the end
 * start empty, so readers can iterate them without a null check unless the payload sends null.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserDataJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "canChangePermissions")]
        public bool? CanChangePermissions { get; set; }

        [JsonProperty(PropertyName = "permissionTemplateOverride")]
        public bool? PermissionTemplateOverride { get; set; }

        [JsonProperty(PropertyName = "appliance")]
        public bool? Appliance { get; set; }

        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }

        [JsonProperty(PropertyName = "enableVideoFile")]
        public bool? EnableVideoFile { get; set; }

        [JsonProperty(PropertyName = "enableChunkedDownloads")]
        public bool? EnableChunkedDownloads { get; set; }

        /// <summary>
        /// Null when the payload omits abilities. The defaults inside UserAbilitiesJson only apply
        /// once an object is created, so callers must check this property before reading any limit.
        /// </summary>
        [JsonProperty(PropertyName = "abilities")]
        public UserAbilitiesJson Abilities { get; set; }

        [JsonProperty(PropertyName = "createWorkspacesForOrg")]
        public bool? CreateWorkspacesForOrg { get; set; }

        [JsonProperty(PropertyName = "organizationPolicyJson")]
        public OrganizationPolicyJson OrganizationPolicyJson { get; set; }

        [JsonProperty(PropertyName = "timezoneOffset")]
        public int? TimezoneOffset { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "didModifyWorkspaceList")]
        public bool? DidModifyWorkspaceList { get; set; }

        [JsonProperty(PropertyName = "canShareWithAllDomains")]
        public bool? CanShareWithAllDomains { get; set; }

        [JsonProperty(PropertyName = "organizationSubdomainCustomization")]
        public OrganizationSubdomainCustomizationJson OrganizationSubdomainCustomization { get; set; }

        [JsonProperty(PropertyName = "organizationCustomization")]
        public OrganizationCustomizationJson OrganizationCustomization { get; set; }

        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }

        [JsonProperty(PropertyName = "userGuid")]
        public string UserGuid { get; set; }

        [JsonProperty(PropertyName = "logoUrl")]
        public string LogoUrl { get; set; }

        [JsonProperty(PropertyName = "defaultExchangePermissions")]
        public PermissionTemplatePayloadJson DefaultExchangePermissions { get; set; }

        [JsonProperty(PropertyName = "organizationSyncPolicyJson")]
        public OrganizationSyncPolicyJson OrganizationSyncPolicyJson { get; set; }

        [JsonProperty(PropertyName = "userSyncWorkspaces")]
        public bool? UserSyncWorkspaces { get; set; }

        [JsonProperty(PropertyName = "sendNotifications")]
        public bool? SendNotifications { get; set; }

        /// <summary>
        /// Workspace entries come wrapped in ItemListJson rather than a plain collection, and this
        /// property stays null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "roomList")]
        public ItemListJson<WorkspaceInfoJson> RoomList { get; set; }

        [JsonProperty(PropertyName = "mainServer")]
        public string MainServer { get; set; }

        /// <summary>
        /// By default Newtonsoft.Json reads each enum from its name or its number, and an unknown
        /// name fails deserialization. The set drops repeated capabilities.
        /// </summary>
        [JsonProperty(PropertyName = "orgCapabilities")]
        public HashSet<OrgCapabilityType> OrgCapabilities { get; set; } = new HashSet<OrgCapabilityType>();

        /// <summary>
        /// The default string comparison is ordinal and case-sensitive, so "Example.com" and
        /// "example.com" are kept as two separate domains.
        /// </summary>
        [JsonProperty(PropertyName = "orgInternalDomains")]
        public HashSet<string> OrgInternalDomains { get; set; } = new HashSet<string>();

        /// <summary>
        /// A list rather than a set, so payload order and any repeated tags are kept as sent.
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        public List<TagTreeJson> Tags { get; set; } = new List<TagTreeJson>();

        #endregion
    }
}
