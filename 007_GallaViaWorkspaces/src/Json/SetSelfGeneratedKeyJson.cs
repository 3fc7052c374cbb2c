/*
 * Request body carrying a key string together with a region string.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetSelfGeneratedKeyJson : BaseJson
    {
        [JsonProperty(PropertyName = "selfGeneratedKey")]
        public string SelfGeneratedKey { get; set; }

        [JsonProperty(PropertyName = "region")]
        public string Region { get; set; }
    }
}
