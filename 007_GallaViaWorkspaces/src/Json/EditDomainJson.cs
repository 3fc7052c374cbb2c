using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/domain endpoint.
    /// It has to use Newtonsoft.Json for proper hashset serialization.
    /// </summary>
    public class EditDomainJson : BaseJson
    {
        /// <summary>
        /// The DomainName - updated by Edit Domains.
        /// </summary>
        [JsonProperty(PropertyName = "domainName")]
        public string DomainName { get; set; }
        
        /// <summary>
        /// The Roles - updated by Edit Domains.
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The DeleteDomainUserRoles - updated by Edit Domains.
        /// </summary>
        [JsonProperty(PropertyName = "deleteDomainUserRoles")]
        public bool? DeleteDomainUserRoles { get; set; } = false;
        
        /// <summary>
        /// The UpdateRoles - updated by Edit Domains.
        /// </summary>
        [JsonProperty(PropertyName = "updateRoles")]
        public bool? UpdateRoles { get; set; } = true;
    }
}
