using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list distribution lists by their name
    /// </summary>
    public class ListDistributionListsByNameJson : BaseJson
    {
        /// <param name="listNames">List of distribution list names to return</param>
        [JsonProperty(PropertyName = "listNames")]
        public HashSet<string> ListNames { set; get; } = new HashSet<string>();
    }
}
