/*
 * Pairs an organization id with an identity provider id for removing that provider. Both are
 * nullable ints and are unset by default.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteExternalIDPFromOrganizationJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ORG_ID)]
        public int? OrgId { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IDENTITY_PROVIDER_ID)]
        public int? IdentityProviderId { get; set; }
    }
}
