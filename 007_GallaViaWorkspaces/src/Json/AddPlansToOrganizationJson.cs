/*
 * Adds a set of plan ids to an organization, with a comment and an optional expiration date.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddPlansToOrganizationJson : BaseJson
   {
      /// <summary>
      /// A set, so duplicate ids collapse: [3, 3, 5] becomes {3, 5}.
      /// </summary>
      [JsonProperty(PropertyName = "planIds")]
      public HashSet<int> PlanIds { get; set; }

      [JsonProperty(PropertyName = "comment")]
      public string Comment { get; set; }

      [JsonProperty(PropertyName = "orgId")]
      public int? OrgId { get; set; }

      [JsonProperty(PropertyName = "expirationDate")]
      public DateTime? ExpirationDate { get; set; }
   }
}
