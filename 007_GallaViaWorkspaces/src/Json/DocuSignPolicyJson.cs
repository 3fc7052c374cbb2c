/*
 * Maps the docuSignEnabled, adminEmail and adminPassword JSON keys onto properties. The flag is
 * nullable, so a body without it leaves null rather than false.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocuSignPolicyJson : BaseJson
    {
        [JsonProperty(PropertyName = "docuSignEnabled")]
        public bool? DocuSignEnabled { get; set; }

        [JsonProperty(PropertyName = "adminPassword")]
        public string AdminPassword { get; set; }

        [JsonProperty(PropertyName = "adminEmail")]
        public string AdminEmail { get; set; }
    }
}
