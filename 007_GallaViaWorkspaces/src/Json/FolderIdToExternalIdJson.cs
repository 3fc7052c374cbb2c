using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Maps a Workspaces folder to its external id. Id is a string, so it can hold either a uuid or
    /// a numeric id.
    /// </summary>
    public class FolderIdToExternalIdJson : BaseJson
    {
        /// <summary>
        /// the external identifier of the Workspace folder
        /// </summary>
        [JsonProperty(PropertyName = "externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// Workspaces folder identifier (folder uuid/id)
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
