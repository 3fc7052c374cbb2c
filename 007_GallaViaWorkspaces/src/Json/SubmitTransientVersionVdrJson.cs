/*
 * Request body for submitting a new version of a document, identified by room, content, document
 * and version guids. Every flag starts false, including suggestNewNameWhenAlreadyExists, which the
 * transient-document request starts true, so a caller that wants a suggested name must set it.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitTransientVersionVdrJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }
        [JsonProperty(PropertyName = "contentGuid")]
        public string ContentGuid { get; set; }
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }
        /// <summary>
        /// VersionGuid and DocGuid are independent strings, and nothing here checks that they
        /// belong together.
        /// </summary>
        [JsonProperty(PropertyName = "versionGuid")]
        public string VersionGuid { get; set; }
        [JsonProperty(PropertyName = "docGuid")]
        public string DocGuid { get; set; }
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
        /// <summary>
        /// Starts false, so unless a caller sets it the request always carries false for this key
        /// under default settings.
        /// </summary>
        [JsonProperty(PropertyName = "showInformativeVersionGuidOutOfDateError")]
        public bool? ShowInformativeVersionGuidOutOfDateError { get; set; } = false;
        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;
        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = false;
    }
}
