/*
 * Two lists of admin names, the last updated one and the new one, both starting empty; as lists,
 * they allow duplicates.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class CIFSAdminsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdatedAdminsList")]
        public List<string> LastUpdatedAdminsList { get; set; } = new List<string>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "newAdminsList")]
        public List<string> NewAdminsList { get; set; } = new List<string>();
    }
}
