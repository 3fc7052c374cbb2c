/*
 * Filters a listing of external repository settings by organization id and by
 * ExternalRepositoryType; either is null when its key is missing.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappListExternalRepositoriesSettingsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }
    }
}
