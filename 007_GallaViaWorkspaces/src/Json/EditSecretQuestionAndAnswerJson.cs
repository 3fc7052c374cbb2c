/*
 * Carries a secret question with its answer, a password, a URL scheme and an unlock URI as one
 * JSON body. Every member is a plain string and stays null when its key is absent.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditSecretQuestionAndAnswerJson : BaseJson
    {
        [JsonProperty(PropertyName = "secretQuestion")]
        public string SecretQuestion { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "urlScheme")]
        public string UrlScheme { get; set; }

        [JsonProperty(PropertyName = "secretQuestionAnswer")]
        public string SecretQuestionAnswer { get; set; }

        [JsonProperty(PropertyName = "unlockUri")]
        public string UnlockUri { get; set; }
    }
}
