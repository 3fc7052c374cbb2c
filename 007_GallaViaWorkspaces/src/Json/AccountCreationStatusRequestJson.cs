/*
 * Request body holding one identifier, sent under the JSON key
 * usernamePasswordAccountCreationGuid.
 */
namespace GallaVia.Workspaces.Json
{
    public class AccountCreationStatusRequestJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "usernamePasswordAccountCreationGuid")]
        public string UsernamePasswordAccountCreationGuid { get; set; }
    }
}
