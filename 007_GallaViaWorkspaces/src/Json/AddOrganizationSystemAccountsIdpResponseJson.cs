/*
 * Carries the name and numeric id of an identity provider; IdentityProviderId is null when its key
 * is absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationSystemAccountsIdpResponseJson : BaseJson
   {
      [JsonProperty(PropertyName = "identityProviderName")]
      public string IdentityProviderName { get; set; }

      [JsonProperty(PropertyName = "identityProviderId")]
      public int? IdentityProviderId { get; set; }
   }
}
