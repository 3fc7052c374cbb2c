/*
 * Credentials for an external CIFS repository: a user name, a password and a repository name, all
 * held as strings.
 */
namespace GallaVia.Workspaces.Json
{
    public class CIFSCredentialsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "wdPassword")]
        public string WdPassword { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
