/*
 * Describes one suggested workspace: its GUID, int id, name, organization name and creator, each
 * null when absent from the JSON.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class WorkspaceSuggestionJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        /// <summary>
        /// Reuses PersonalRoomJson for the creator, the same type WorkspaceInfoJson uses.
        /// </summary>
        [JsonProperty(PropertyName = "creator")]
        public PersonalRoomJson Creator { get; set; }

        [JsonProperty(PropertyName = "organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
    }
}
