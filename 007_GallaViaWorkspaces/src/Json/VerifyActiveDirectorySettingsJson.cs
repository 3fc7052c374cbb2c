/*
 * Carries the uuid of the stored settings to be verified; it is null until set.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// /clientApi/admin/verifySettings
    /// </summary>
    public class VerifyActiveDirectorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "settingsUUID")]
        public string SettingsUUID { get; set; }
    }
}
