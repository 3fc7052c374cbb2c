/*
 * Describes one external repository's settings as returned by a listing: its name, type, domain,
 * authorization string, web service URL, redirect URI, client id and secret, the two user names,
 * and its sub-items. Unlike the edit payload, it carries no passwords, new name, organization id
 * or credential-change flag.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappListExternalRepositorySettingsResultJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { get; set; }

        /// <summary>
        /// Starts as false, so a response without this key reads as false rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "allowExternalPermission")]
        public bool? AllowExternalPermission { get; set; } = false;

        /// <summary>
        /// Starts as an empty set, so a response without subItems gives an empty collection; the
        /// edit payload's SubItems is null in that case. Each element is an
        /// IappExternalRepositorySubItemJson with its URL and id.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "subItems")]
        public HashSet<IappExternalRepositorySubItemJson> SubItems { get; set; } = new HashSet<IappExternalRepositorySubItemJson>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }

        /// <summary>
        /// Nullable, so the type can be missing; the same enum is the filter in
        /// IappListExternalRepositoriesSettingsJson.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }
    }
}
