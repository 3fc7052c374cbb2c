/*
 * Request body that removes permissions from the listed entities, or via the flag from all of
 * them, on the documents and folders named by GUID, id or path, with an optional personal note.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class VdrRevokePermissionJson : BaseJson
    {
        /// <summary>
        /// Each target set starts empty and drops duplicates, so repeating a GUID, id or path sends
        /// it once.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "personalNote")]
        public string PersonalNote { get; set; }

        [JsonProperty(PropertyName = "permittedEntities")]
        public List<PermittedEntityFromUserJson> PermittedEntities { get; set; } = new List<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to false, not null, so it reads false unless set or given in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "revokeAllEntities")]
        public bool? RevokeAllEntities { get; set; } = false;
    }
}
