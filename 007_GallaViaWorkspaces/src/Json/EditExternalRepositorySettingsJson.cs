/*
 * Bundles the settings for an external repository connection: current and new names, OAuth client
 * fields, web service and repository credentials, a nested connector configuration, sub-items, an
 * inbound flag and timeouts. Most fields are nullable or reference types that start as null. Only
 * ReadTimeout, ConnectionTimeout and ChangeCredentials get starting values, so a fresh instance
 * already carries 45, 45 and false for those keys.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditExternalRepositorySettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "redirectUri")]
        public string RedirectUri { get; set; }
        
        [JsonProperty(PropertyName = "webServiceUrl")]
        public string WebServiceUrl { get; set; }
        
        [JsonProperty(PropertyName = "isInbound")]
        public bool? IsInbound { get; set; }
        
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }
        
        [JsonProperty(PropertyName = "externalRepositoryNewName")]
        public string ExternalRepositoryNewName { get; set; }
        
        [JsonProperty(PropertyName = "allowExternalPermission")]
        public bool? AllowExternalPermission { get; set; }
        
        [JsonProperty(PropertyName = "wdPassword")]
        public string WdPassword { get; set; }
        
        [JsonProperty(PropertyName = "repositoryPassword")]
        public string RepositoryPassword { get; set; }
        
        [JsonProperty(PropertyName = "externalRepositoryName")]
        public string ExternalRepositoryName { get; set; }
        
        [JsonProperty(PropertyName = "repositoryDomain")]
        public string RepositoryDomain { get; set; }
        
        /// <summary>
        /// Serialized as a nested ConnectorConfigurationJson object under connectorConfiguration,
        /// not as flat fields.
        /// </summary>
        [JsonProperty(PropertyName = "connectorConfiguration")]
        public ConnectorConfigurationJson ConnectorConfiguration { get; set; }
        
        [JsonProperty(PropertyName = "repositoryAuthorization")]
        public string RepositoryAuthorization { get; set; }

        /// <summary>
        /// A HashSet, so duplicates are judged by ExternalRepositorySubItemJson's own equality. It
        /// starts as null, not as an empty set.
        /// </summary>
        [JsonProperty(PropertyName = "subItems")]
        public HashSet<ExternalRepositorySubItemJson> SubItems { get; set; }

        
        [JsonProperty(PropertyName = "wdUserName")]
        public string WdUserName { get; set; }
        
        [JsonProperty(PropertyName = "repositoryUserName")]
        public string RepositoryUserName { get; set; }
        
        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret { get; set; }
        
        /// <summary>
        /// Nullable enum that starts as null until a type is assigned.
        /// </summary>
        [JsonProperty(PropertyName = "externalRepositoryType")]
        public ExternalRepositoryType? ExternalRepositoryType { get; set; }
        
        /// <summary>
        /// Starts at 45 on every new instance, as does ConnectionTimeout. Assigning null replaces
        /// that starting value.
        /// </summary>
        [JsonProperty(PropertyName = "readTimeout")]
        public int? ReadTimeout { get; set; } = 45;
        
        [JsonProperty(PropertyName = "connectionTimeout")]
        public int? ConnectionTimeout { get; set; } = 45;

        /// <summary>
        /// Marked Obsolete but still mapped to changeCredentials, so it stays in the serialized
        /// shape and starts as false.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "changeCredentials")]
        public bool? ChangeCredentials { get; set; } = false;
    }
}
