using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Files.GetDocumentChunksStatusV30: the byte ranges of a document that the server holds.
    /// </summary>
    public class DocumentChunksJson : BaseJson
    {
        [JsonProperty(PropertyName = "chunks")]
        public List<DocumentChunkJson> Chunks { get; set; } = new List<DocumentChunkJson>();
    }
}
