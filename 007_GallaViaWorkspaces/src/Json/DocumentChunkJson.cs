using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// One byte range of a document held by the server.
    /// </summary>
    public class DocumentChunkJson : BaseJson
    {
        [JsonProperty(PropertyName = "start")]
        public long? Start { get; set; }

        [JsonProperty(PropertyName = "size")]
        public long? Size { get; set; }
    }
}
