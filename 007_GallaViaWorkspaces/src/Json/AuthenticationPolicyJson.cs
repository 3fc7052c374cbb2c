/*
 * An authentication policy made of password rules, history, lifetime, attempt limit, remember-me
 * validity, a blacklist, a two-factor flag, the method and IdP TTL settings. The numeric members
 * have initializers, so a policy built in code, or read from JSON that omits those keys, starts
 * with defaults. For example: minimum length 6, maximum 1024, a history of 10 passwords over 30
 * days, and a 90-day password life.
 */
using GallaVia.Workspaces.Enums;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class AuthenticationPolicyJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "editIdpTTLSettings")]
        public EditIdpTTLSettingsJson EditIdpTTLSettings { get; set; }

        /// <summary>
        /// The character-class minimums all default to 0, which sets no lower bound for that class
        /// until raised.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMinUpCaseLetters")]
        public int? PasswordMinUpCaseLetters { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty(PropertyName = "twoFAEnabled")]
        public bool? TwoFAEnabled { get; set; } = false;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMaxLength")]
        public int? PasswordMaxLength { get; set; } = 1024;

        /// <summary>
        /// Marked obsolete, yet still mapped to "secretQuestions" and initialized to an empty list.
        /// </summary>
        [Obsolete]
        [Newtonsoft.Json.JsonProperty(PropertyName = "secretQuestions")]
        public List<string> SecretQuestions { get; set; } = new List<string>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMinLength")]
        public int? PasswordMinLength { get; set; } = 6;

        [Newtonsoft.Json.JsonProperty(PropertyName = "rememberMeTokenValidityInDays")]
        public int? RememberMeTokenValidityInDays { get; set; } = 90;

        [Newtonsoft.Json.JsonProperty(PropertyName = "maxPasswordEntryAttempts")]
        public int? MaxPasswordEntryAttempts { get; set; } = 10;

        /// <summary>
        /// Starts empty; because it is a List, the same password can appear more than once.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordBlackList")]
        public List<string> PasswordBlackList { get; set; } = new List<string>();

        /// <summary>
        /// Defaults to EMAIL_SELF_ENROLLMENT when no method is given.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "authenticationMethod")]
        public AuthenticationMethod? AuthenticationMethod { get; set; } = Enums.AuthenticationMethod.EMAIL_SELF_ENROLLMENT;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordHistoryCount")]
        public int? PasswordHistoryCount { get; set; } = 10;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMinNumbers")]
        public int? PasswordMinNumbers { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMinLoCaseLetters")]
        public int? PasswordMinLoCaseLetters { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordHistoryDays")]
        public int? PasswordHistoryDays { get; set; } = 30;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordMinSpecialSymbols")]
        public int? PasswordMinSpecialSymbols { get; set; } = 0;

        [Newtonsoft.Json.JsonProperty(PropertyName = "passwordLifeInDays")]
        public int? PasswordLifeInDays { get; set; } = 90;
    }
}
