/*
 * Authentication parameters: URIs for authorization, logout, password change, account creation,
 * multimode, access token and primary domain, plus the method enum. It also carries flags for
 * OAuth, AD SSO, multimode organization and two-factor login.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class AuthenticationParametersJson : BaseJson
    {
        /// <summary>
        /// The nullable bools here are tri-state, so readers must handle null separately from
        /// false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isBBEidIDP")]
        public bool? IsBBEidIDP { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "changePasswordUri")]
        public string ChangePasswordUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "supportsAdSso")]
        public bool? SupportsAdSso { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "logoutUri")]
        public string LogoutUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "authorizationUri")]
        public string AuthorizationUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dalmeDexOauth")]
        public bool? DalmeDexOauth { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "multimodeUri")]
        public string MultimodeUri { get; set; }

        /// <summary>
        /// Stays null when the JSON omits it; no default method is assumed, unlike in
        /// AuthenticationPolicyJson.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "authenticationMethod")]
        public AuthenticationMethod? AuthenticationMethod { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "createAccountUri")]
        public string CreateAccountUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "multiModeOrganization")]
        public bool? MultiModeOrganization { get; set; }

        /// <summary>
        /// This is the only member with an initializer, so it reads false unless the JSON sets it,
        /// while every other flag stays null when absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "twoFAEnabled")]
        public bool? TwoFAEnabled { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "accessTokenUri")]
        public string AccessTokenUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "primaryDomainUri")]
        public string PrimaryDomainUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isOauth")]
        public bool? IsOauth { get; set; }
    }
}
