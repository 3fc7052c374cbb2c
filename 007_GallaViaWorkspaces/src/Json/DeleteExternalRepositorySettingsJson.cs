/*
 * Names the external repository whose settings a delete request targets.
 */
using Newtonsoft.Json;
namespace GallaVia.Workspaces.Json
{
    public class DeleteExternalRepositorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.EXTERNAL_REPOSITORY_NAME)]
        public string ExternalRepositoryName { get; set; }
    }
}
