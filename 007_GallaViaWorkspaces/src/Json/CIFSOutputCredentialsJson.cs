using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of CIFS.GetCredentialsV30 (POST /cifs/credentials/get).
    /// </summary>
    public class CIFSOutputCredentialsJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }

        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }
    }
}
