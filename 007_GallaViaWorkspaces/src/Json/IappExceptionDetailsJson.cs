/*
 * Records a logged exception as JSON: the email address, application and type codes, a reference
 * number, the tomcat and ip strings, session id, device id, user agent, the exception text and the
 * log time. No member has an initializer, so any absent key leaves its member null.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class IappExceptionDetailsJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "application")]
        public int? Application { get; set; }

        /// <summary>
        /// long? holds reference numbers beyond int's 2,147,483,647.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "referenceNumber")]
        public long? ReferenceNumber { get; set; }
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "tomcat")]
        public string Tomcat { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ip")]
        public string Ip { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "exceptionDetails")]
        public string ExceptionDetails { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "userAgent")]
        public string UserAgent { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "sessionId")]
        public string SessionId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public int? Type { get; set; }

        /// <summary>
        /// deviceId is a string here, while IappUserActionJson carries deviceId as int?, so values
        /// moved between them need conversion.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "logTime")]
        public DateTime? LogTime { get; set; }
    }
}
