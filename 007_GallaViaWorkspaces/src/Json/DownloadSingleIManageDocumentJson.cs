/*
 * Download request for a single item, given by itemId within a workspace.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSingleIManageDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// When these keys are absent, the download type is ORIGINAL and forceWatermarks is false;
        /// an explicit null replaces either default.
        /// </summary>
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "forceWatermarks")]
        public bool? ForceWatermarks { get; set; } = false;
    }
}
