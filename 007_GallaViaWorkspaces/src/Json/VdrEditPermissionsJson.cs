/*
 * Request body that changes existing permissions on the documents and folders named in its GUID,
 * id and path sets. It uses a template or an explicit permission set, for the listed entities or
 * with the all-entities flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class VdrEditPermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "permissionTemplate")]
        public PermissionsTemplateRequestJson PermissionTemplate { get; set; }

        [JsonProperty(PropertyName = "permissionSet")]
        public PermissionSetJson PermissionSet { get; set; }

        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to false rather than null, so it has a value when never set or absent from the
        /// JSON; an explicit JSON null still sets null.
        /// </summary>
        [JsonProperty(PropertyName = "editAllEntities")]
        public bool? EditAllEntities { get; set; } = false;

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

        /// <summary>
        /// Initialized empty, like the target sets, so entities can be added without a null check.
        /// </summary>
        [JsonProperty(PropertyName = "permittedEntities")]
        public List<PermittedEntityFromUserJson> PermittedEntities { get; set; } = new List<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
    }
}
