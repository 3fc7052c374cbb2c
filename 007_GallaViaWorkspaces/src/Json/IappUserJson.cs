/*
 * Pairs a user address with an optional IappUserLevel; either is null when its key is missing.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappUserJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "iappUserLevel")]
        public IappUserLevel? IappUserLevel { get; set; }
    }
}
