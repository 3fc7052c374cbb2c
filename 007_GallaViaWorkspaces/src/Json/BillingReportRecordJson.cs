/*
 * One billing report row: week and year, organization name, id and uuid, domain, server id, user
 * address and uuid, and three flags about sender and internal status.
 */
namespace GallaVia.Workspaces.Json
{
    public class BillingReportRecordJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "isWorkspaceSender")]
        public bool? IsWorkspaceSender { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isOrganizationSender")]
        public bool? IsOrganizationSender { get; set; }

        /// <summary>
        /// Week and Year are separate nullable ints, and nothing here checks their ranges, so a
        /// Week of 0 or 60 passes through.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "week")]
        public int? Week { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationName")]
        public string OrganizationName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "year")]
        public int? Year { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isInternalUser")]
        public bool? IsInternalUser { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "serverId")]
        public string ServerId { get; set; }

        /// <summary>
        /// A long, which is wider than the int ids used in AuthenticationLinkJson.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public long? OrganizationId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationUuid")]
        public string OrganizationUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "domainName")]
        public string DomainName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userUuid")]
        public string UserUuid { get; set; }
    }
}
