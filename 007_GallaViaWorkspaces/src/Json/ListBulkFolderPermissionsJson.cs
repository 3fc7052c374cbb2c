using GallaVia.Workspaces.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents a user request to list all permissions for given folders
    /// </summary>
    public class ListBulkFolderPermissionsJson : BaseJson
    {
        /// <param name="roomGuid">Workspace guid</param>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        /// <param name="templatePermissionsFilter">Permissions filter</param>
        [JsonProperty(PropertyName = "templatePermissionsFilter")]
        public TemplatePermissionsFilter? TemplatePermissionsFilter { get; set; }
        /// <param name="folderPathsOrIds">List of folder paths or folder ids to get permissions for</param>
        [JsonProperty(PropertyName = "folderPathsOrIds")]
        public HashSet<PathOrFolderIdJson> FolderPathsOrIds { get; set; }
        /// <param name="roomId">Numeric representation for the guid (deprecated)</param>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
