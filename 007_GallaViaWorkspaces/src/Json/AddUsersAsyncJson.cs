/*
 * Wraps the list of users to add, serialized under the users key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddUsersAsyncJson : BaseJson
   {
      [JsonProperty(PropertyName = "users")]
      public List<UserJson> Users { get; set; }
   }
}
