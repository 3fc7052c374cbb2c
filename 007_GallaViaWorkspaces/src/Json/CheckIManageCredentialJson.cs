/*
 * A request carrying only the uuid of the external repository to check.
 */
namespace GallaVia.Workspaces.Json
{
    public class CheckIManageCredentialJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryUuid")]
        public string ExternalRepositoryUuid { get; set; }
    }
}
