/*
 * Summary of one embedded notification: who acted, which action, and on which document, folder and
 * workspace, with any comments attached. No property is initialized, so callers must null-check
 * the sets and the comments list before iterating. Documents, folders, workspaces and
 * notifications are identified by uuid strings rather than numeric ids.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SummaryEmbeddedNotificationJson : BaseJson
    {
        /// <summary>
        /// A single address string, mapped separately from the senderAddresses set; the two keys
        /// are filled independently.
        /// </summary>
        [JsonProperty(PropertyName = "senderAddress")]
        public string SenderAddress { get; set; }
        [JsonProperty(PropertyName = "permissionRequestType")]
        public string PermissionRequestType { get; set; }
        [JsonProperty(PropertyName = "actionTitle")]
        public string ActionTitle { get; set; }
        [JsonProperty(PropertyName = "parentFolderUuid")]
        public string ParentFolderUuid { get; set; }
        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }
        [JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }
        [JsonProperty(PropertyName = "exchangeLocation")]
        public string ExchangeLocation { get; set; }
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
        /// Nullable, so a notification without actionDate reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "actionDate")]
        public DateTime? ActionDate { get; set; }
        [JsonProperty(PropertyName = "documentContentType")]
        public string DocumentContentType { get; set; }
        /// <summary>
        /// HashSet, so duplicates in the JSON array collapse and order is not kept: ["a","a","b"]
        /// yields two entries.
        /// </summary>
        [JsonProperty(PropertyName = "senderAddresses")]
        public HashSet<string> SenderAddresses { get; set; }
        [JsonProperty(PropertyName = "parentFolderPath")]
        public string ParentFolderPath { get; set; }
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }
        /// <summary>
        /// Also a HashSet, so repeated uuids in the array collapse into one entry in the same way.
        /// </summary>
        [JsonProperty(PropertyName = "notificationUuids")]
        public HashSet<string> NotificationUuids { get; set; }
        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
        /// <summary>
        /// A List, so unlike the two sets it keeps the array's order and any duplicate entries.
        /// </summary>
        [JsonProperty(PropertyName = "commentsInfo")]
        public List<EmbeddedNotificationsCommentInfoJson> CommentsInfo { get; set; }
        [JsonProperty(PropertyName = "parentFolderName")]
        public string ParentFolderName { get; set; }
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
