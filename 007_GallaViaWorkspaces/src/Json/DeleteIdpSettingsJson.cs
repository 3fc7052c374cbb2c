/*
 * Pairs a set of client ids with an identity provider id for deleting settings. The client id set
 * is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteIdpSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.CLIENT_IDS)]
        public HashSet<string> ClientIds { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.IDENTITY_PROVIDER_ID)]
        public int? IdentityProviderId { get; set; }
    }
}
