using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list a default permissions associated with a given folder
    /// </summary>
    public class ListFolderDefaultPermissionsJson : BaseJson
    {
        /// <param name="roomGuid">Workspace GUID</param>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { set; get; }
        /// <param name="folderPathOrId">The folder path or folder id to get permissions for</param>
        [JsonProperty(PropertyName = "folderPathOrId")]
        public PathOrFolderIdJson FolderPathOrId { set; get; }
        /// <param name="roomId">Numeric representation for the guid (deprecated)</param>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { set; get; }
    }
}
