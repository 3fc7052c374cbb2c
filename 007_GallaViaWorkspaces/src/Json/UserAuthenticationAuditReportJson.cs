/*
 * Names a month, year and language for an authentication audit report as a JSON object. Nothing
 * here checks the month range, so any integer or null passes through.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserAuthenticationAuditReportJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "month")]
        public int? Month { get; set; }

        [JsonProperty(PropertyName = "year")]
        public int? Year { get; set; }

        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }

        #endregion
    }
}
