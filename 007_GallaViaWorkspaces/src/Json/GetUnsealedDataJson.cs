/*
 * Request body with a single string under the key property name.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetUnsealedDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
