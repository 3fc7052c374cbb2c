/*
 * Pairs a GUID string with the address string of an annotating user.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GuidAndAnnotatingUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "annotatingUserAddress")]
        public string AnnotatingUserAddress { get; set; }
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
    }
}
