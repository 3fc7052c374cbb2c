namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization Languages
    /// </summary>
    public class OrganizationLanguagesJson : BaseJson
    {

        /// <summary>
        /// Gets or sets primary language
        /// </summary>
        [JsonProperty(PropertyName = "primaryLanguage")]
        public string PrimaryLanguage { get; set; }

        /// <summary>
        /// Gets or sets secondary language
        /// </summary>
        [JsonProperty(PropertyName = "secondaryLanguage")]
        public string SecondaryLanguage { get; set; }
    }
}
