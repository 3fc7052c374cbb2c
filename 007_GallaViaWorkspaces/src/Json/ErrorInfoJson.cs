/*
 * Carries an error: a numeric code, a message, a flag for aggregated messages and a list of string
 * arguments.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ErrorInfoJson : BaseJson
    {
        [JsonProperty(PropertyName = "isAggregatedMessage")]
        public bool? IsAggregatedMessage { get; set; }

        [JsonProperty(PropertyName = "errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public int? ErrorCode { get; set; }

        /// <summary>
        /// Starts empty, so an error without args still gives a non-null list.
        /// </summary>
        [JsonProperty(PropertyName = "errorArgs")]
        public List<string> ErrorArgs { get; set; } = new List<string>();
    }
}
