/*
 * Describes an edit to an organization identity provider for system accounts: a description, a
 * public key, a signing algorithm, an id and two string sets. Both sets start empty and the update
 * flag starts false, so a fresh instance sends none of them as null unless a caller assigns null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class EditOrganizationSystemAccountsIdpJson : BaseJson
    {
		/// <summary>
		/// description
		/// </summary>
		[JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

		/// <summary>
		/// publicKey
		/// </summary>
		[JsonProperty(PropertyName = "publicKey")]
        public string PublicKey { get; set; }

        /// <summary>
        /// orgSystemAccounts
        /// </summary>
        [JsonProperty(PropertyName = "orgSystemAccounts")]
        public HashSet<string> OrgSystemAccounts { get; set; } = new HashSet<string>();

        /// <summary>
        /// signingAlgorithm
        /// </summary>
        [JsonProperty(PropertyName = "signingAlgorithm")]
        public SigningAlgorithm? SigningAlgorithm { get; set; } = Enums.SigningAlgorithm.DSA;

        [JsonProperty(PropertyName = "identityProviderId")]
        public int? IdentityProviderId { get; set; }

        /// <summary>
        /// domains
        /// </summary>
        [JsonProperty(PropertyName = "domains")]
        public HashSet<string> Domains { get; set; } = new HashSet<string>();

        /// <summary>
        /// Defaults to false, so an instance that only fills Domains or OrgSystemAccounts still
        /// carries false here; the flag and the sets are set independently.
        /// </summary>
        [JsonProperty(PropertyName = "updateDomainsAndOrgSystemAccounts")]
        public bool? UpdateDomainsAndOrgSystemAccounts { get; set; } = false;

        public EditOrganizationSystemAccountsIdpJson() { }
    }
}
