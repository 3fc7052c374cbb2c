/*
 * Maps one pending permission request on a document: who asked, when, which type and an optional
 * message.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentPendingPermissionRequestJson : BaseJson {

        [JsonProperty(PropertyName = "userMessage")]
        public string UserMessage { get; set; }

        [JsonProperty(PropertyName = "requesterEmail")]
        public string RequesterEmail { get; set; }

        /// <summary>
        /// Nullable enum, so a request without a type stays null instead of the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "requestType")]
        public PermissionRequestType? RequestType { get; set; }

        /// <summary>
        /// Nullable, so a missing date stays null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "requestDate")]
        public DateTime? RequestDate { get; set; }
    }
}
