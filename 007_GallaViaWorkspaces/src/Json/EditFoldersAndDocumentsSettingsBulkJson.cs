using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/document/folder/{roomGuid}/bulk/{roomId} endpoint.
    /// It has to use Newtonsoft.Json for proper hashset serialization.
    /// </summary>
    public class EditFoldersAndDocumentsSettingsBulkJson : BaseJson
    {
        /// <summary>
        /// The room guid (Mandatory if roomId is not specified).
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        
        /// <summary>
        /// The room id - Deprecated (Mandatory if roomGuid is not specified).
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
        
        /// <summary>
        /// The document guids - updated by Folders And Documents Settings Bulk.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The folder guids - updated by Folders And Documents Settings Bulk.
        /// </summary>
        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The folder path list - Deprecated - updated by Folders And Documents Settings Bulk.
        /// </summary>
        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The folder ids - Deprecated - updated by Folders And Documents Settings Bulk.
        /// </summary>
        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();
        
        /// <summary>
        /// Indicates whether to force the inherit to descendants: if true all the folders in the bulk would be set as inherit and
        /// the descendants will be forced to inherit as well disregarding sundry business logic. (If set to false switching back folder to inherit will set just the folder itself to inherit
        /// unless configured otherwise)- updated by Folders And Documents Settings Bulk.
        /// </summary>
        [JsonProperty(PropertyName = "makeDescendantsInherit")]
        public bool? MakeDescendantsInherit { get; set; } = false;
    }
}
