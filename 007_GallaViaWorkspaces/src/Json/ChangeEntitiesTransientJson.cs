/*
 * A permission change that targets documents and folders by path within a workspace, with entities
 * and two flags.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ChangeEntitiesTransientJson : BaseJson
    {
        /// <summary>
        /// Has no initializer, so it is null when omitted, unlike the two path sets, which start
        /// empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntitiesWithPermissions")]
        public HashSet<PermittedEntityWithPermissionsFromUserJson> PermittedEntitiesWithPermissions { get; set; }

        /// <summary>
        /// Paths are kept in a set, so a path given twice is stored only once.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; } = new HashSet<string>();

        /// <summary>
        /// ForceInheritanceOnDescendants and ForceAction both default to false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "forceInheritanceOnDescendants")]
        public bool? ForceInheritanceOnDescendants { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "forceAction")]
        public bool? ForceAction { get; set; } = false;
    }
}
