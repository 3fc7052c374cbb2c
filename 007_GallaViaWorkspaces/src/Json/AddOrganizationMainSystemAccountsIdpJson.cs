/*
 * Describes a system-accounts identity provider for an organization: a description, a public key,
 * a signing algorithm, and sets of system accounts and domains.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationMainSystemAccountsIdpJson : BaseJson
   {
      [JsonProperty(PropertyName = "description")]
      public string Description { get; set; }

      [JsonProperty(PropertyName = "publicKey")]
      public string PublicKey { get; set; }

      [JsonProperty(PropertyName = "orgSystemAccounts")]
      public HashSet<string> OrgSystemAccounts { get; set; } = new HashSet<string>();

      /// <summary>
      /// Defaults to DSA when signingAlgorithm is absent; the two sets start empty, so omitted keys
      /// give no accounts or domains.
      /// </summary>
      [JsonProperty(PropertyName = "signingAlgorithm")]
      public SigningAlgorithm? SigningAlgorithm { get; set; } = Enums.SigningAlgorithm.DSA;

      [JsonProperty(PropertyName = "domains")]
      public HashSet<string> Domains { get; set; } = new HashSet<string>();
   }
}
