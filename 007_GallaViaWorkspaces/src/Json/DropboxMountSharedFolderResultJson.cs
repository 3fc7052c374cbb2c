using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    // ReSharper disable InconsistentNaming
    /// <summary>
    /// Json that holds the result of mounting a Dropbox shared folder.
    /// </summary>
    public class DropboxMountSharedFolderResultJson : BaseJson
    {
        /// <summary>
        /// Mount result; keys stay snake_case to match the Dropbox reply shape.
        /// </summary>
        [JsonProperty(PropertyName = "path_lower")]
        public string Path_lower { get; set; }
        
        /// <summary>
        /// Lets the caller match the result back to the SharedFolderId it sent.
        /// </summary>
        [JsonProperty(PropertyName = "shared_folder_id")]
        public string Shared_folder_id { get; set; }
    }
    // ReSharper restore InconsistentNaming
}
