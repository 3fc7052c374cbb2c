/*
 * Wraps a single user address under userAddress; it is null when the key is missing.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappDomainUserOutputJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
    }
}
