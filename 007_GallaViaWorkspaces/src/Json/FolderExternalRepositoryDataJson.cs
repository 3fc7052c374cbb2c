using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Pairs a folder's external identifier with the extra data attached to that folder.
    /// </summary>
    public class FolderExternalRepositoryDataJson : BaseJson
    {
        /// <summary>
        /// The external repository identifier.
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        /// <summary>
        /// The folder external data.
        /// </summary>
        [JsonProperty(PropertyName = "folderExternalData")]
        public FolderExternalDataJson FolderExternalData { get; set; }
    }
}
