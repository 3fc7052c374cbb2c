/*
 * Carries a single workspace guid string under the key "workspaceGuid".
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateKCDWorkspaceCredentialsJson : BaseJson
    {
        [JsonProperty(PropertyName = "workspaceGuid")]
        public String WorkspaceGuid { get; set; }
    }
}
