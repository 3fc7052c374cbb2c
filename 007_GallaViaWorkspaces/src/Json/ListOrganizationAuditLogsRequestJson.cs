/*
 * Request options for an organization audit-log query: an optional date range, a display locale,
 * the audited areas, paging, and a cap on results.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationAuditLogsRequestJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "fromDate")]
      public DateTime? FromDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "toDate")]
      public DateTime? ToDate
      { get; set; }
      /// <summary>
      /// The locale falls back to en when the JSON omits it.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "displayedLocale")]
      public string DisplayedLocale
      { get; set; } = "en";

      [Newtonsoft.Json.JsonProperty(PropertyName = "areasToDisplay")]
      public HashSet<Enums.OrganizationAuditAreaEnum> AreasToDisplay { get; set; } = new HashSet<Enums.OrganizationAuditAreaEnum>();

      [Newtonsoft.Json.JsonProperty(PropertyName = "paginationInfo")]
      public PaginationJson PaginationInfo { get; set; } = new PaginationJson();

      /// <summary>
      /// Caps results at 50000 by default. Because it is nullable, it can also be sent as null.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "resultsLimit")]
      public int? ResultsLimit { get; set; } = 50000;

   }
}
