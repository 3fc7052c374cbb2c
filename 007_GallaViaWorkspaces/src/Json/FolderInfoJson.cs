using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Detailed view of a folder, including totals and external repository data. It shares most
    /// fields with FolderJson.
    /// </summary>
    public class FolderInfoJson : BaseJson
    {

        /// <summary>
        /// Folder identifier
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Folder UUID
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// Represents the folder path relatively to its room.
        /// </summary>
        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        /// <summary>
        /// Folder name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The external repository identifier.
        /// </summary>
        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        /// <summary>
        /// Combined external identifier and folder data. It can duplicate ExternalIdentifier above.
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryData")]
        public FolderExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        /// <summary>
        /// Folder parent identifier
        /// </summary>
        [JsonProperty(PropertyName = "parentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Folder role
        /// </summary>
        [JsonProperty(PropertyName = "folderRole")]
        public string FolderRole { get; set; }

        /// <summary>
        /// Folder last update date
        /// </summary>
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Description  if folder has any sub-folders
        /// </summary>
        [JsonProperty(PropertyName = "hasSubfolders")]
        public bool? HasSubfolders { get; set; }

        /// <summary>
        /// Folder content last modified date
        /// </summary>
        [JsonProperty(PropertyName = "lastFileModifiedDate")]
        public DateTime? LastFileModifiedDate { get; set; }

        /// <summary>
        /// Workspace guid
        /// </summary>
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        /// <summary>
        /// Total items in folder
        /// </summary>
        [JsonProperty(PropertyName = "totalCount")]
        public int? TotalCount { get; set; } = 0;

        /// <summary>
        /// Folder capabilities
        /// </summary>
        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        /// <summary>
        /// Whether the folder inherits its permissions from its parent. FolderJson names the same
        /// flag isPermsInherited.
        /// </summary>
        [JsonProperty(PropertyName = "permissionsInherited")]
        public bool? PermissionsInherited { get; set; }

        /// <summary>
        /// Read-acknowledgement state stored before any change to it. Defaults to false.
        /// </summary>
        [JsonProperty(PropertyName = "originalReadAckState")]
        public bool? OriginalReadAckState { get; set; } = false;

        /// <summary>
        /// Child folders as FolderJson entries, which can nest recursively. Starts empty.
        /// </summary>
        [JsonProperty(PropertyName = "subFolders")]
        public List<FolderJson> SubFolders { get; set; } = new List<FolderJson>();

        /// <summary>
        /// Indicates whether acknowledgements are enabled
        /// </summary>
        [JsonProperty(PropertyName = "readConfirmationRequired")]
        public bool? ReadConfirmationRequired { get; set; } = false;

        /// <summary>
        /// Indicates whether the acknowledgements are included in the sub-folder
        /// </summary>
        [JsonProperty(PropertyName = "readConfirmationIncludeSubfolder")]
        public bool? ReadConfirmationIncludeSubfolder { get; set; } = false;

        /// <summary>
        /// Total size of the files in the folder. Defaults to 0 rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "totalFilesSize")]
        public long? TotalFilesSize { get; set; } = 0;

        /// <summary>
        /// Obsolete string form of the room. Use WorkspaceUuid for new code.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; }

        /// <summary>
        /// Folder id
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        /// <summary>
        /// Maps the full path of each folder to its uuid. Not initialised, so it can be null.
        /// </summary>
        [JsonProperty(PropertyName = "folderPathToUuidJsons")]
        public HashSet<FolderPathToUuidJson> FolderPathToUuidJsons { get; set; }
    }
}
