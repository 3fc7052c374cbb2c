/*
 * Version-submission request with no room identifiers, carrying content, document and version
 * guids plus optional mail text. Only sendMail has an initial value, false. The other properties
 * stay null, and DeviceType stays default(DeviceType), until set.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitVersionSdsJson : BaseJson
    {
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
        [JsonProperty(PropertyName = "contentGuid")]
        public string ContentGuid { get; set; }
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }
        [JsonProperty(PropertyName = "versionGuid")]
        public string VersionGuid { get; set; }
        [JsonProperty(PropertyName = "docGuid")]
        public string DocGuid { get; set; }
        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;
    }
}
