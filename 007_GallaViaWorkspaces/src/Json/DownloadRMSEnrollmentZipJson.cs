/*
 * Carries only the subdomain for which the enrollment zip is downloaded.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadRMSEnrollmentZipJson : BaseJson
    {
        [JsonProperty(PropertyName = "subdomain")]
        public string Subdomain { get; set; }
    }
}
