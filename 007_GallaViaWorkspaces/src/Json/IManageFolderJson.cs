using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of IManageWorkspaces.CreateFolderV30 (POST /imanage/workspace/folder/create).
    /// </summary>
    public class IManageFolderJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
