/*
 * Request linking an identity provider to an organization by issuer string; unlike
 * AddExternalIDPToOrganizationJson it has no provider id, and Type and OrgId are nullable.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// AddExternalIDPToOrganizationByName request.
    /// </summary>
    public class AddExternalIDPToOrganizationByNameJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public ExternalIDPType? Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "issuer")]
        public string Issuer { get; set; }

    }
}
