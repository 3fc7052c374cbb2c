using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Response from API ListExternalRepositoriesSimpleDataAPI
    /// </summary>
    public class ListExternalRepositorySimpleDataResultJson : BaseJson
    {
        /// <param name="externalRepositoryUuid">External repository configuration UUID</param>
        [JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { set; get; }
        /// <param name="allowExternalPermissions">Flag to allow or disallow external permissions</param>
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
