/*
 * Request body naming one transient workspace by its GUID under workspaceGuid.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListPermittedUsersToTransientWorkspaceJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceGuid")]
      public string WorkspaceGuid { get; set; }

   }
}
