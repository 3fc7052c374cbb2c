using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// User request to list the external IDPs available to a given tenant
    /// </summary>
    public class ListExternalIDPToOrganizationRequestJson : BaseJson
    {
        /// <param name="orgId">ID of tenant</param>
        [JsonProperty(PropertyName = "orgId")]
        public int? OrgId { set; get; }
    }
}
