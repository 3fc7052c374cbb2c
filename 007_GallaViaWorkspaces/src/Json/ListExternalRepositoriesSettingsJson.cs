using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list external repository configurations to organization
    /// </summary>
    public class ListExternalRepositoriesSettingsJson : BaseJson
    {
        /// <param name="externalRepositoryType">External repository type</param>
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { set; get; }
    }
}
