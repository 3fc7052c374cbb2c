/*
 * Request body pairing an external repository GUID with an OAuth authorization code.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetupBoxTokenJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryGuid")]
        public string ExternalRepositoryGuid { get; set; }

        [JsonProperty(PropertyName = "oauthCode")]
        public string OauthCode { get; set; }
    }
}
