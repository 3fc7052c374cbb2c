/*
 * Describes an external site by its URL, display name, user name and a transient workspace
 * credentials UUID, each a plain string mapped by Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace GallaVia.Workspaces.Json
{
    public class ExternalSiteDataJson : BaseJson
    {
        /// <summary>
        /// site url
        /// </summary>
        [JsonProperty(PropertyName = "siteUrl")]
        public string SiteUrl { get; set; }
        /// <summary>
        /// Carried as an opaque string, with no format check made on the UUID.
        /// </summary>
        [JsonProperty(PropertyName = "transientWorkspaceCredentialsUuid")]
        public string TransientWorkspaceCredentialsUuid { get; set; }
        /// <summary>
        /// The display name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// user name
        /// </summary>
        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }
    }
}
