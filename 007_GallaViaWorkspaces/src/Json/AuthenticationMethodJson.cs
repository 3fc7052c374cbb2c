/*
 * Describes one authentication provider: its authorization, logout, access token and primary
 * domain URIs, the email domain, the method enum and two flags.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class AuthenticationMethodJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "authorizationUri")]
        public string AuthorizationUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "logoutUri")]
        public string LogoutUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "emailDomain")]
        public string EmailDomain { get; set; }

        /// <summary>
        /// A nullable enum, so null means no method was given, which is distinct from every enum
        /// member.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "authenticationMethod")]
        public AuthenticationMethod? AuthenticationMethod { get; set; }

        /// <summary>
        /// Both flags here are tri-state: null, true or false. Unlike TwoFAEnabled in
        /// AuthenticationParametersJson, neither flag has a default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "supportsAdSso")]
        public bool? SupportsAdSso { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "accessTokenUri")]
        public string AccessTokenUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "primaryDomainUri")]
        public string PrimaryDomainUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "defaultProvider")]
        public bool? DefaultProvider { get; set; }
    }
}
