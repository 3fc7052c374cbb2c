/*
 * Lists the UUIDs of the organization workspace roles to delete. The set is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
namespace GallaVia.Workspaces.Json
{
    public class DeleteOrganizationWorkspaceRolesRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "roleUUIDsToDelete")]
        public HashSet<string> RoleUUIDsToDelete { get; set; }
    }
}
