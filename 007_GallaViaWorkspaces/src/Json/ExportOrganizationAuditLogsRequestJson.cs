/*
 * Requests organization audit logs over a date range, limited to chosen audit areas, with paging
 * info and a result cap.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExportOrganizationAuditLogsRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [JsonProperty(PropertyName = "toDate")]
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Defaults to "en" when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "displayedLocale")]
        public String DisplayedLocale { get; set; } = "en";

        [JsonProperty(PropertyName = "areasToDisplay")]
        public HashSet<Enums.OrganizationAuditAreaEnum> AreasToDisplay { get; set; } = new HashSet<Enums.OrganizationAuditAreaEnum>();

        /// <summary>
        /// Starts as a new PaginationJson, so an omitted key still gives paging info rather than
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; } = new PaginationJson();

        /// <summary>
        /// Defaults to 50000 results, the same cap as the rooms activity export.
        /// </summary>
        [JsonProperty(PropertyName = "resultsLimit")]
        public int? ResultsLimit { get; set; } = 50000;
    }
}
