/*
 * Describes a workspace type by name and int id, with a removable flag.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class WorkspaceTypeJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceType")]
        public string WorkspaceType { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Defaults to false, not null, when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "removable")]
        public bool? Removable { get; set; } = false;
    }
}
