/*
 * Request for the tiers of one organization, identified by its numeric id, which stays null when
 * omitted.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RetrieveOrganizationTiersJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
    public int? OrganizationId
    {
        get;
        set;
    }
    }
}
