using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents a folder from an external repository with a mapped Workspaces External Workspace.
    /// </summary>
    public class ExternalRoomJson : BaseJson
    {
        /// <summary>
        /// The room data in the external repository metadata (site name, group name, etc.), not the Workspaces metadata.
        /// </summary>
        [JsonProperty(PropertyName = "roomExternalData")]
        public RoomExternalDataJson RoomExternalData { get; set; }

        /// <summary>
        /// If the External Workspace is a group, this field will contain the Site ID.
        /// null if the External Workspace is a Site-level workspace.
        /// </summary>
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// Cloud External Workspaces contain the live cloud status and not the mirrored status.
        /// </summary>
        [JsonProperty(PropertyName = "externalRoomStatus")]
        public ExternalRepositoryCloudStatus? ExternalRoomStatus { get; set; }
    }
}
