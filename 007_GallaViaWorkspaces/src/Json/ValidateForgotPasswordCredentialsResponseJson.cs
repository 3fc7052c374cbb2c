/*
 * Holds a response with a single secret-question string under the key "secretQuestion".
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateForgotPasswordCredentialsResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "secretQuestion")]
        public String SecretQuestion { get; set; }
    }
}
