using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents the JSON body of the PUT to /rest/admin/internalUsers/welcome/customizedText
    /// </summary>
    public class WelcomeEmailCustomizeTextInputJson : BaseJson
    {
        /// <summary>
        /// Text for the primary language; the secondary field holds the alternate-language version.
        /// </summary>
        [JsonProperty(PropertyName = "customizeText")]
        public string CustomizeText { get; set; }

        [JsonProperty(PropertyName = "secondaryLanguageCustomizeText")]
        public string SecondaryLanguageCustomizeText { get; set; }
    }
}
