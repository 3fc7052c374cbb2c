/*
 * A permission change for iManage documents in a workspace: entities with permissions, document
 * item ids and two flags.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ChangeEntitiesIManageJson : BaseJson
    {
        /// <summary>
        /// Has no initializer and stays null when omitted, while DocumentItemIds starts empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntitiesWithPermissions")]
        public HashSet<PermittedEntityWithPermissionsFromUserJson> PermittedEntitiesWithPermissions { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentItemIds")]
        public HashSet<string> DocumentItemIds { get; set; } = new HashSet<string>();

        /// <summary>
        /// ForceInheritanceOnDescendants and ForceAction both default to false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "forceInheritanceOnDescendants")]
        public bool? ForceInheritanceOnDescendants { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = false;
    }
}
