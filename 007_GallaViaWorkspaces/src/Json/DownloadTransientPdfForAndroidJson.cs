/*
 * Transient PDF request for Android, addressed by object URL and workspace UUID, with an optional
 * block cipher mode and a hash string. None of the properties has a default, so omitted keys stay
 * null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadTransientPdfForAndroidJson : BaseJson
    {
        [JsonProperty(PropertyName = "objectUrl")]
        public string ObjectUrl { get; set; }

        [JsonProperty(PropertyName = "blockCipherMode")]
        public BlockCipherMode? BlockCipherMode { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "hash")]
        public string Hash { get; set; }

    }
}
