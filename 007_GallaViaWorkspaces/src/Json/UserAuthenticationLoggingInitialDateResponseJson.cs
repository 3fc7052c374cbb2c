/*
 * Wraps the single log collection start date from a JSON response. Newtonsoft.Json parses a date
 * string into the DateTime, and a missing key leaves it null.
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserAuthenticationLoggingInitialDateResponseJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "logCollectionStartDate")]
        public DateTime? LogCollectionStartDate { get; set; }

        #endregion
    }
}
