/*
 * Asks for a download check on items in one workspace, given as separate sets of folder item ids
 * and document item ids.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadIManageDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public String WorkspaceGuid { get; set; }

        /// <summary>
        /// Both id sets start empty, not null; the ids are strings, and a repeated id collapses to
        /// a single entry.
        /// </summary>
        [JsonProperty(PropertyName = "folderItemIds")]
        public HashSet<String> FolderItemIds { get; set; } = new HashSet<String>();

        /// <summary>
        /// Aggregation and forceAction both start true, and downloadType starts as ORIGINAL.
        /// </summary>
        [JsonProperty(PropertyName = "shouldAggregateMessage")]
        public Boolean? ShouldAggregateMessage { get; set; } = true;

        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "documentItemIds")]
        public HashSet<String> DocumentItemIds { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
