/*
 * Request body that carries the permitted entities under the JSON key
 * permittedEntitiesToBlacklist.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class RemoveOrganizationBlacklistingJson : BaseJson
    {
        /// <summary>
        /// Starts as an empty set, so callers can add entries without a null check. Whether two
        /// entries count as duplicates depends on PermittedEntityFromUserJson's own equality.
        /// </summary>
        [JsonProperty(PropertyName = "permittedEntitiesToBlacklist")]
        public HashSet<PermittedEntityFromUserJson> PermittedEntitiesToBlacklist { get; set; } = new HashSet<PermittedEntityFromUserJson>();
    }
}
