using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Workspaces.GetDocumentGUIDV30 (POST /rooms/{roomId}/documents/list/guid): a document named by its folder path and name.
    /// </summary>
    public class GetGuidByFolderAndNameJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { get; set; }
    }
}
