/*
 * One group to add, named by its GUID string, with a role set that starts empty and keeps a
 * repeated role name once.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class AddActiveDirectoryGroupJson : BaseJson
    {
        [JsonProperty(PropertyName = "activeDirectoryGroupGuid")]
        public string ActiveDirectoryGroupGuid { get; set; }

        [JsonProperty(PropertyName = "roles")]
        public HashSet<string> Roles { get; set; } = new HashSet<string>();
    }
}
