/*
 * Carries only the documentUuid of the document whose comments are downloaded.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadCommentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }
    }
}
