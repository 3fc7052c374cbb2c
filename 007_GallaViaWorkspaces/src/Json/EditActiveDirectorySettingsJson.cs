/*
 * Holds Active Directory connection settings: server addresses, port, global catalog flag, base
 * DN, credentials, permitted domains and a UUID. No property has an initializer, so every field
 * starts as null until it is set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/activedirectory endpoint.
    /// </summary>
    public class EditActiveDirectorySettingsJson : BaseJson
    {
        /// <summary>
        /// A HashSet, so an address added twice is kept once. Unlike the sets in several sibling
        /// request types it is not pre-created, so a set must be assigned before anything is added.
        /// </summary>
        [JsonProperty(PropertyName = "serverAddresses")]
        public HashSet<string> ServerAddresses { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "globalCatalog")]
        public bool? GlobalCatalog { get; set; }

        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        /// <summary>
        /// Also a HashSet that starts as null, with the same duplicate collapsing as
        /// ServerAddresses.
        /// </summary>
        [JsonProperty(PropertyName = "dalmedexDomainPermittedToActiveDirectory")]
        public HashSet<string> DalmedexDomainPermittedToActiveDirectory { get; set; }
        
        [JsonProperty(PropertyName = "baseDN")]
        public string BaseDN { get; set; }
        
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
        
        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }
    }
}
