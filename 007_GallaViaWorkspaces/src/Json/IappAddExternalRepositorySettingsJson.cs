/*
 * Organization-level settings for adding an external repository. They include a type enum, a name,
 * an organization id, web service and redirect URLs, a domain, an authorization string, a client
 * id and secret, two user name and password pairs, and a set of sub-items.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class IappAddExternalRepositorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { get; set; }
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
        /// <summary>
        /// The wd-prefixed and repository-prefixed user names and passwords are two separate pairs
        /// of strings.
        /// </summary>
        [JsonProperty(PropertyName = "wdPassword")]
        public string WdPassword { get; set; }
        [JsonProperty(PropertyName = "repositoryPassword")]
        public string RepositoryPassword { get; set; }
        /// <summary>
        /// Keeps false when omitted, while every other member here stays null.
        /// </summary>
        [JsonProperty(PropertyName = "allowExternalPermission")]
        public bool? AllowExternalPermission { get; set; } = false;
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }
        [JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { get; set; }
        [JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { get; set; }
        /// <summary>
        /// As a HashSet, SubItems removes duplicates using ExternalRepositorySubItemJson equality.
        /// </summary>
        [JsonProperty(PropertyName = "subItems")]
        public HashSet<ExternalRepositorySubItemJson> SubItems { get; set; }
        [JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }
        [JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { get; set; }
        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }
    }
}
