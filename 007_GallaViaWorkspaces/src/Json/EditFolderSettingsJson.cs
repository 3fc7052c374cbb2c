using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// PUT:/v5/document/folder/permissions/{roomId}/path/id - updated by Set Folder Settings
    public class EditFolderSettingsJson : BaseJson
    {
        /// <summary>
        /// The room guid (Mandatory if roomId is not specified) - updated by Set Folder Settings.
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        
        /// <summary>
        /// Path or FolderId combination which determines the folder to be manipulated - updated by Set Folder Settings.
        /// </summary>
        [JsonProperty(PropertyName = "folderPathOrId")]
        public PathOrFolderIdJson FolderPathOrId { get; set; }
        
        /// <summary>
        /// The room id - Deprecated (Mandatory if roomGuid is not specified) - updated by Set Folder Settings.
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
        
        /// <summary>
        /// Indicates whether to inherit settings from parent folder if true otherwise use the folders own settings if false
        /// - updated by Set Folder Settings.
        /// </summary>
        [JsonProperty(PropertyName = "inheritFromParent")]
        public bool? InheritFromParent { get; set; } = false;
        
        /// <summary>
        /// Indicates whether to force the inherit to descendants: if true the folders and the decedents would
        /// all be set as inherit and the descendants will be forced to inherit as well disregarding sundry business logic.
        /// (If set to false switching back folder to inherit will set just the folder itself to inherit
        /// unless configured otherwise)- updated by Set Folder Settings.
        /// </summary>
        [JsonProperty(PropertyName = "makeDescendantsInherit")]
        public bool? MakeDescendantsInherit { get; set; } = false;
    }
}
