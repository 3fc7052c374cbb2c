/*
 * Request to add a domain name with a role set that starts empty; DeleteDomainUserRoles is false
 * unless the caller sets it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class AddDomainJson : BaseJson
    {
        [JsonProperty(PropertyName = "domainName")]
        public string DomainName { get; set; }

        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "deleteDomainUserRoles")]
        public bool? DeleteDomainUserRoles { get; set; } = false;
    }
}
