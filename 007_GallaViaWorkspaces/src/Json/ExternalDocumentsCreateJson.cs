using GallaVia.Workspaces.Enums;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request that registers documents from an external repository in a workspace and can mail the
    /// recipients about them.
    /// </summary>
    public class ExternalDocumentsCreateJson : BaseJson
    {
        /// <summary>
        /// Device type
        /// </summary>
        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Guid of the workspace which the documents should be sent to
        /// </summary>
        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        /// <summary>
        /// True if sending mails
        /// </summary>
        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; }

        /// <summary>
        /// Folder guid of the workspace which the documents should be sent to
        /// </summary>
        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { get; set; }

        /// <summary>
        /// The external documents data
        /// </summary>
        [JsonProperty(PropertyName = "documentsCreationData")]
        public HashSet<ExternalDocumentCreateJson> DocumentsCreationData { get; set; } = new HashSet<ExternalDocumentCreateJson>();

        /// <summary>
        /// Tags values list
        /// </summary>
        [JsonProperty(PropertyName = "tagValueList")]
        public TagListJson TagValueList { get; set; }

        /// <summary>
        /// Send mailing to only users defined in the recipients(false) or also to invited users use new room recipients list (true)	
        /// </summary>
        [JsonProperty(PropertyName = "sendToDefaultEntities")]
        public bool? SendToDefaultEntities { get; set; } = true;

        /// <summary>
        /// Open for all the room for downloading, viewing or saving the document.	
        /// </summary>
        [JsonProperty(PropertyName = "openForAllRoom")]
        public bool? OpenForAllRoom { get; set; } = false;

        /// <summary>
        /// Workspace identifier
        /// </summary>
        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        /// <summary>
        /// Folder Id
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Mail subject
        /// </summary>
        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        /// <summary>
        /// Folder name
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        /// <summary>
        /// Representing the room recipients. the recipients are a mix of users, groups, distribution lists and roles.
        /// </summary>
        [JsonProperty(PropertyName = "recipients")]
        public RoomRecipientsJson Recipients { get; set; }

        /// <summary>
        /// Notification message
        /// </summary>
        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }

        /// <summary>
        /// External Repository connection: Repository type
        /// </summary>
        [JsonProperty(PropertyName = "externalRepository")]
        public ExternalRepositoryType? ExternalRepository { get; set; }
    }
}
