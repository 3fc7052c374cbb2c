/*
 * Pairs a nullable organization id with a nullable enabled flag; absent keys read as null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class IappDeviceStatusInOrgJson : BaseJson
    {
        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }
        [JsonProperty(PropertyName = "enabled")]
        public bool? Enabled { get; set; }
    }
}
