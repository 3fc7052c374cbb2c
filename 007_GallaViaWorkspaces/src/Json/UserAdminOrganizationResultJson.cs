/*
 * Pairs an organization's name with its integer id as returned in JSON; both stay null when the
 * payload omits them.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UserAdminOrganizationResultJson : BaseJson
    {
        #region public properties

        [JsonProperty(PropertyName = "orgName")]
        public string OrgName { get; set; }

        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        #endregion
    }
}
