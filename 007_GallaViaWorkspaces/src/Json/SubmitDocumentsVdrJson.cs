/*
 * Holds the request to submit several documents, named by documentGuids, into a room folder with
 * tags, recipients and optional mail. It has no documentName. sendToDefaultEntities starts true
 * and openForAllRoom starts false. Omitted keys keep those values, and other members stay null
 * until set.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SubmitDocumentsVdrJson : BaseJson
    {

        /// <summary>
        /// This set has no initializer and is null until assigned. Identical guid strings collapse
        /// to one entry, so two equal guids serialize as a single array element.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        /// <summary>
        /// As a non-nullable enum, this is left at its zero value when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; }

        [JsonProperty(PropertyName = "sendToDefaultEntities")]
        public bool? SendToDefaultEntities { get; set; } = true;

        [JsonProperty(PropertyName = "openForAllRoom")]
        public bool? OpenForAllRoom { get; set; } = false;

        [JsonProperty(PropertyName = "tagValueList")]
        public TagListJson TagValueList { get; set; }

        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; }

        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        [JsonProperty(PropertyName = "recipients")]
        public RoomRecipientsJson Recipients { get; set; }

        /// <summary>
        /// This starts false, while the single-document request starts the same key true, so
        /// leaving it unset gives different results between the two request types.
        /// </summary>
        [JsonProperty(PropertyName = "suggestNewNameWhenAlreadyExists")]
        public bool? SuggestNewNameWhenAlreadyExists { get; set; } = false;

        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }
    }
}
