/*
 * Request body carrying one user address string under the userAddress key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetUserAdminOrganizationJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
    }
}
