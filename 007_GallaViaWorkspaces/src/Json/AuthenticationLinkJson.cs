/*
 * A record of an authentication link, together with the user and subdomain ids it belongs to and a
 * log time.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class AuthenticationLinkJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "authenticationLink")]
        public string AuthenticationLink { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userId")]
        public int? UserId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "subdomainId")]
        public int? SubdomainId { get; set; }

        /// <summary>
        /// Nullable, so an absent time stays null rather than becoming DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "logTime")]
        public DateTime? LogTime { get; set; }
    }
}
