/*
 * Mirrors an OAuth client registration: client ID and secret, grant types, scope, authorities,
 * resource IDs and extra information as strings, redirect URIs as a list, and two nullable token
 * validity values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OauthClientDetailsJson : BaseJson
	{
		[JsonProperty(PropertyName = "authorizedGrantTypes")]
		public string AuthorizedGrantTypes { get; set; }

		[JsonProperty(PropertyName = "additionalInformation")]
		public string AdditionalInformation { get; set; }

		/// <summary>
		/// The only collection here; it starts empty, unlike the string fields, which stay null
		/// until set.
		/// </summary>
		[JsonProperty(PropertyName = "webServerRedirectUri")]
		public List<string> WebServerRedirectUri { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "clientId")]
		public string ClientId { get; set; }

		[JsonProperty(PropertyName = "refreshTokenValidity")]
		public int? RefreshTokenValidity { get; set; }

		[JsonProperty(PropertyName = "scope")]
		public string Scope { get; set; }

		[JsonProperty(PropertyName = "clientSecret")]
		public string ClientSecret { get; set; }

		[JsonProperty(PropertyName = "authorities")]
		public string Authorities { get; set; }

		[JsonProperty(PropertyName = "accessTokenValidity")]
		public int? AccessTokenValidity { get; set; }

		[JsonProperty(PropertyName = "resourceIds")]
		public string ResourceIds { get; set; }
	}
}
