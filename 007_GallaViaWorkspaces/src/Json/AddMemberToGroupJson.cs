/*
 * Wraps a single permitted entity under the entity key for group member lists.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddMemberToGroupJson : BaseJson
   {
      [JsonProperty(PropertyName = "entity")]
      public PermittedEntityFromUserJson Entity { get; set; }
   }
}
