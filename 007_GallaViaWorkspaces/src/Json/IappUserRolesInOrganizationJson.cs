/*
 * Lists the role strings a user holds in one organization. Roles starts empty and, as a HashSet,
 * keeps each exact string once.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class IappUserRolesInOrganizationJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();
    }
}
