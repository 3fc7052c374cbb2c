/*
 * Has the same shape as GetViewerPDFFileDataJson without the watermark and watermark signature: a
 * version UUID, a nested public key and a block algorithm that defaults to CTR.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetViewerPDFFileDataUnauthJson : BaseJson
    {
        [JsonProperty(PropertyName = "versionUUID")]
        public string VersionUUID { get; set; } = "";

        [JsonProperty(PropertyName = "publicKey")]
        public RSAOAEP256Json PublicKey { get; set; }

        [JsonProperty(PropertyName = "blockEncryptionAlgorithm")]
        public string BlockEncryptionAlgorithm { get; set; } = "CTR";
    }
}
