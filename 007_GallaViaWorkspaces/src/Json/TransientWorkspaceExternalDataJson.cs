/*
 * Maps a path with a user name and password for an external workspace.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientWorkspaceExternalDataJson : BaseJson {

        /// <summary>
        /// Held and serialized as plain text with the other fields.
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }
    }
}
