/*
 * Carries the settings sent to edit an external repository: the redirect URI, web service URL,
 * client id and secret, the repository's current and new names, its domain and authorization
 * string, the owning organization, sub-items, and two user-name and password pairs. Reference and
 * nullable members are null when their key is missing, while the two flags start as false.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappEditExternalRepositorySettingsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="redirectUri")]
        public string RedirectUri { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        /// <summary>
        /// externalRepositoryNewName sits beside externalRepositoryName, so the current name and a
        /// new one travel in the same payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryNewName")]
        public string ExternalRepositoryNewName { get; set; }

        /// <summary>
        /// Credentials come in two pairs, wdUserName with wdPassword and repositoryUserName with
        /// repositoryPassword; each is a plain string that is written and read as-is by this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "wdPassword")]
        public string WdPassword { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryPassword")]
        public string RepositoryPassword { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { get; set; }

        /// <summary>
        /// Initialized to false, so a new instance or a payload without this key reads as false; an
        /// explicit JSON null still sets it to null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "allowExternalPermission")]
        public bool? AllowExternalPermission { get; set; } = false;

        /// <summary>
        /// With no initializer this set is null when subItems is absent; as a HashSet it keeps one
        /// of any entries that are equal under ExternalRepositorySubItemJson's equality.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "subItems")]
        public HashSet<ExternalRepositorySubItemJson> SubItems { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }

        /// <summary>
        /// Same false default as allowExternalPermission.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "changeCredentials")]
        public bool? ChangeCredentials { get; set; } = false;
    }
}
