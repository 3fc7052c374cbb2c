using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the output of the rename folder operation.
    /// </summary>
    public class RenameTransientFolderResultJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the full path to the folder.
        /// </summary>
        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the last update to the folder.
        /// </summary>
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Gets or sets the UUID of the workspace.
        /// <p><b><i>Deprecated.</i></b></p>  
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; }

        /// <summary>
        /// Gets or sets the folder name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the external repository identifier of the folder.
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the user unique string identifier of the user who modified the folder.
        /// </summary>
        [JsonProperty(PropertyName = "modifiedBy")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the permissions to this folder are inherited.
        /// </summary>
        [JsonProperty(PropertyName = "isPermsInherited")]
        public bool? IsPermsInherited { get; set; }

        /// <summary>
        /// Gets or sets the full path to the parent folder.
        /// </summary>
        [JsonProperty(PropertyName = "parentFullPath")]
        public string ParentFullPath { get; set; }

        /// <summary>
        /// Gets or sets the workspace unique string identifier.
        /// </summary>
        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }

        /// <summary>
        /// Gets or sets the capabilities associated with the folder.
        /// </summary>
        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        /// <summary>
        /// Gets or sets a value indicating whether this folder contains other child folders.
        /// </summary>
        [JsonProperty(PropertyName = "hasSubfolders")]
        public bool? HasSubfolders { get; set; } = false;

        /// <summary>
        /// Gets or sets the list of child folders.
        /// </summary>
        [JsonProperty(PropertyName = "subFolders")]
        public List<TransientFolderJson> SubFolders { get; set; } = new List<TransientFolderJson>();
    }
}
