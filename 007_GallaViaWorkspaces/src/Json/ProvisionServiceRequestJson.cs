/*
 * Pairs a nested ConnectionInfoJson under connectinfo with a raw service data string under
 * servicedata; both keys are in lowercase.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ProvisionServiceRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "connectinfo")]
        public ConnectionInfoJson Connectinfo { get; set; }
        [JsonProperty(PropertyName = "servicedata")]
        public string Servicedata { get; set; }
    }
}
