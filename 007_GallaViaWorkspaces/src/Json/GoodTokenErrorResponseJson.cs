/*
 * Error response pairing a nullable integer code with a text message. Both stay null when absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GoodTokenErrorResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "code")]
        public int? Code { get; set; }
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
