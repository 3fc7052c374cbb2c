/*
 * Holds the connection uuid returned for external repository settings, mapped from the uuid key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExternalRepositorySettingsResponseJson : BaseJson
    {
        /// <summary>
        /// The connection uuid
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
