/*
 * Result entry carrying one OAuth client id under the key clientId.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListOauthClientIdsResultJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
      public string ClientId { get; set; }

   }
}
