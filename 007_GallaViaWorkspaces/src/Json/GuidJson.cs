/*
 * Body carrying one GUID string under the guid key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GuidJson : BaseJson
    {
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
    }
}
