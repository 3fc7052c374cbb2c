using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Rooms.ListFoldersAndDocumentsV30 (POST /rooms/).
    /// </summary>
    public class FoldersDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "folders")]
        public List<FolderJson> Folders { get; set; } = new List<FolderJson>();

        [JsonProperty(PropertyName = "documents")]
        public List<DocumentJson> Documents { get; set; } = new List<DocumentJson>();
    }
}
