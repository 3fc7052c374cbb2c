/*
 * Request body naming one document by its GUID under documentGuid.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListPermittedUsersToDocumentJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "documentGuid")]
      public string DocumentGuid { get; set; }

   }
}
