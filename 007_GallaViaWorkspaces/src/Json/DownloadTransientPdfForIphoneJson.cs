/*
 * Holds the same object URL, hash and workspace UUID as the Gallavia variant, plus a nullable
 * BlockCipherMode, all mapped to camelCase JSON keys.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientPdfForIphoneJson : BaseJson
    {
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        /// <summary>
        /// Nullable enum, so it starts as null until a mode is assigned.
        /// </summary>
        [JsonProperty(PropertyName = "blockCipherMode")]
        public BlockCipherMode? BlockCipherMode { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "hash")]
        public string Hash { get; set; }
    }
}
