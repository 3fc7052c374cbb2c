namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of ProtectAnywhere policy rule
    /// </summary>
    public class OrganizationProtectAnywhereRuleJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Template to apply to documents, initially protected with this policy in case of transformation failure. It equals to "protectAnywhereTemplateNameSuccess", but is transformation processing fails
        /// </summary>
        [JsonProperty(PropertyName = "protectAnywhereTemplateNameFailure")]
        public ProtectAnywhereTemplateName? ProtectAnywhereTemplateNameFailure { get; set; }

        /// <summary>
        /// Gets or sets Template to apply to documents, initially protected with this policy if successfully transformed
        /// </summary>
        [JsonProperty(PropertyName = "protectAnywhereTemplateNameSuccess")]
        public ProtectAnywhereTemplateName? ProtectAnywhereTemplateNameSuccess { get; set; }

        /// <summary>
        /// Gets or sets Name of the policy
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether To use or not Dlp if transformation fails
        /// </summary>
        [JsonProperty(PropertyName = "useDlp")]
        public bool? UseDlp { get; set; }

        /// <summary>
        /// Gets or sets id of the policy
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
