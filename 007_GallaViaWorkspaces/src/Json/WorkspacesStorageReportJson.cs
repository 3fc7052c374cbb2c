/*
 * One row of a storage report: the workspace's name and uuid, its owner, the administrators' email
 * addresses and the total file size.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class WorkspacesStorageReportJson : BaseJson
    {
        /// <summary>
        /// Not initialized, so it is null when absent; as a HashSet it keeps each address once.
        /// </summary>
        [JsonProperty(PropertyName = "administratorsEmailAddresses")]
        public HashSet<string> AdministratorsEmailAddresses { get; set; }

        [JsonProperty(PropertyName = "workspaceName")]
        public string WorkspaceName { get; set; }

        [JsonProperty(PropertyName = "ownerAddress")]
        public string OwnerAddress { get; set; }

        [JsonProperty(PropertyName = "workspaceUUID")]
        public string WorkspaceUUID { get; set; }

        /// <summary>
        /// A nullable double here, while WorkspaceInfoJson holds the same key as a long.
        /// </summary>
        [JsonProperty(PropertyName = "totalFilesSize")]
        public double? TotalFilesSize { get; set; }
    }
}
