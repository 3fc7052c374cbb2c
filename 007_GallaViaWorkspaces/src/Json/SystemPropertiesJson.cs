/*
 * Server-reported system properties: version strings, a numeric revision and two flags.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SystemPropertiesJson : BaseJson
    {
        [JsonProperty(PropertyName = "serverVersion")]
        public string ServerVersion { get; set; }
        [JsonProperty(PropertyName = "wdPersonalOrgSubdomainURI")]
        public string WdPersonalOrgSubdomainURI { get; set; }
        [JsonProperty(PropertyName = "serverRevision")]
        public int? ServerRevision { get; set; }
        [JsonProperty(PropertyName = "bundleVersion")]
        public string BundleVersion { get; set; }
        [JsonProperty(PropertyName = "readDataSourceDefined")]
        public bool? ReadDataSourceDefined { get; set; }
        /// <summary>
        /// Starts true, so a response that omits isAppliance reads as true, while
        /// ReadDataSourceDefined reads as null in the same case.
        /// </summary>
        [JsonProperty(PropertyName = "isAppliance")]
        public bool? IsAppliance { get; set; } = true;
    }
}
