/*
 * Maps one folder as a tree node: path, display path, name, dates, inviter email, inheritance
 * flag, capabilities and child folders of this same type. The constructor starts capabilities and
 * children empty and HasSubfolders false, so a leaf serializes with an empty list and false
 * instead of nulls.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientFolderJson : BaseJson {
        public TransientFolderJson() {
            FolderCapabilities = new HashSet<WorkspaceCapabilityType>();
            // Nullable but starts false; a payload value replaces it.
            HasSubfolders = false;
            // Children are this same type, so a payload can nest folders to any depth and each
            // level has the same fields.
            SubFolders = new List<TransientFolderJson>();
        }

        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "timeInvited")]
        public DateTime? TimeInvited { get; set; }

        [JsonProperty(PropertyName = "fullPathDisplay")]
        public string FullPathDisplay { get; set; }

        /// <summary>
        /// Obsolete but still mapped to "room"; RoomUUID holds the room under its own key.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        [Obsolete]
        public string Room { get; set; }

        [JsonProperty(PropertyName = "sharedFolderId")]
        public string SharedFolderId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        [JsonProperty(PropertyName = "modifiedBy")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// The key is "isPermsInherited"; other folder types map inheritance under different keys.
        /// </summary>
        [JsonProperty(PropertyName = "isPermsInherited")]
        public bool? IsPermsInherited { get; set; }

        [JsonProperty(PropertyName = "parentFullPath")]
        public string ParentFullPath { get; set; }

        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; }

        [JsonProperty(PropertyName = "hasSubfolders")]
        public bool? HasSubfolders { get; set; }

        [JsonProperty(PropertyName = "subFolders")]
        public List<TransientFolderJson> SubFolders { get; set; }
    }
}
