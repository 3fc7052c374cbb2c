/*
 * Request body holding an organization's internal domains as a set that starts empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SetInternalDomainsForOrganizationJson : BaseJson
    {
        [JsonProperty(PropertyName = "internalDomains")]
        public HashSet<string> InternalDomains { get; set; } = new HashSet<string>();
    }
}
