using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A document as the server describes it: the fields of SubmitDocumentResultJson, plus whether
    /// it is open to anyone and whether its file type is supported. Nearly every field is
    /// nullable, so a value left out of the response reads as null; test HasValue before use.
    /// </summary>
    public class DocumentJson : BaseJson
    {
        /// <summary>
        /// Null when the response omits it, which is not the same as zero percent.
        /// </summary>
        [JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "expires")]
        public DateTime? Expires { get; set; }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "downloadPdfSize")]
        public long? DownloadPdfSize { get; set; }

        [JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        [JsonProperty(PropertyName = "onlineEditorUrl")]
        public string OnlineEditorUrl { get; set; }

        [JsonProperty(PropertyName = "originalReadAckState")]
        public bool? OriginalReadAckState { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime? LastUpdateDate { get; set; }

        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable, so a missing status stays null instead of falling back to the enum's first
        /// member.
        /// </summary>
        [JsonProperty(PropertyName = "pdfConversionStatus")]
        public PdfConversionStatus? PdfConversionStatus { get; set; }

        [JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        [JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Set when the response reports an existing document; null otherwise.
        /// </summary>
        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingDocumentJson ExistingDocument { get; set; }

        [JsonProperty(PropertyName = "convertedName")]
        public string ConvertedName { get; set; }

        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public DocumentExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        /// <summary>
        /// Numeric id, kept apart from Guid; either may be absent on its own.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Size as a long so large files do not overflow an int.
        /// </summary>
        [JsonProperty(PropertyName = "originalSize")]
        public long? OriginalSize { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [JsonProperty(PropertyName = "read")]
        public bool? Read { get; set; }

        /// <summary>
        /// Nullable enum: an absent level is null, not the default member.
        /// </summary>
        [JsonProperty(PropertyName = "accessLevel")]
        public DocumentAccessLevel? AccessLevel { get; set; }

        [JsonProperty(PropertyName = "editorUrl")]
        public string EditorUrl { get; set; }

        [JsonProperty(PropertyName = "secureTransferFile")]
        public bool? SecureTransferFile { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        [JsonProperty(PropertyName = "viewerUrl")]
        public string ViewerUrl { get; set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }

        [JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Numeric folder id alongside FolderUuid and Folder; nothing here keeps the three in step.
        /// </summary>
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "tagList")]
        public TagListJson TagList { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "recentlyViewed")]
        public DateTime? RecentlyViewed { get; set; }

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Not in use anymore
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "downloadSize")]
        public long? DownloadSize { get; set; }

        [JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        [JsonProperty(PropertyName = "annotationsList")]
        public DocumentAnnotationsListJson AnnotationsList { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// String identifier, distinct from the numeric Id.
        /// </summary>
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }

        [JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }

        /// <summary>
        /// Defaults to an empty string, so the default serializer writes "" rather than null unless
        /// the response sets a value.
        /// </summary>
        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; } = "";

        /// <summary>
        /// Defaults to the string "0", not null; code that checks for a room must compare against
        /// this value as well as null.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; } = "0";

        [JsonProperty(PropertyName = "openToAnyone")]
        public bool? OpenToAnyone { get; set; }

        [JsonProperty(PropertyName = "supportedFileType")]
        public bool? SupportedFileType { get; set; }
    }
}
