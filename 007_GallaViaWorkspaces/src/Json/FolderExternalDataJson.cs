using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents an extra metadata section for folders, in case there is a need to attach specific data to a folder/file.
    /// </summary>
    public class FolderExternalDataJson : BaseJson
    {
        /// <summary>
        /// The folder Id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// The folder data items
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public HashSet<ExternalDataItemJson> Items { get; set; } = new HashSet<ExternalDataItemJson>();
    }
}
