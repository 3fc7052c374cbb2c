using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list all favorite items
    /// </summary>
    public class ListFavoriteItemsJson : ListAllFavoriteItemsJson
    {
        /// <param name="filter">List favorite items by its type</param>
        [JsonProperty(PropertyName = "filter")]
        public ApiDocumentFilter? Filter { set; get; }
        /// <param name="folderGuid">List favorite subitems for given folder</param>
        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { set; get; }
        /// <param name="workspaceGuids">List of workspace guids</param>
        [JsonProperty(PropertyName = "workspaceGuids")]
        public HashSet<string> WorkspaceGuids { set; get; }
    }
}
