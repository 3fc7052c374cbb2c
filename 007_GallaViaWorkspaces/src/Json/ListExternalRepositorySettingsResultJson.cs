using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Response from API ListExternalRepositoriesSettingsAPI
    /// </summary>
    public class ListExternalRepositorySettingsResultJson : BaseJson
    {
        /// <param name="redirectUri">Callback URL to NSpace app</param>
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { set; get; }
        /// <param name="webServiceUrl">External repository web service URL for doc share or SharePoint</param>
        [JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { set; get; }
        /// <param name="clientId">Client ID for doc share or SharePoint</param>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { set; get; }
        /// <param name="applyProtectAnywherePolicy">If the external repository configuration is apply to Protect Anywhere policy</param>
        [JsonProperty(PropertyName = "applyProtectAnywherePolicy")]
        public bool? ApplyProtectAnywherePolicy { set; get; }
        /// <param name="externalRepositoryName">External repository name</param>
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { set; get; }
        /// <param name="repositoryDomain">External repository domain</param>
        [JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { set; get; }
        /// <param name="repositoryAuthorization">URL for SharePoint of doc share</param>
        [JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { set; get; }
        /// <param name="wdUserName">Will be filled for on-premises system</param>
        [JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { set; get; }
        /// <param name="readTimeout">Read timeout limit in seconds</param>
        [JsonProperty(PropertyName = "readTimeout")]
        public int? ReadTimeout { set; get; }
        /// <param name="repositoryUserName">Repository user name for external repository which requests credentials</param>
        [JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { set; get; }
        /// <param name="clientSecret">Client secret for doc share or SharePoint</param>
        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { set; get; }
        /// <param name="connectionTimeout">Connection timeout limit in seconds</param>
        [JsonProperty(PropertyName = "connectionTimeout")]
        public int? ConnectionTimeout { set; get; }
        /// <param name="externalRepositoryType">External repository type</param>
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { set; get; }
        /// <param name="externalRepositoryUuid">External repository configuration UUID</param>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { set; get; }
        /// <param name="isInbound">To manage inbound external repository</param>
        [JsonProperty(PropertyName = "isInbound")]
        public bool? IsInbound { set; get; } = false;
        /// <param name="allowExternalPermission">To allow external users</param>
        [JsonProperty(PropertyName = "allowExternalPermission")]
        public bool? AllowExternalPermission { set; get; } = false;
        /// <param name="subItems">List of sub items for the external repository configuration</param>
        [JsonProperty(PropertyName = "subItems")]
        public HashSet<ExternalRepositorySubItemJson> SubItems { set; get; } = new HashSet<ExternalRepositorySubItemJson>();
    }
}
