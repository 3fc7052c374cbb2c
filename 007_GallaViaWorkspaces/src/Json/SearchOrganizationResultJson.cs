/*
 * Search result describing one organization by name, subdomain, optional numeric ID and a set of
 * admin strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SearchOrganizationResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "orgName")]
        public string OrgName { get; set; }

        [JsonProperty(PropertyName = "subdomain")]
        public string Subdomain { get; set; }

        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        /// <summary>
        /// Starts empty, so a result with no admins key deserializes to an empty set rather than
        /// null; duplicates collapse.
        /// </summary>
        [JsonProperty(PropertyName = "admins")]
        public HashSet<string> Admins { get; set; } = new HashSet<string>();
    }
}
