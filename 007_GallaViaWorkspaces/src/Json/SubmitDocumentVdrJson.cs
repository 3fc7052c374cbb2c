/*
 * Holds the request to submit a single document into a room folder, with tags, recipients and
 * optional notification mail. Three flags have starting values: sendToDefaultEntities and
 * suggestNewNameWhenAlreadyExists are true and openForAllRoom is false. Omitting those keys keeps
 * these defaults instead of null, while every other member stays null until set.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;

namespace GallaVia.Workspaces.Json
{
    public class SubmitDocumentVdrJson : BaseJson
    {

        /// <summary>
        /// DeviceType is a non-nullable enum, so a payload without this key leaves it at the enum's
        /// zero value rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// The key here is isSendMail, while the IManage requests use sendMail. The two spellings
        /// are different keys and are not interchangeable.
        /// </summary>
        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; }

        /// <summary>
        /// FolderGuid, FolderId and Folder are three separate keys, and nothing here requires them
        /// to agree.
        /// </summary>
        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        [JsonProperty(PropertyName = "tagValueList")]
        public TagListJson TagValueList { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "sendToDefaultEntities")]
        public bool? SendToDefaultEntities { get; set; } = true;

        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }

        [JsonProperty(PropertyName = "openForAllRoom")]
        public bool? OpenForAllRoom { get; set; } = false;

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        [JsonProperty(PropertyName = "recipients")]
        public RoomRecipientsJson Recipients { get; set; }

        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = true;

        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
    }
}
