/*
 * Holds a user name with sets of aliases and roles from JSON. Both sets start empty, so they are
 * non-null after reading unless the payload sends null, and repeated strings collapse into one
 * entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserDetailsAndPlansJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "aliases")]
        public HashSet<string> Aliases { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();

        #endregion
    }
}
