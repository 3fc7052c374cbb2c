/*
 * PDF download request for an item, given by itemId within a workspace, that carries a hash string
 * alongside the two identifiers.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadIManagePdfForGallaviaJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "hash")]
        public string Hash { get; set; }

    }
}
