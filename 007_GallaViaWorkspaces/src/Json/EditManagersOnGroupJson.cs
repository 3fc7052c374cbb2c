using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/room/{roomGuid}/manager/{roomId} endpoint.
    /// It has to use Newtonsoft.Json for proper hashset serialization.
    /// </summary>
    public class EditManagersOnGroupJson : BaseJson
    {
        /// <summary>
        /// The room guid (Mandatory if roomId is not specified) - updated by Manager Settings.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        /// <summary>
        /// The group name - updated by Manager Settings.
        /// </summary>
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// The room id - Deprecated (Mandatory if roomGuid is not specified) - updated by Manager Settings.
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        /// <summary>
        /// The users - updated by Manager Settings.
        /// </summary>
        [JsonProperty(PropertyName = "users")]
        public List<string> Users { get; set; }

        /// <summary>
        /// Defaults to true, so the listed users are set as managers unless this is turned off.
        /// </summary>
        [JsonProperty(PropertyName = "manager")]
        public bool? Manager { get; set; } = true;
    }
}
