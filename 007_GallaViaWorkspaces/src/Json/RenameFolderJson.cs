using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO JSON request representation for <b><i>Workspace/My Files</i></b> folders renaming.
    /// <example>
    /// <code>
    /// <b>e.g.</b>
    /// <see cref="WorkspacesSDK.RenameFolder(string, RenameFolderRequest)"/>
    /// </code>
    /// <code>
    /// <b>e.g.</b>
    /// <see cref="WorkspacesSDK.RenameFolderV2(string, RenameFolderRequest)"/>
    /// </code>
    /// </example>
    /// </summary>
    public class RenameFolderJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the <see cref = "DeviceType" />.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the path of the file.
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets folder GUID.
        /// </summary>
        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        /// <summary>
        /// Gets or sets folder unique numeric identifier.
        /// </summary>
        /// <remarks>
        /// If it's passed the <see cref="Path"/> should not be passed.
        /// </remarks>
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the new folder name.
        /// </summary>
        [JsonProperty(PropertyName = "newFolderName")]
        public string NewFolderName { get; set; }
    }
}
