/*
 * Request for the CIFS credentials kept for one external repository, which is picked out by its
 * name alone.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RetrieveCIFSCredentialsJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryName")]
    public string ExternalRepositoryName
    {
        get;
        set;
    }
    }
}
