/*
 * Holds the set of permitted entities to add to the organization's blacklist under
 * permittedEntitiesToBlacklist.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationBlacklistingJson : BaseJson
   {
      [JsonProperty(PropertyName = "permittedEntitiesToBlacklist")]
      public HashSet<PermittedEntityFromUserJson> PermittedEntitiesToBlacklist { get; set; }
   }
}
