using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateFoldersInFolderIfNewV30 (POST /rooms/folders/create/check).
    /// </summary>
    public class CreateFolderJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [JsonProperty(PropertyName = "parentId")]
        public int? ParentId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType? DeviceType { get; set; }
    }
}
