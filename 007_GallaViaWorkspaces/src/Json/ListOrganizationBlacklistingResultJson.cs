/*
 * One blacklisting result entry with the permitted entity's address, name and type. The type is
 * nullable, so an absent value is kept as null.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationBlacklistingResultJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntityAddress")]
      public string PermittedEntityAddress { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntityName")]
      public string PermittedEntityName { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "permittedEntityType")]
      public Enums.EntityType? PermittedEntityType { get; set; }

   }
}
