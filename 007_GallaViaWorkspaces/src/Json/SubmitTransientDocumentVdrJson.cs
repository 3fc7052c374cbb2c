/*
 * Request body for submitting a transient document into a folder, with optional mail to
 * recipients. Four flags have initial values, so under default serializer settings they are sent
 * even if the caller never sets them: default entities and name suggestion start true,
 * open-for-all-room and send-mail start false.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitTransientDocumentVdrJson : BaseJson
    {
        /// <summary>
        /// Non-nullable enum, so if it is never set it serializes as default(DeviceType) rather
        /// than being left out.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }
        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }
        [JsonProperty(PropertyName = "recipients")]
        public RoomRecipientsJson Recipients { get; set; }
        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }
        [JsonProperty(PropertyName = "sendToDefaultEntities")]
        public bool? SendToDefaultEntities { get; set; } = true;
        [JsonProperty(PropertyName = "openForAllRoom")]
        public bool? OpenForAllRoom { get; set; } = false;
        [JsonProperty(PropertyName = "sendMail")]
        public bool? SendMail { get; set; } = false;
        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = true;
    }
}
