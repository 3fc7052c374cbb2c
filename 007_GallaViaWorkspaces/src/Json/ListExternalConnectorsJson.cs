using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a list of all external repositories configuration connected to organization
    /// </summary>
    public class ListExternalConnectorsJson : BaseJson
    {
        /// <param name="externalRepositoryTypes">List of external repositories types</param>
        [JsonProperty(PropertyName = "externalRepositoryTypes")]
        public HashSet<ExternalRepositoryType> ExternalRepositoryTypes { set; get; } = new HashSet<ExternalRepositoryType>();
    }
}
