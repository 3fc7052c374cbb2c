/*
 * Holds a domain, a public key string and a nullable orgId integer, mapped to JSON keys by
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class NewSharePointServiceJson : BaseJson
	{
		[JsonProperty(PropertyName = "domain")]
		public string Domain { get; set; }

		[JsonProperty(PropertyName = "publicKey")]
		public string PublicKey { get; set; }

		[JsonProperty(PropertyName = "orgId")]
		public int? OrgId { get; set; }
	}
}
