using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/dropbox/mount endpoint.
    /// </summary>
    public class DropboxMountSharedFolderJson : BaseJson
    {
        /// <summary>
        /// Identifies which linked external repository the shared folder is mounted into.
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryGuid")]
        public string ExternalRepositoryGuid { get; set; }
        
        /// <summary>
        /// The Dropbox shared folder to mount, as a string id.
        /// </summary>
        [JsonProperty(PropertyName = "sharedFolderId")]
        public string SharedFolderId { get; set; }
    }
}
