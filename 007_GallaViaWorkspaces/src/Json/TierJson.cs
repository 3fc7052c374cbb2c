/*
 * Describes a tier: name, description, rank, license name, visibility and default flag, identified
 * by a uuid string. Its value properties are nullable and read as null when missing.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TierJson : BaseJson
        {
            [JsonProperty(PropertyName = "isDefault")]
            public bool? IsDefault { get; set; }
            [JsonProperty(PropertyName = "tierUuid")]
            public string TierUuid { get; set; }
            [JsonProperty(PropertyName = "visible")]
            public bool? Visible { get; set; }
            [JsonProperty(PropertyName = "name")]
            public string Name { get; set; }
            [JsonProperty(PropertyName = "description")]
            public string Description { get; set; }
            [JsonProperty(PropertyName = "rank")]
            public int? Rank { get; set; }
            [JsonProperty(PropertyName = "licenseName")]
            public string LicenseName { get; set; }
            [JsonProperty(PropertyName = "creationDate")]
            public DateTime? CreationDate { get; set; }
            /// <summary>
            /// Starts as an empty HashSet, so an absent key leaves an empty set and duplicate
            /// values in the JSON array collapse into one. Under Newtonsoft's default handling,
            /// deserialized values are added to this instance.
            /// </summary>
            [JsonProperty(PropertyName = "attributes")]
            public HashSet<OrgAttributeType> Attributes { get; set; } = new HashSet<OrgAttributeType>();
        }
}
