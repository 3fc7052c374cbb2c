/*
 * An audit log query made of an optional date range, a display locale, a set of areas and
 * pagination.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class AuditLogConfigJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "toDate")]
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Defaults to "en" when the JSON omits the key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "displayedLocale")]
        public string DisplayedLocale { get; set; } = "en";

        /// <summary>
        /// Starts empty rather than null; an area given twice collapses to one entry in the set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "areasToDisplay")]
        public HashSet<string> AreasToDisplay { get; set; } = new HashSet<string>();

        /// <summary>
        /// Each instance gets its own PaginationJson, so instances never share one.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; } = new PaginationJson();
    }
}
