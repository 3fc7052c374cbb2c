/*
 * Maps where a document sits: its item ID, the room UUID and the path inside it.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentLocationJson : BaseJson {

        [JsonProperty(PropertyName = "documentItemId")]
        public string DocumentItemId { get; set; }

        /// <summary>
        /// The JSON key is "roomUUID" in capitals; names in JSON keys are case-sensitive to the
        /// sending side.
        /// </summary>
        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }

        [JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }
    }
}
