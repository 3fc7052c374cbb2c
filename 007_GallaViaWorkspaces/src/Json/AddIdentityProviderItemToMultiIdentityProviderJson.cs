/*
 * Describes an identity provider to add to a named multi-identity-provider group, with its domain
 * and whether it is the default.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddIdentityProviderItemToMultiIdentityProviderJson : BaseJson
   {
      /// <summary>
      /// A set of strings, so a range listed twice in the payload is kept only once.
      /// </summary>
      [JsonProperty(PropertyName = "ipRanges")]
      public HashSet<string> IpRanges { get; set; }

      [JsonProperty(PropertyName = "identityProviderName")]
      public string IdentityProviderName { get; set; }

      [JsonProperty(PropertyName = "multiIdentityProviderName")]
      public string MultiIdentityProviderName { get; set; }

      [JsonProperty(PropertyName = "domainAddress")]
      public string DomainAddress { get; set; }

      [JsonProperty(PropertyName = "defaultProvider")]
      public bool? DefaultProvider { get; set; }
   }
}
