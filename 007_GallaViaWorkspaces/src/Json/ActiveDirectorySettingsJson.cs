/*
 * Settings for a directory connection: port, enabled and global catalog flags, base DN, UUID,
 * account name, a server address list and a set of permitted domain names. Scalars are nullable
 * and stay null when unset, while both collections start empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Active directory settings Json object
    /// </summary>
    public class ActiveDirectorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "port")]
        public int? Port { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public bool? Enabled { get; set; }

        [JsonProperty(PropertyName = "globalCatalog")]
        public bool? GlobalCatalog { get; set; }

        [JsonProperty(PropertyName = "baseDN")]
        public string BaseDN { get; set; }

        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }

        [JsonProperty(PropertyName = "dalmedexDomainPermittedToActiveDirectory")]
        public HashSet<string> DalmedexDomainPermittedToActiveDirectory { get; set; } = new HashSet<string>();

        /// <summary>
        /// A List keeps order and duplicates, unlike the HashSet above, so server addresses go out
        /// in the order the caller added them.
        /// </summary>
        [JsonProperty(PropertyName = "serverAddresses")]
        public List<string> ServerAddresses { get; set; } = new List<string>();
    }
}
