/*
 * Request to add receivers to a room. It holds a group-with-members object, a single entity, an
 * identifier, a role, permissions and a description. AddEntityToAllDocs and IsDefaultEntity start
 * false and Description starts as an empty string, so none of these is null on a new instance.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Add entities to a VDR Json object
    /// </summary>
    public class AddEntityVdrJson : BaseJson
    {
        [JsonProperty(PropertyName = "groupMembers")]
        public AddMembersToGroupJson GroupMembers { get; set; }

        [JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityFromUserJson PermittedEntity { get; set; }

        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [JsonProperty(PropertyName = "addEntityToAllDocs")]
        public bool? AddEntityToAllDocs { get; set; } = false;

        [JsonProperty(PropertyName = "newPermissions")]
        public PermissionFromUserJson NewPermissions { get; set; }

        [JsonProperty(PropertyName = "isDefaultEntity")]
        public bool? IsDefaultEntity { get; set; } = false;

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; } = "";
    }
}
