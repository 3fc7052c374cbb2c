/*
 * Settings for installing one appliance: its internal domains, a nested settings request, time
 * zone, organization name and admin mail, a public key and a subdomain name. No member has an
 * initializer, so each stays null until it is assigned or read from JSON.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ApplianceInstallJson : BaseJson
    {
        /// <summary>
        /// A set, so a domain listed twice is stored only once.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "internalDomains")]
        public HashSet<string> InternalDomains { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besSettings")]
        public InstallApplianceBesSettingsRequestJson BesSettings { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "timeZoneName")]
        public string TimeZoneName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationName")]
        public string OrganizationName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orgAdminMail")]
        public string OrgAdminMail { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "besServerPassThruIDPPublicKey")]
        public string BesServerPassThruIDPPublicKey { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orgSubdomainName")]
        public string OrgSubdomainName { get; set; }
    }
}
