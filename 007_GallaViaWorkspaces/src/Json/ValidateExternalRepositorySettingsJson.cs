/*
 * Carries one external repository name to be checked, under the key "externalRepositoryName".
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateExternalRepositorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public String ExternalRepositoryName { get; set; }
    }
}
