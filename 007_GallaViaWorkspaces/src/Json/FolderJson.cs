using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Folder summary that nests recursively through SubFolders. Nullable fields stay null when
    /// they are absent from the JSON.
    /// </summary>
    public class FolderJson : BaseJson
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
        /// Folder parent identifier
        /// </summary>
        [JsonProperty(PropertyName = "parentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Folder parent identifier
        /// </summary>
        [JsonProperty(PropertyName = "parentGuid")]
        public string ParentGuid { get; set; }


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
        /// is folder starred
        /// </summary>
        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        /// <summary>
        /// date when folder was starred
        /// </summary>
        [JsonProperty(PropertyName = "starredDate")]
        public DateTime? StarredDate { get; set; }

        /// <summary>
        /// Folder capabilities
        /// </summary>
        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; } = new HashSet<WorkspaceCapabilityType>();

        /// <summary>
        /// is inherits permissions from its parnet
        /// </summary>
        [JsonProperty(PropertyName = "isPermsInherited")]
        public bool? IsPermsInherited { get; set; }
        /// <summary>
        /// Read-acknowledgement state stored before any change to it. Defaults to false.
        /// </summary>
        [JsonProperty(PropertyName = "originalReadAckState")]
        public bool? OriginalReadAckState { get; set; } = false;

        /// <summary>
        /// sub folders JSONs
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
        /// Obsolete string form of the room, kept only so the "room" JSON field still maps.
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
        /// Obsolete room uuid. New code should not depend on it.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }
    }
}
