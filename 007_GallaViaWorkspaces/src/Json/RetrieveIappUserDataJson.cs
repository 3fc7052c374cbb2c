/*
 * Request for the iapp data held for one user, who is named by the address in UserAddress.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RetrieveIappUserDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
    public string UserAddress
    {
        get;
        set;
    }
    }
}
