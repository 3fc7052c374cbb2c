/*
 * Request body carrying one nullable organization id under organizationId.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationPolicyIappJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
      public int? OrganizationId { get; set; }

   }
}
