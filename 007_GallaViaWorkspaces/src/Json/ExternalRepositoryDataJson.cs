using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Connection settings for an external repository. Several fields carry credentials (passwords,
    /// client secret, authorization), so keep this object out of logs.
    /// </summary>
    public class ExternalRepositoryDataJson : BaseJson
    {
        /// <summary>
        /// connectionAuthorization
        /// </summary>
        [JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { get; set; }

        /// <summary>
        /// If the connection has been set as inbound
        /// </summary>
        [JsonProperty(PropertyName = "isInbound")]
        public bool? IsInbound { get; set; } = false;

        /// <summary>
        /// The external repository redirect uri 
        /// </summary>
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }

        /// <summary>
        /// The external repository web service url
        /// </summary>
        [JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { get; set; }

        /// <summary>
        /// The wdUser password
        /// </summary>
        [JsonProperty(PropertyName = "wdPassword")]
        public string WdPassword { get; set; }

        /// <summary>
        /// The repository password
        /// </summary>
        [JsonProperty(PropertyName = "repositoryPassword")]
        public string RepositoryPassword { get; set; }

        /// <summary>
        /// The repository domain
        /// </summary>
        [JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { get; set; }

        /// <summary>
        /// The wdUser userName
        /// </summary>
        [JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }

        /// <summary>
        /// The external repository friendly name 
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The repository userName 
        /// </summary>
        [JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { get; set; }

        /// <summary>
        /// The external repository client secret value
        /// </summary>
        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }

        /// <summary>
        /// The external repository client id value
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        /// <summary>
        /// allow to apply protect anywhere policy
        /// </summary>
        [JsonProperty(PropertyName = "applyProtectAnywherePolicy")]
        public bool? ApplyProtectAnywherePolicy { get; set; } = false;

        /// <summary>
        /// Allow external permissions for docs and rooms
        /// </summary>
        [JsonProperty(PropertyName = "allowExternalPermissions")]
        public bool? AllowExternalPermissions { get; set; } = false;

        /// <summary>
        /// External Sites connection: enum defining whether the root connection has sites, groups or a regular folder
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }

        /// <summary>
        /// External Sites connection: A list containing sites and groups
        /// </summary>
        [JsonProperty(PropertyName = "subItems")]
        public HashSet<ExternalRepositorySubItemJson> SubItems { get; set; } = new HashSet<ExternalRepositorySubItemJson>();

        /// <summary>
        /// The external repository api calls read timeout
        /// </summary>
        [JsonProperty(PropertyName = "readTimeout")]
        public int? ReadTimeout { get; set; } = 45;

        /// <summary>
        /// The external repository api calls connection timeout
        /// </summary>
        [JsonProperty(PropertyName = "connectionTimeout")]
        public int? ConnectionTimeout { get; set; } = 45;
    }
}
