/*
 * Names, by numeric id, the identity provider to remove. The id is nullable and unset by default.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteOrganizationSystemAccountIdpJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IDENTITY_PROVIDER_ID)]
        public int? IdentityProviderId { get; set; }
    }
}
