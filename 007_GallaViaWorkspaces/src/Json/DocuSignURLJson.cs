/*
 * Holds the single senderViewUri string that is read from or written to JSON.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocuSignURLJson : BaseJson
    {
        [JsonProperty(PropertyName = "senderViewUri")]
        public string SenderViewUri { get; set; }
    }
}
