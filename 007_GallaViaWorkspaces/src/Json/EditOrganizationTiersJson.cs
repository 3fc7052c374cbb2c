/*
 * Pairs an organization id with a set of tier uuid strings. The set starts empty and collapses
 * duplicates, so ["a","a"] reads back as one entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationTiersJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        [JsonProperty(PropertyName = "tiersUuids")]
        public HashSet<string> TiersUuids { get; set; } = new HashSet<string>();

        public EditOrganizationTiersJson() { }

    }
}
