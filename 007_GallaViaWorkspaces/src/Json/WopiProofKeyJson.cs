/*
 * Holds the current and previous WOPI proof keys, each as a value plus modulus and exponent
 * strings. Both are kept so a request signed with either key can be checked while keys rotate.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class WopiProofKeyJson : BaseJson
    {
        [JsonProperty(PropertyName = "oldmodulus")]
        public string Oldmodulus { get; set; }

        [JsonProperty(PropertyName = "oldexponent")]
        public string Oldexponent { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "oldvalue")]
        public string Oldvalue { get; set; }

        [JsonProperty(PropertyName = "modulus")]
        public string Modulus { get; set; }

        [JsonProperty(PropertyName = "exponent")]
        public string Exponent { get; set; }
    }
}
