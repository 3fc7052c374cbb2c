/*
 * Request body linking an organization, by nullable numeric ID, to a set of settings UUIDs.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SetOrganizationBesSettingsIappRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// Starts empty; repeated UUIDs collapse to one.
        /// </summary>
        [JsonProperty(PropertyName = "besSettingsUUIDs")]
        public HashSet<string> BesSettingsUUIDs { get; set; } = new HashSet<string>();
    }
}
