/*
 * Names, by GUID, the workspace that a delete request targets.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteIManageWorkspaceJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.WORKSPACE_GUID)]
        public string WorkspaceGuid { get; set; }
    }
}
