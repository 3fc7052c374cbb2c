using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// State of a document on the server; UploadManager polls it while the conversion runs.
    /// </summary>
    public class StatusJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentState")]
        public DocumentStatusForApi? DocumentState { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public int? StatusCode { get; set; }
    }
}
