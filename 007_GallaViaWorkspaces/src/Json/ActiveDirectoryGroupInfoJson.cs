/*
 * Data object for a directory group: string identifiers, name, description, domain and location
 * fields, two nullable timestamps and a set of organization roles. Every scalar is nullable, so a
 * missing key leaves null. OrganizationRoles is the only member with an initializer and starts as
 * an empty set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Active Directory Group Info Json object
    /// </summary>
    public class ActiveDirectoryGroupInfoJson : BaseJson
    {
        /// <summary>
        /// Nullable, so a record without an update time deserializes as null instead of
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "activeDirectoryUUID")]
        public string ActiveDirectoryUUID { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// DalmedexId is the only numeric id here; the other identifiers are strings.
        /// </summary>
        [JsonProperty(PropertyName = "dalmedexId")]
        public int? DalmedexId { get; set; }

        [JsonProperty(PropertyName = "activeDirectoryDomain")]
        public string ActiveDirectoryDomain { get; set; }

        /// <summary>
        /// Starts as an empty HashSet, so callers can add roles without a null check, and a role
        /// added twice is kept once.
        /// </summary>
        [JsonProperty(PropertyName = "organizationRoles")]
        public HashSet<string> OrganizationRoles { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "distinguishedName")]
        public string DistinguishedName { get; set; }

        [JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "activeDirectoryGroupGuid")]
        public string ActiveDirectoryGroupGuid { get; set; }
    }
}
