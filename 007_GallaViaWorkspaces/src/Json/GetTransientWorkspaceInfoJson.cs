/*
 * Request body carrying only a workspace GUID under the workspaceGuid key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetTransientWorkspaceInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }
    }
}
