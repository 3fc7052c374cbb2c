/*
 * Identifies an external repository by organization id and repository name string. Both are null
 * when omitted.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class IappDeleteExternalRepositorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
    }
}
