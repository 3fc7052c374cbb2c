using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// External repository configuration
    /// </summary>
    public class ListExternalConnectorsResultJson : BaseJson
    {
        /// <param name="externalRepositoryUuid">External repository configuration UUID</param>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { set; get; }
        /// <param name="isInbound">To manage inbound external repository</param>
        [JsonProperty(PropertyName = "isInbound")]
        public bool? IsInbound { set; get; }
        /// <param name="allowExternalPermissions">To allow external users</param>
        [JsonProperty(PropertyName = "allowExternalPermissions")]
        public bool? AllowExternalPermissions { set; get; }
        /// <param name="externalRepositoryName">External repository name</param>
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { set; get; }
        /// <param name="externalRepositoryType">External repository type</param>
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { set; get; }
    }
}
