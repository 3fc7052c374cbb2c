/*
 * Holds the editable fields of an OAuth client registration: id, secret, scope, authorities, token
 * lifetimes, and allowed grant types and redirect URIs.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpdateOauthClientDetailsJson : BaseJson
	{
		[JsonProperty(PropertyName = "additionalInformation")]
		public string AdditionalInformation { get; set; }
		[JsonProperty(PropertyName = "clientId")]
		public string ClientId { get; set; }
		/// <summary>
		/// Both token validity values are nullable ints with no unit stated here; null means the
		/// payload left them unset.
		/// </summary>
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
		/// <summary>
		/// Both lists start empty rather than null and, unlike sets, keep duplicates and their
		/// order.
		/// </summary>
		[JsonProperty(PropertyName = "authorizedGrantTypes")]
		public List<string> AuthorizedGrantTypes { get; set; } = new List<string>();
		[JsonProperty(PropertyName = "webServerRedirectUri")]
		public List<string> WebServerRedirectUri { get; set; } = new List<string>();
	}
}
