/*
 * Carries one shared-with-me entry: the item itself, an optional transient error code and text,
 * and any embedded notification. Each of these stays null when its key is absent from the JSON.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SharedWithMeResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemJson")]
        public BaseJson ItemJson { get; set; }

        [JsonProperty(PropertyName = "transientErrorCode")]
        public int? TransientErrorCode { get; set; }

        [JsonProperty(PropertyName = "transientError")]
        public string TransientError { get; set; }

        [JsonProperty(PropertyName = "embeddedNotificationJson")]
        public EmbeddedNotificationJson EmbeddedNotificationJson { get; set; }
    }
}
