using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A DTO JSON class used by { <see cref = "RemovePlansFromOrganizationRequest" /> } in order to generate its JSON.
    /// </summary>
    public class RemovePlansFromOrganizationJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the plans unique numeric identifier.
        /// </summary>
        [JsonProperty(PropertyName = "planIds")]
        public HashSet<int> PlanIds { get; set; }

        /// <summary>
        /// Gets or sets the organization unique numeric identifier.
        /// </summary>
        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }
    }
}
