using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list root folders or children folders IManage/Worksite
    /// </summary>
    public class ListIManageFoldersJson : BaseJson
    {
        /// <param name="itemId">The folder ID in iManage/Worksite we want to get children for</param>
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { set; get; }
        /// <param name="workspaceGuid">The Workspace GUID.</param>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { set; get; }
    }
}
