/*
 * Result holding one nullable flag that a new instance sets to false rather than null, so a
 * missing key reads as false.
 */
namespace GallaVia.Workspaces.Json
{
    public class AccountCreationStatusResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "userPasswordRegisteredAccount")]
        public bool? UserPasswordRegisteredAccount { get; set; } = false;
    }
}
