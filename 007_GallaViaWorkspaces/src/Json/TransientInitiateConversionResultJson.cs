/*
 * Maps the reply to a conversion request: a GUID, a status and an estimated conversion time.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GallaVia.Workspaces.Json {
    public class TransientInitiateConversionResultJson : BaseJson {

        /// <summary>
        /// Nullable int; null when the payload has no estimate.
        /// </summary>
        [JsonProperty(PropertyName = "estimatedTimeForConversion")]
        public int? EstimatedTimeForConversion { get; set; }

        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        [JsonProperty(PropertyName = "status")]
        public ConversionModuleStatus? Status { get; set; }
    }
}
