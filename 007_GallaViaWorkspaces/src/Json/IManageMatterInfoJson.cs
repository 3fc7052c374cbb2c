using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.CreateRoomV30 (POST /imanage/workspace/create).
    /// </summary>
    public class IManageMatterInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "matterId")]
        public string MatterId { get; set; }
    }
}
