/*
 * Holds the request to submit a new version of an IManage document within a workspace, identified
 * by docGuid, itemId and parentItemId. All three boolean flags start false:
 * showInformativeVersionGuidOutOfDateError, sendMail and suggestNewNameWhenAlreadyExists. Each is
 * off unless set, and an explicit null in a payload replaces the false.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIManageVersionVdrJson : BaseJson
    {

        /// <summary>
        /// DeviceType is non-nullable, so an absent key leaves the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// WorkspaceGuid, DocGuid, ItemId and ParentItemId are independent strings with no
        /// initializers, null until set.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "docGuid")]
        public string DocGuid { get; set; }

        [JsonProperty(PropertyName = "itemId")]
        public string ItemId { get; set; }

        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        [JsonProperty(PropertyName = "parentItemId")]
        public string ParentItemId { get; set; }

        [JsonProperty(PropertyName = "showInformativeVersionGuidOutOfDateError")]
        public bool? ShowInformativeVersionGuidOutOfDateError { get; set; } = false;

        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;

        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = false;

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
    }
}
