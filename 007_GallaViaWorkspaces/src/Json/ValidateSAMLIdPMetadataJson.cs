/*
 * Pairs an email address with a subdomain, under the keys "emailAddress" and "subdomain".
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateSAMLIdPMetadataJson : BaseJson
    {
        [JsonProperty(PropertyName = "emailAddress")]
        public String EmailAddress { get; set; }

        [JsonProperty(PropertyName = "subdomain")]
        public String Subdomain { get; set; }
    }
}
