/*
 * Request body carrying a single document GUID under documentGuid.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationPolicyJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "documentGuid")]
      public string DocumentGuid
      { get; set; }

   }
}
