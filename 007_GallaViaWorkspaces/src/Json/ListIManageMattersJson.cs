/*
 * Request body carrying one repository identifier under the key externalRepositoryUuid.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListIManageMattersJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryUuid")]
      public string ExternalRepositoryUuid
      { get; set; }

   }
}
