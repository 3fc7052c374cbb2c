/*
 * Version-submission request that carries both roomGuid and a numeric roomId. The three flags
 * start false, so under default serializer settings they are sent as false unless the caller
 * changes them.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitVersionVdrJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty(PropertyName = "contentGuid")]
        public string ContentGuid { get; set; }
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }
        [JsonProperty(PropertyName = "versionGuid")]
        public string VersionGuid { get; set; }
        /// <summary>
        /// Nullable, so it stays null when only roomGuid is filled. The two room identifiers are
        /// set independently, and nothing here keeps them consistent.
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }
        [JsonProperty(PropertyName = "docGuid")]
        public string DocGuid { get; set; }
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
        [JsonProperty(PropertyName = "showInformativeVersionGuidOutOfDateError")]
        public bool? ShowInformativeVersionGuidOutOfDateError { get; set; } = false;
        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;
        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = false;
    }
}
