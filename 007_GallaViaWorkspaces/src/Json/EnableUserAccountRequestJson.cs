/*
 * Carries two encoded strings, a return URI and content, for an account-enable request body.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EnableUserAccountRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "encodedReturnUri")]
        public string EncodedReturnUri { get; set; }

        [JsonProperty(PropertyName = "encodedContent")]
        public string EncodedContent { get; set; }
    }
}
