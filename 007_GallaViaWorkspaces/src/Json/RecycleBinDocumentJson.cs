using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents a document in the recycle bin.
    /// </summary>
    public class RecycleBinDocumentJson : BaseJson
    {
        /// <summary>
        /// Gets or sets the percent completed , relevant when conversion is in process.
        /// </summary>
        [JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        /// <summary>
        /// Gets or sets the date of expiration of this document.
        /// </summary>
        [JsonProperty(PropertyName = "expires")]
        public DateTime? Expires { get; set; }

        /// <summary>
        /// Gets or sets preview URL if the document has page generation.
        /// </summary>
        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        /// <summary>
        /// Kept only so the "downloadPdfSize" field still maps when the service sends it; marked
        /// obsolete so new code does not rely on it.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "downloadPdfSize")]
        public long? DownloadPdfSize { get; set; }

        /// <summary>
        /// Gets or sets the number of pending requests on this document.
        /// </summary>
        [JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        /// <summary>
        /// Obsolete; LastUpdated below maps the "lastUpdated" field, while this one still maps
        /// "lastUpdateDate" for messages that carry it.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime? LastUpdateDate { get; set; }

        /// <summary>
        /// Obsolete; the document's MIME type is read from ContentType instead.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the score of the search query, used only in search result.
        /// </summary>
        [JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        /// <summary>
        /// Gets or sets the date of the last updated action on this document.
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user starred this document or not.
        /// </summary>
        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        /// <summary>
        ///  Gets or sets the name of the workspace which includes this document.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceName")]
        public string WorkspaceName { get; set; }

        /// <summary>
        /// Gets or sets the numeric identifier of the workspace that includes this document.
        /// </summary>
        /// <remarks>
        /// It related to the <b><i>folder</i></b> attribute as workspaces identified by UUID and folders identified by their numeric identifiers.
        /// </remarks>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the original file size of the document.
        /// </summary>
        [JsonProperty(PropertyName = "originalSize")]
        public long? OriginalSize { get; set; }

        /// <summary>
        /// Gets or sets MIME-TYPE of the document.
        /// </summary>
        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets the User display email address who deleted this document.
        /// </summary>
        [JsonProperty(PropertyName = "deletingUserAddress")]
        public string DeletingUserAddress { get; set; }

        /// <summary>
        /// Gets or sets the date of deletion of this document.
        /// </summary>
        [JsonProperty(PropertyName = "deleteDate")]
        public DateTime? DeleteDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user has read the document that was sent to the user.
        /// </summary>
        [JsonProperty(PropertyName = "read")]
        public bool? Read { get; set; }

        /// <summary>
        /// Gets or sets the access level of the current user for this document.
        /// </summary>
        [JsonProperty(PropertyName = "accessLevel")]
        public DocumentAccessLevel? AccessLevel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the document is a file of secure transfer.
        /// </summary>
        [JsonProperty(PropertyName = "secureTransferFile")]
        public bool? SecureTransferFile { get; set; }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        /// <summary>
        /// Gets or sets information regarding the document´s permissions.
        /// </summary>
        [JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        /// <summary>
        /// Gets or sets the <see cref = "DocumentCurrentVersionJson"/>.
        /// </summary>
        [JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        /// <summary>
        /// Gets or sets document URL.
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the day and time that the user viewed the document.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "recentlyViewed")]
        public DateTime? RecentlyViewed { get; set; }

        /// <summary>
        /// Gets or sets the legacy-specific file size.
        /// <p><b><i>Deprecated.</i></b></p>
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "downloadSize")]
        public long? DownloadSize { get; set; }

        /// <summary>
        /// Gets or sets the UUID of the folder inside a <b><i>Workspace</i></b>.
        /// :
        /// <p><b><i>Deprecated.</i></b></p>
        /// </summary>
        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; } = "";

        /// <summary>
        /// Gets or sets the UUID of the <b><i>Workspace</i></b>.
        /// <p><b><i>Deprecated.</i></b></p>
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; } = "0";

        /// <summary>
        /// Gets or sets information regarding the document itself.
        /// </summary>
        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the document sender.
        /// </summary>
        [JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        /// <summary>
        /// Gets or sets the document name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the document GUID.
        /// </summary>
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets information regarding the folder in which the document is.
        /// </summary>
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; } = "";

        /// <summary>
        /// Gets or sets the <see cref = "StatusJson"/>.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }
    }
}
