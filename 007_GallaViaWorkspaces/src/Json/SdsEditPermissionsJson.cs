/*
 * Request body for changing permissions already granted on documents. Documents come from a GUID
 * set and an optional filter, and the entities to change come from a list. A template or
 * permission set carries the new rights.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SdsEditPermissionsJson : BaseJson
    {
        /// <summary>
        /// The GUID set and the entity list below start empty rather than null, so callers can add
        /// to them directly; repeated GUIDs collapse to one.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "documentFilter")]
        public ApiDocumentFilter? DocumentFilter { get; set; }

        /// <summary>
        /// Defaults to false; a payload without the key keeps false, and the nullable type still
        /// allows an explicit null.
        /// </summary>
        [JsonProperty(PropertyName = "editAllEntities")]
        public bool? EditAllEntities { get; set; } = false;

        [JsonProperty(PropertyName = "permittedEntities")]
        public List<PermittedEntityFromUserJson> PermittedEntities { get; set; } = new List<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "permissionTemplate")]
        public PermissionsTemplateRequestJson PermissionTemplate { get; set; }

        [JsonProperty(PropertyName = "permissionSet")]
        public PermissionSetJson PermissionSet { get; set; }
    }
}
