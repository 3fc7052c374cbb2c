/*
 * Holds the same keys as OauthClientDetailsJson plus a nullable isEditable flag, but as a separate
 * BaseJson subclass, so changes to one do not reach the other.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
	public class OauthClientDetailsOutputJson : BaseJson
	{
		[JsonProperty(PropertyName = "authorizedGrantTypes")]
		public string AuthorizedGrantTypes { get; set; }

		[JsonProperty(PropertyName = "additionalInformation")]
		public string AdditionalInformation { get; set; }

		/// <summary>
		/// Starts as an empty list, so callers can add redirect URIs without a null check.
		/// </summary>
		[JsonProperty(PropertyName = "webServerRedirectUri")]
		public List<string> WebServerRedirectUri { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "clientId")]
		public string ClientId { get; set; }

		/// <summary>
		/// The only field absent from OauthClientDetailsJson; null unless set.
		/// </summary>
		[JsonProperty(PropertyName = "isEditable")]
		public bool? IsEditable { get; set; }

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
