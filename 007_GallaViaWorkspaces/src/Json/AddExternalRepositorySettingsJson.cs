/*
 * Holds the settings sent to add an external repository: endpoint and redirect addresses, client
 * credentials, two pairs of user name and password, timeouts, a connector configuration and
 * sub-items. Newtonsoft.Json maps each property to the camelCase key named in its attribute.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddExternalRepositorySettingsJson : BaseJson
   {
      [JsonProperty(PropertyName = "webServiceUrl")]
      public string WebServiceUrl { get; set; }

      [JsonProperty(PropertyName = "redirectUri")]
      public string RedirectUri { get; set; }

      [JsonProperty(PropertyName = "clientId")]
      public string ClientId { get; set; }

      [JsonProperty(PropertyName = "wdPassword")]
      public string WdPassword { get; set; }

      [JsonProperty(PropertyName = "repositoryPassword")]
      public string RepositoryPassword { get; set; }

      [JsonProperty(PropertyName = "externalRepositoryName")]
      public string ExternalRepositoryName { get; set; }

      /// <summary>
      /// Defaults to false, so a payload that omits isInbound still reads as false; an explicit
      /// JSON null turns it into null, which callers must handle. AllowExternalPermission behaves
      /// the same way.
      /// </summary>
      [JsonProperty(PropertyName = "isInbound")]
      public bool? IsInbound { get; set; } = false;

      [JsonProperty(PropertyName = "allowExternalPermission")]
      public bool? AllowExternalPermission { get; set; } = false;

      [JsonProperty(PropertyName = "repositoryDomain")]
      public string RepositoryDomain { get; set; }

      [JsonProperty(PropertyName = "connectorConfiguration")]
      public ConnectorConfigurationJson ConnectorConfiguration { get; set; }

      /// <summary>
      /// Starts as an empty set, so an omitted subItems key yields no items instead of null;
      /// whether repeated items collapse depends on the equality of the item type.
      /// </summary>
      [JsonProperty(PropertyName = "subItems")]
      public HashSet<ExternalRepositorySubItemJson> SubItems { get; set; } = new HashSet<ExternalRepositorySubItemJson>();

      /// <summary>
      /// ReadTimeout and ConnectionTimeout both start at 45 and keep that value unless the payload
      /// sets them.
      /// </summary>
      [JsonProperty(PropertyName = "readTimeout")]
      public int? ReadTimeout { get; set; } = 45;

      [JsonProperty(PropertyName = "connectionTimeout")]
      public int? ConnectionTimeout { get; set; } = 45;

      [JsonProperty(PropertyName = "repositoryAuthorization")]
      public string RepositoryAuthorization { get; set; }

      [JsonProperty(PropertyName = "wdUserName")]
      public string WdUserName { get; set; }

      [JsonProperty(PropertyName = "repositoryUserName")]
      public string RepositoryUserName { get; set; }

      [JsonProperty(PropertyName = "clientSecret")]
      public string ClientSecret { get; set; }

      [JsonProperty(PropertyName = "externalRepositoryType")]
      public ExternalRepositoryType? ExternalRepositoryType { get; set; }
   }
}
