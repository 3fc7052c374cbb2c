/*
 * A single flag, false until set, reporting whether the credential is valid.
 */
namespace GallaVia.Workspaces.Json
{
    public class CheckIManageCredentialResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "hasValidCredential")]
        public bool? HasValidCredential { get; set; } = false;
    }
}
