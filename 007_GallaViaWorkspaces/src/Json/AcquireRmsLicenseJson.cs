/*
 * Request body with a single string sent under the JSON key guid.
 */
namespace GallaVia.Workspaces.Json
{
    public class AcquireRmsLicenseJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
    }
}
