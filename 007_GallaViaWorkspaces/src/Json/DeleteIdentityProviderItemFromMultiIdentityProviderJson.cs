/*
 * Names a multi identity provider and the domain address whose item should be removed from it.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteIdentityProviderItemFromMultiIdentityProviderJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.MULTI_IDENTITY_PROVIDER_NAME)]
        public string MultiIdentityProviderName { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.DOMAIN_ADDRESS)]
        public string DomainAddress { get; set; }
    }
}
