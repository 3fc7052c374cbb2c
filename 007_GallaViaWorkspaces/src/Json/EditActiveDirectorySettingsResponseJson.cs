using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// UUID Json for PUT:/v5/activedirectory endpoint.
    /// </summary>
    public class EditActiveDirectorySettingsResponseJson : BaseJson
    {
        /// <summary>
        /// Uuid of the directory settings entry returned by the edit call.
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
