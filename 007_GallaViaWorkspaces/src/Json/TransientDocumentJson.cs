/*
 * Maps the JSON for one document, carrying its naming, location, size, dates, conversion and cache
 * state, permissions, tags, annotations, comment counts and editor or viewer URLs. Most value
 * fields are nullable, so a key missing from the payload stays null and can be told apart from
 * false or zero. Properties marked Obsolete are still mapped, so their keys are still read and
 * written, but the compiler warns wherever code uses them. The constructor gives five properties
 * non-null defaults, so a fresh instance serialized under default settings sends these values
 * instead of nulls.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentJson : BaseJson {
        /// <summary>
        /// The defaults hold only until deserialization: a key that is present overwrites them, and
        /// one that is absent keeps them.
        /// </summary>
        public TransientDocumentJson() {
            DownloadPdfSize = 0;
            // RmsEnabled starts as true, so a new instance sends true unless a caller clears it.
            RmsEnabled = true;
            Folder = "";
            // Room is a string, so the default is the text "0", not a number.
            Room = "0";
            // Folder and FolderDisplay start as empty strings, not null, so they serialize as ""
            // when unset.
            FolderDisplay = "";
        }

        [JsonProperty(PropertyName = "previewUrl")]
        public string PreviewUrl { get; set; }

        [JsonProperty(PropertyName = "pendingRequests")]
        public int? PendingRequests { get; set; }

        /// <summary>
        /// Obsolete, but still bound to "lastUpdateDate"; the separate LastUpdated property is
        /// bound to "lastUpdated".
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateDate")]
        [Obsolete]
        public DateTime? LastUpdateDate { get; set; }

        [JsonProperty(PropertyName = "fileHash")]
        public string FileHash { get; set; }

        [JsonProperty(PropertyName = "type")]
        [Obsolete]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        /// <summary>
        /// A float, so fractional values survive; null when the payload has no score.
        /// </summary>
        [JsonProperty(PropertyName = "score")]
        public float? Score { get; set; }

        [JsonProperty(PropertyName = "lastUpdated")]
        public DateTime? LastUpdated { get; set; }

        [JsonProperty(PropertyName = "starred")]
        public bool? Starred { get; set; }

        [JsonProperty(PropertyName = "externalRepositoryData")]
        public DocumentExternalRepositoryDataJson ExternalRepositoryData { get; set; }

        /// <summary>
        /// Nullable enum: an absent key stays null instead of the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "readyForDownloadOriginal")]
        public ReadyForDownloadOriginal? ReadyForDownloadOriginal { get; set; }

        /// <summary>
        /// A long, so sizes above the int range fit.
        /// </summary>
        [JsonProperty(PropertyName = "originalSize")]
        public long? OriginalSize { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [JsonProperty(PropertyName = "read")]
        public bool? Read { get; set; }

        [JsonProperty(PropertyName = "secureTransferFile")]
        public bool? SecureTransferFile { get; set; }

        [JsonProperty(PropertyName = "cacheStatus")]
        public CacheDocumentStatus? CacheStatus { get; set; }

        [JsonProperty(PropertyName = "classification")]
        public string Classification { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "documentCurrentVersion")]
        public DocumentCurrentVersionJson DocumentCurrentVersion { get; set; }

        /// <summary>
        /// The folder appears both as this int ID and as the FolderUuid string further down, each
        /// read from its own key.
        /// </summary>
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [JsonProperty(PropertyName = "filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Obsolete but still mapped; OriginalSize holds a size under a separate key.
        /// </summary>
        [JsonProperty(PropertyName = "downloadSize")]
        [Obsolete]
        public long? DownloadSize { get; set; }

        [JsonProperty(PropertyName = "sender")]
        public string Sender { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "status")]
        public StatusJson Status { get; set; }

        [JsonProperty(PropertyName = "percentCompleted")]
        public int? PercentCompleted { get; set; }

        [JsonProperty(PropertyName = "expires")]
        [Obsolete]
        public DateTime? Expires { get; set; }

        [JsonProperty(PropertyName = "onlineEditorUrl")]
        public string OnlineEditorUrl { get; set; }

        [JsonProperty(PropertyName = "pdfConversionStatus")]
        public PdfConversionStatus? PdfConversionStatus { get; set; }

        [JsonProperty(PropertyName = "convertedName")]
        public string ConvertedName { get; set; }

        [JsonProperty(PropertyName = "licenseHoursValid")]
        public int? LicenseHoursValid { get; set; }

        [JsonProperty(PropertyName = "modifiedBy")]
        public string ModifiedBy { get; set; }

        [JsonProperty(PropertyName = "dlpStatus")]
        public string DlpStatus { get; set; }

        /// <summary>
        /// The JSON key is the class name in camel case, not a short name like the other keys.
        /// </summary>
        [JsonProperty(PropertyName = "transientDocumentCommentCountJson")]
        public TransientDocumentCommentCountJson TransientDocumentCommentCountJson { get; set; }

        [JsonProperty(PropertyName = "supportedFileType")]
        public bool? SupportedFileType { get; set; }

        [JsonProperty(PropertyName = "openToAnyone")]
        public bool? OpenToAnyone { get; set; }

        /// <summary>
        /// Nullable, so a missing access level stays null rather than the enum's first value.
        /// </summary>
        [JsonProperty(PropertyName = "accessLevel")]
        public DocumentAccessLevel? AccessLevel { get; set; }

        [JsonProperty(PropertyName = "editorUrl")]
        public string EditorUrl { get; set; }

        [JsonProperty(PropertyName = "folder")]
        public string Folder { get; set; }

        /// <summary>
        /// Obsolete but still mapped; Name and Filename are read from their own keys.
        /// </summary>
        [JsonProperty(PropertyName = "documentName")]
        [Obsolete]
        public string DocumentName { get; set; }

        /// <summary>
        /// Holds a nested object whose shape is set by PermissionsToUserJson; null when the key is
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "permissionsJson")]
        public PermissionsToUserJson PermissionsJson { get; set; }

        [JsonProperty(PropertyName = "viewerUrl")]
        public string ViewerUrl { get; set; }

        /// <summary>
        /// Nullable count: null means the payload had no version count, not zero versions.
        /// </summary>
        [JsonProperty(PropertyName = "numOfVersions")]
        public int? NumOfVersions { get; set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUuid { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "tagList")]
        public TagListJson TagList { get; set; }

        [JsonProperty(PropertyName = "starredDate")]
        public DateTime? StarredDate { get; set; }

        [JsonProperty(PropertyName = "annotationsList")]
        public DocumentAnnotationsListJson AnnotationsList { get; set; }

        [JsonProperty(PropertyName = "inheritsPerms")]
        public bool? InheritsPerms { get; set; }

        /// <summary>
        /// Obsolete, yet the constructor sets it to 0, so a new instance still writes this key with
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "downloadPdfSize")]
        [Obsolete]
        public long? DownloadPdfSize { get; set; }

        [JsonProperty(PropertyName = "rmsEnabled")]
        public bool? RmsEnabled { get; set; }

        /// <summary>
        /// Defaults to "0" in the constructor; a payload value replaces it.
        /// </summary>
        [JsonProperty(PropertyName = "room")]
        public string Room { get; set; }

        [JsonProperty(PropertyName = "folderDisplay")]
        public string FolderDisplay { get; set; }
    }
}
