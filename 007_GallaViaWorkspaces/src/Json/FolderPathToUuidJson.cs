using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// One path-to-uuid pair, used in FolderInfoJson.FolderPathToUuidJsons.
    /// </summary>
    public class FolderPathToUuidJson : BaseJson
    {
        /// <summary>
        /// The full path of the folder in the External Workspace (the internal metadata, not the external metadata)
        /// </summary>
        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        /// <summary>
        /// UUID of the respective folder.
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
