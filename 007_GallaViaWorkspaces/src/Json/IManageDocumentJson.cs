using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A document of an iManage workspace.
    /// </summary>
    public class IManageDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }
    }
}
