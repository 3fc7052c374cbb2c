using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Edit the enforced/recommended policy to acknowledge a folder
    /// </summary>
    public class FolderReadConfirmationEditJson : BaseJson
    {
        /// <summary>
        /// Recommended to acknowledge the folder 
        /// </summary>
        [JsonProperty(PropertyName = "readConfirmationRequired")]
        public bool? ReadConfirmationRequired { get; set; }

        /// <summary>
        /// The room to acknowledge the folder
        /// </summary>
        [JsonProperty(PropertyName = "roomUuid")]
        public string RoomUuid { get; set; }

        /// <summary>
        /// The folder to ack
        /// </summary>
        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        /// <summary>
        /// Indicates whether to apply the ack policy to the folder only or to the folder and it's descendants.
        /// </summary>
        [JsonProperty(PropertyName = "includeSubfolder")]
        public bool? IncludeSubfolder { get; set; } = true;
    }
}
