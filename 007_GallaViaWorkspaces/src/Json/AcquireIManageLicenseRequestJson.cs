/*
 * Request body pairing an item id with a workspace UUID; both are plain strings and nothing here
 * checks them.
 */
namespace GallaVia.Workspaces.Json
{
    public class AcquireIManageLicenseRequestJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
