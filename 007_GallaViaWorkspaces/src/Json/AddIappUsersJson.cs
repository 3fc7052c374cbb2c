/*
 * Wraps the set of IappUserJson entries to add, serialized under the iappUsers key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddIappUsersJson : BaseJson
   {
      [JsonProperty(PropertyName = "iappUsers")]
      public HashSet<IappUserJson> IappUsers { get; set; }
   }
}
