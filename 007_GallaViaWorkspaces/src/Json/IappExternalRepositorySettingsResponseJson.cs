/*
 * Wraps one uuid string returned for external repository settings, null when the key is missing.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappExternalRepositorySettingsResponseJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
