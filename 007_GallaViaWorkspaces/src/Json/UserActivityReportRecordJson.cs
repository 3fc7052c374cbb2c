/*
 * Holds one row of a per-user activity report read from JSON, keyed by organization and user
 * identifiers plus a week-and-year pair, with download, upload and other counts. Every property is
 * nullable and stays null when its key is absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserActivityReportRecordJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "organizationId")]
        public long? OrganizationId { get; set; }

        [JsonProperty(PropertyName = "organizationUuid")]
        public string OrganizationUuid { get; set; }

        [JsonProperty(PropertyName = "week")]
        public int? Week { get; set; }

        [JsonProperty(PropertyName = "organizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty(PropertyName = "year")]
        public int? Year { get; set; }

        /// <summary>
        /// The counts are long?, so values beyond the int range deserialize without error. A null
        /// count means the key was missing, not zero.
        /// </summary>
        [JsonProperty(PropertyName = "downloads")]
        public long? Downloads { get; set; }

        [JsonProperty(PropertyName = "userUuid")]
        public string UserUuid { get; set; }

        [JsonProperty(PropertyName = "userDomain")]
        public string UserDomain { get; set; }

        [JsonProperty(PropertyName = "serverId")]
        public string ServerId { get; set; }

        [JsonProperty(PropertyName = "others")]
        public long? Others { get; set; }

        [JsonProperty(PropertyName = "uploads")]
        public long? Uploads { get; set; }

        #endregion
    }
}
