/*
 * Wraps one nullable OauthAccountState enum value, so the state can be absent.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OauthAccountStateJson : BaseJson
	{
		[JsonProperty(PropertyName = "oauthAccountState")]
		public OauthAccountState? OauthAccountState { get; set; }
	}
}
