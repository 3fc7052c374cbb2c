/*
 * Has the same four keys as the iPhone variant in a different declaration order. Newtonsoft.Json
 * matches properties by key, not by position, so the order makes no difference.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientPdfForMacJson : BaseJson
    {
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        /// <summary>
        /// Starts as null. Only a mode that is explicitly assigned has a value.
        /// </summary>
        [JsonProperty(PropertyName = "blockCipherMode")]
        public BlockCipherMode? BlockCipherMode { get; set; }
        
        [JsonProperty(PropertyName = "hash")]
        public string Hash { get; set; }
        
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
