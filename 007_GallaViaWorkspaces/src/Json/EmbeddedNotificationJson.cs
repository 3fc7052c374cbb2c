/*
 * Describes one notification as JSON: who sent it, which action and object it concerns, and where
 * that object sits. The location is given by workspace, folder, parent folder and document, each
 * by uuid and by name or path. Two nullable DateTime values record when the action happened and
 * when the notification was read. A list of comment entries carries related comments. Every other
 * member is a string, so types and kinds arrive as free text and nothing here checks them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmbeddedNotificationJson : BaseJson
    {
        [JsonProperty(PropertyName = "senderAddress")]
        public string SenderAddress { get; set; }

        [JsonProperty(PropertyName = "permissionRequestType")]
        public string PermissionRequestType { get; set; }

        [JsonProperty(PropertyName = "parentFolderUuid")]
        public string ParentFolderUuid { get; set; }

        [JsonProperty(PropertyName = "actionTitle")]
        public string ActionTitle { get; set; }

        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }

        [JsonProperty(PropertyName = "exchangeLocation")]
        public string ExchangeLocation { get; set; }

        /// <summary>
        /// The same uuid also appears on each EmbeddedNotificationsCommentInfoJson entry that
        /// belongs to this notification.
        /// </summary>
        [JsonProperty(PropertyName = "notificationUuid")]
        public string NotificationUuid { get; set; }

        [JsonProperty(PropertyName = "link")]
        public string Link { get; set; }

        [JsonProperty(PropertyName = "senderOriginalAction")]
        public string SenderOriginalAction { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "senderName")]
        public string SenderName { get; set; }

        [JsonProperty(PropertyName = "workspaceName")]
        public string WorkspaceName { get; set; }

        /// <summary>
        /// Null when the key is absent; Newtonsoft parses ISO 8601 date strings into this value.
        /// </summary>
        [JsonProperty(PropertyName = "actionDate")]
        public DateTime? ActionDate { get; set; }

        [JsonProperty(PropertyName = "documentContentType")]
        public string DocumentContentType { get; set; }

        /// <summary>
        /// Stays null while the JSON gives no read date.
        /// </summary>
        [JsonProperty(PropertyName = "readDate")]
        public DateTime? ReadDate { get; set; }

        [JsonProperty(PropertyName = "parentFolderPath")]
        public string ParentFolderPath { get; set; }

        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "parentFolderName")]
        public string ParentFolderName { get; set; }

        /// <summary>
        /// Has no initializer, so this list is null, not empty, when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "commentsInfo")]
        public List<EmbeddedNotificationsCommentInfoJson> CommentsInfo { get; set; }

        [JsonProperty(PropertyName = "actionType")]
        public string ActionType { get; set; }

        [JsonProperty(PropertyName = "workspaceType")]
        public string WorkspaceType { get; set; }

        [JsonProperty(PropertyName = "notificationObject")]
        public string NotificationObject { get; set; }

        [JsonProperty(PropertyName = "folderName")]
        public string FolderName { get; set; }
    }
}
