using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO class used by { <see cref= "RenameIManageFolderRequest"/> } to generate its JSON content.
    /// </summary>
    public class RenameIManageFolderJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the folder unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or sets the parent folder unique identifier.
        /// </summary>
        [JsonProperty(PropertyName = "parentItemId")]
        public string ParentItemId { get; set; }

        /// <summary>
        /// Gets or sets the workspace unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        /// <summary>
        /// Gets or sets the new name for this folder.
        /// </summary>
        [JsonProperty(PropertyName = "newFolderName")]
        public string NewFolderName { get; set; }
    }
}
