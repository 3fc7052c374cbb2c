/*
 * Maps the details of one folder: its paths, name, IDs, dates, inheritance flag, external
 * repository data, capabilities and totals. Its subfolders are a list of FolderJson entries. The
 * constructor starts both totals at zero and both collections empty, so a payload missing these
 * keys still gives zeros and empty collections, not nulls. Room and Folder are Obsolete but still
 * mapped, so their keys still round-trip while code that uses them gets compiler warnings.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientFolderInfoResultJson : BaseJson {
        /// <summary>
        /// These defaults only fill keys the payload leaves out; present keys overwrite them, and
        /// an explicit null sets null.
        /// </summary>
        public TransientFolderInfoResultJson() {
            // TotalCount is nullable but starts at 0, so a new instance sends 0 rather than null.
            TotalCount = 0;
            // A long, so a total above the int range fits.
            TotalFilesSize = 0;
            // Subfolders are FolderJson, not this class, so each child carries only what
            // FolderJson maps.
            SubFolders = new List<FolderJson>();
            // A set, so each capability value appears once.
            FolderCapabilities = new HashSet<WorkspaceCapabilityType>();
        }

        [JsonProperty(PropertyName = "fullPath")]
        public string FullPath { get; set; }

        [JsonProperty(PropertyName = "folderRole")]
        public string FolderRole { get; set; }

        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty(PropertyName = "fullPathDisplay")]
        public string FullPathDisplay { get; set; }

        [JsonProperty(PropertyName = "hasSubfolders")]
        public bool? HasSubfolders { get; set; }

        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// Nullable, so a folder with no parent ID in the payload has null here, not 0.
        /// </summary>
        [JsonProperty(PropertyName = "parentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Obsolete but still bound to "room"; code that reads or writes it gets a compiler
        /// warning.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        [Obsolete]
        public string Room { get; set; }

        [JsonProperty(PropertyName = "permissionsInherited")]
        public bool? PermissionsInherited { get; set; }

        [JsonProperty(PropertyName = "folder")]
        [Obsolete]
        public string Folder { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public FolderExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "externalIdentifier")]
        public ExternalRepositoryIdResultJson ExternalIdentifier { get; set; }

        /// <summary>
        /// The folder has both this int Id and the string Uuid, each filled from its own key.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "lastFileModifiedDate")]
        public DateTime? LastFileModifiedDate { get; set; }

        [JsonProperty(PropertyName = "folderCapabilities")]
        public HashSet<WorkspaceCapabilityType> FolderCapabilities { get; set; }

        [JsonProperty(PropertyName = "totalCount")]
        public int? TotalCount { get; set; }

        [JsonProperty(PropertyName = "totalFilesSize")]
        public long? TotalFilesSize { get; set; }

        [JsonProperty(PropertyName = "subFolders")]
        public List<FolderJson> SubFolders { get; set; }
    }
}
