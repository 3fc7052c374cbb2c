/*
 * Requests a download check for transient documents and folders in one workspace, with both named
 * by sets of paths.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadTransientDocumentsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public String WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "shouldAggregateMessage")]
        public Boolean? ShouldAggregateMessage { get; set; } = true;

        /// <summary>
        /// Both path sets start empty, and a path given twice is kept only once.
        /// </summary>
        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<String> DocumentPaths { get; set; } = new HashSet<String>();

        /// <summary>
        /// Defaults to ORIGINAL; together with aggregation and forceAction both starting true,
        /// these are the values sent when a caller sets nothing.
        /// </summary>
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<String> FolderPaths { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
