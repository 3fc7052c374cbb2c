/*
 * Request pairing a code string with the external repository name it goes with.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GoogleDriveCodeJson : BaseJson
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
