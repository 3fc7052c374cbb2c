/*
 * Request naming one external repository by its string name, externalRepositoryName.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GoogleDriveRetrieveClientIdJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
