/*
 * A domain given by an address and an optional numeric id. Its role names start as an empty set,
 * and duplicate roles are dropped.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DomainJson : BaseJson
    {
        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();
    }
}
