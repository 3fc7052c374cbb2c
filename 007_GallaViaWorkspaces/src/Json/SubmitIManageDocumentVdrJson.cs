/*
 * Holds the request to submit an IManage document into a room under a parent item, with recipients
 * and optional mail. It uses the key sendMail rather than isSendMail. sendMail and openForAllRoom
 * start false, while sendToDefaultEntities and suggestNewNameWhenAlreadyExists start true. Omitted
 * keys keep these values, and other members stay null until set.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIManageDocumentVdrJson : BaseJson
    {

        /// <summary>
        /// DeviceType is non-nullable, so a missing key leaves the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;

        [JsonProperty(PropertyName = "sendToDefaultEntities")]
        public bool? SendToDefaultEntities { get; set; } = true;

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }

        [JsonProperty(PropertyName = "openForAllRoom")]
        public bool? OpenForAllRoom { get; set; } = false;

        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        /// <summary>
        /// ParentItemId is a string with no default and remains null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "parentItemId")]
        public string ParentItemId { get; set; }

        [JsonProperty(PropertyName = "recipients")]
        public RoomRecipientsJson Recipients { get; set; }

        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = true;

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
    }
}
