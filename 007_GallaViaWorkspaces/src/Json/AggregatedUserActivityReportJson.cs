/*
 * Reports one user's activity totals for a given week and year: counts of uploads or updates,
 * accesses and other actions, plus the user's organization, domain and server.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AggregatedUserActivityReportJson : BaseJson
   {
      /// <summary>
      /// Each count, along with the week and year, is int?, so a missing key gives null rather than
      /// zero; summing them must allow for that.
      /// </summary>
      [JsonProperty(PropertyName = "numberOfUploadsOrUpdated")]
      public int? NumberOfUploadsOrUpdated { get; set; }

      [JsonProperty(PropertyName = "organizationId")]
      public int? OrganizationId { get; set; }

      [JsonProperty(PropertyName = "userAddress")]
      public string UserAddress { get; set; }

      [JsonProperty(PropertyName = "numberOfAccessed")]
      public int? NumberOfAccessed { get; set; }

      [JsonProperty(PropertyName = "week")]
      public int? Week { get; set; }

      [JsonProperty(PropertyName = "organizationName")]
      public string OrganizationName { get; set; }

      [JsonProperty(PropertyName = "year")]
      public int? Year { get; set; }

      [JsonProperty(PropertyName = "domainName")]
      public string DomainName { get; set; }

      [JsonProperty(PropertyName = "userUuid")]
      public string UserUuid { get; set; }

      [JsonProperty(PropertyName = "serverId")]
      public string ServerId { get; set; }

      [JsonProperty(PropertyName = "numberOfOthers")]
      public int? NumberOfOthers { get; set; }
   }
}
