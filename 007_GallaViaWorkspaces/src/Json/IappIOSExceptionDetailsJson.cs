/*
 * Holds one log entry as JSON: severity, process, client id, module, source, thread and message
 * strings, the client and log timestamps, the subdomain id, user address and an integer id.
 * clientTime and logTime are separate values, and nothing here derives one from the other. No
 * member has an initializer, so absent keys give null.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class IappIOSExceptionDetailsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "severity")]
        public string Severity { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "process")]
        public string Process { get; set; }

        /// <summary>
        /// clientId is a string, unlike the integer id and subdomainId in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "clientId")]
        public string ClientId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "module")]
        public string Module { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "source")]
        public string Source { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "thread")]
        public string Thread { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "clientTime")]
        public DateTime? ClientTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "subdomainId")]
        public int? SubdomainId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "logTime")]
        public DateTime? LogTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
