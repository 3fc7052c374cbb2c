/*
 * Defines a named organization distribution list with a description and its members.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddOrganizationDistributionListJson : BaseJson
   {
      [JsonProperty(PropertyName = "members")]
      public MembersJson Members { get; set; }

      [JsonProperty(PropertyName = "description")]
      public string Description { get; set; }

      [JsonProperty(PropertyName = "listName")]
      public string ListName { get; set; }

      /// <summary>
      /// Starts false, so forceAction is off unless the payload sets it.
      /// </summary>
      [JsonProperty(PropertyName = "forceAction")]
      public bool? ForceAction { get; set; } = false;
   }
}
