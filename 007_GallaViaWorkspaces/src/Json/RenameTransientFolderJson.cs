using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// DTO JSON request representation for <b><i>Workspace/My Files</i></b> folder renaming.
    /// <example>
    /// <code>
    /// <b>e.g.</b>
    /// <see cref="WorkspacesSDK.RenameTransientFolder(string, RenameTransientFolderRequest)"/>
    /// </code>
    /// </example>
    /// </summary>
    public class RenameTransientFolderJson : BaseJson
    {
        /// <summary>
        /// Gets or sets full path to the folder.
        /// </summary>
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        /// <summary>
        /// Gets or sets the workspace unique identifier.
        /// </summary>
        /// <remarks>
        ///If the { <see cref="RenameTransientFolderRequest.DeviceType" /> } is passed, then this value should be passed to.
        /// </remarks>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        /// <summary>
        /// Gets or sets the new name for this folder.
        /// </summary>
        [JsonProperty(PropertyName = "newFolderName")]
        public string NewFolderName { get; set; }
    }
}
