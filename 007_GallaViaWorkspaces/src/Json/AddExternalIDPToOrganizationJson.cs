/*
 * Request linking an identity provider to an organization by numeric provider id; all three fields
 * are nullable, so an unset one stays null rather than zero.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// AddExternalIDPToOrganization request.
    /// </summary>
    public class AddExternalIDPToOrganizationJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public ExternalIDPType? Type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "identityProviderId")]
        public int? IdentityProviderId { get; set; }

    }
}
