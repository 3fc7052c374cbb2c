/*
 * Maps the JSON that pairs one object URL in a workspace with a set of user addresses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentAndUsersJson : BaseJson {

        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        /// <summary>
        /// A HashSet keeps each address once, and the default string comparer is case-sensitive, so
        /// "a@x" and "A@x" are both kept.
        /// </summary>
        [JsonProperty(PropertyName = "userAddresses")]
        public HashSet<string> UserAddresses { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
