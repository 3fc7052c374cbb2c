namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for construct request for retrieval of organization aggregated activity data
    /// </summary>
    public class OrganizationAggregatedActivityRequestJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Date to retrieve data from
        /// </summary>
        [JsonProperty(PropertyName = "fromDate")]
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// Gets or sets Language for report translation (if empty, then default language is English)
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }
    }
}
