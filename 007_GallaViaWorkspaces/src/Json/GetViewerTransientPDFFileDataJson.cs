/*
 * Viewer PDF request that locates the document through a nested transient location object instead
 * of a version UUID. The public key, watermark and signature members mirror
 * GetViewerPDFFileDataJson.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetViewerTransientPDFFileDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "transientDocumentLocation")]
        public TransientDocumentLocationJson TransientDocumentLocation { get; set; }

        [JsonProperty(PropertyName = "publicKey")]
        public RSAOAEP256Json PublicKey { get; set; }

        [JsonProperty(PropertyName = "watermark")]
        public string Watermark { get; set; } = "";

        [JsonProperty(PropertyName = "watermarkSignature")]
        public string WatermarkSignature { get; set; } = "";

        /// <summary>
        /// CTR applies only when blockEncryptionAlgorithm is absent from the JSON; an explicit null
        /// replaces it.
        /// </summary>
        [JsonProperty(PropertyName = "blockEncryptionAlgorithm")]
        public string BlockEncryptionAlgorithm { get; set; } = "CTR";
    }
}
