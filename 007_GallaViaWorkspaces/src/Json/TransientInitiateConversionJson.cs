/*
 * Maps a request to convert the object at ObjectUrl in a workspace into the format given by
 * Format.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GallaVia.Workspaces.Json {
    public class TransientInitiateConversionJson : BaseJson {
        public TransientInitiateConversionJson() {
            // Format starts as CONVERTED_PDF, so it only needs setting for another format; a
            // payload value replaces it.
            Format = TransientInitiateConversionFileFormat.CONVERTED_PDF;
        }

        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "format")]
        public TransientInitiateConversionFileFormat? Format { get; set; }
    }
}
