/*
 * Request for a viewer PDF by version UUID. It carries a nested public-key object, watermark text
 * and its signature, and a block algorithm name.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetViewerPDFFileDataJson : BaseJson
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an unset value serializes as a string.
        /// </summary>
        [JsonProperty(PropertyName = "versionUUID")]
        public string VersionUUID { get; set; } = "";

        [JsonProperty(PropertyName = "publicKey")]
        public RSAOAEP256Json PublicKey { get; set; }

        [JsonProperty(PropertyName = "watermark")]
        public string Watermark { get; set; } = "";

        [JsonProperty(PropertyName = "watermarkSignature")]
        public string WatermarkSignature { get; set; } = "";

        /// <summary>
        /// CTR applies only when the key is missing from the JSON. Any other string passes through
        /// unchecked here.
        /// </summary>
        [JsonProperty(PropertyName = "blockEncryptionAlgorithm")]
        public string BlockEncryptionAlgorithm { get; set; } = "CTR";
    }
}
