using Newtonsoft.Json;

/// <summary>
/// Json responsible for the BES UUID response.
/// </summary>
namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json for BES settings responses for PUT:/v5/enterprise/setup
    /// </summary>
    public class EditBesSettingsResultJson : BaseJson
    {
        /// <summary>
        /// The settings uuid the server returns after saving BES settings.
        /// </summary>
        [JsonProperty(PropertyName = "resultBesSettingsUUID")]
        public string ResultBesSettingsUUID { get; set; }
    }
}
