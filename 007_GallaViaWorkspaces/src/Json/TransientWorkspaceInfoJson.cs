/*
 * Maps a workspace's name as its only field.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientWorkspaceInfoJson : BaseJson {

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
