namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval and change of organization password policy
    /// </summary>
    public class OrganizationPasswordPolicyJson : BaseJson
    {
        /// <summary>
        /// Gets or sets Maximum number of passwords to remember in history
        /// </summary>
        [JsonProperty(PropertyName = "passwordHistoryCount")]
        public int? PasswordHistoryCount { get; set; }

        /// <summary>
        /// Gets or sets Maximum length of the password, restricts number of characters, which could be used for password limitation
        /// </summary>
        [JsonProperty(PropertyName = "passwordMaxLength")]
        public int? PasswordMaxLength { get; set; }

        /// <summary>
        /// Gets or sets Number of days for password, to be remembered in history
        /// </summary>
        [JsonProperty(PropertyName = "passwordHistoryDays")]
        public int? PasswordHistoryDays { get; set; }

        /// <summary>
        /// Gets or sets Minimum number numbers in the password
        /// </summary>
        [JsonProperty(PropertyName = "passwordMinNumerals")]
        public int? PasswordMinNumerals { get; set; }

        /// <summary>
        /// Gets or sets Minimum amount of upper case characters in the password
        /// </summary>
        [JsonProperty(PropertyName = "passwordMinUpCaseChars")]
        public int? PasswordMinUpCaseChars { get; set; }

        /// <summary>
        /// Gets or sets Minimum amount of lower case characters in te password
        /// </summary>
        [JsonProperty(PropertyName = "passwordMinLowCaseChars")]
        public int? PasswordMinLowCaseChars { get; set; }

        /// <summary>
        /// Gets or sets Minimum amount of special symbols in the password
        /// </summary>
        [JsonProperty(PropertyName = "passwordMinSpecialSymbols")]
        public int? PasswordMinSpecialSymbols { get; set; }

        /// <summary>
        /// Gets or sets Minimum length of the password
        /// </summary>
        [JsonProperty(PropertyName = "passwordMinLength")]
        public int? PasswordMinLength { get; set; }
    }
}
