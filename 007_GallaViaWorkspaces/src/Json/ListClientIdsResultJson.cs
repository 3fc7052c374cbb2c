using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// List of client IDs
    /// </summary>
    public class ListClientIdsResultJson : BaseJson
    {
        /// <param name="clientIds">List of client IDs</param>
        [JsonProperty(PropertyName = "clientIds")]
        public HashSet<string> ClientIds { set; get; } = new HashSet<string>();
    }
}
