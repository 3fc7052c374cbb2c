/*
 * Has the same fields as DownloadIManagePdfForGallaviaJson plus an optional block cipher mode. The
 * cipher mode stays null when the blockCipherMode key is absent, since it has no initializer.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadIManagePdfJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "blockCipherMode")]
        public BlockCipherMode? BlockCipherMode { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "hash")]
        public string Hash { get; set; }

    }
}
