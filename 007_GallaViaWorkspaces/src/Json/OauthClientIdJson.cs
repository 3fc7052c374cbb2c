/*
 * Carries a single clientId string under the clientId key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OauthClientIdJson : BaseJson
	{
		[JsonProperty(PropertyName = "clientId")]
		public string ClientId { get; set; }
	}
}
