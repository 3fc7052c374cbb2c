/*
 * Has the same fields and defaults as AddOrganizationMainSystemAccountsIdpJson: a description, a
 * public key, a signing algorithm, and sets of system accounts and domains.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationSystemAccountsIdpJson : BaseJson
   {
      [JsonProperty(PropertyName = "description")]
      public string Description { get; set; }

      [JsonProperty(PropertyName = "publicKey")]
      public string PublicKey { get; set; }

      /// <summary>
      /// Both string sets start empty and drop repeats, so an account name sent twice is kept once.
      /// </summary>
      [JsonProperty(PropertyName = "orgSystemAccounts")]
      public HashSet<string> OrgSystemAccounts { get; set; } = new HashSet<string>();

      /// <summary>
      /// Defaults to DSA unless the payload sets signingAlgorithm.
      /// </summary>
      [JsonProperty(PropertyName = "signingAlgorithm")]
      public SigningAlgorithm? SigningAlgorithm { get; set; } = Enums.SigningAlgorithm.DSA;

      [JsonProperty(PropertyName = "domains")]
      public HashSet<string> Domains { get; set; } = new HashSet<string>();
   }
}
