/*
 * Maps a document's license string and its latest version number.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentLicenseJson : BaseJson {

        [JsonProperty(PropertyName = "license")]
        public string License { get; set; }

        /// <summary>
        /// Nullable, so an absent version stays null instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "latestVersion")]
        public int? LatestVersion { get; set; }
    }
}
