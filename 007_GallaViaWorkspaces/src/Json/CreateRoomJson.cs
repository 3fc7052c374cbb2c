using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Rooms.CreateRoomV30 (POST /rooms/create).
    /// </summary>
    public class CreateRoomJson : BaseJson
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "administrators")]
        public List<string> Administrators { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "renameIfExists")]
        public bool? RenameIfExists { get; set; } = false;
    }
}
