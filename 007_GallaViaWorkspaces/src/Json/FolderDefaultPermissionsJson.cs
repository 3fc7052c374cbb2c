/*
 * Describes a folder's default permissions: whether they are inherited and the per-entity
 * permissions inside it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class FolderDefaultPermissionsJson : BaseJson
    {
        /// <summary>
        /// Nullable, so an absent value is null rather than false.
        /// </summary>
        [JsonProperty(PropertyName = "arePermsInherited")]
        public bool? ArePermsInherited { get; set; }

        [JsonProperty(PropertyName = "entitiesInFolder")]
        public List<EntityInFolderPermissionsJson> EntitiesInFolder { get; set; }
    }
}
