using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Batch wrapper around the single-group objects; the set has no initializer and stays null
    /// unless assigned, while ForceAction starts true.
    /// </summary>
    public class AddActiveDirectoryGroupsJson : BaseJson
    {
        [JsonProperty(PropertyName = "activeDirectoryGroupsToAdd")]
        public HashSet<AddActiveDirectoryGroupJson> ActiveDirectoryGroupsToAdd { get; set; }

        [JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = true;
    }
}
